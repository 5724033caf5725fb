/*
 * Counts time down by frame time and shows the raw value. Once it drops below zero, it shows
 * TimeUpPanel and freezes the game.
 */
using UnityEngine;
using UnityEngine.UI;
public class echeodintimer : MonoBehaviour
{
   public  Text TimerText;
   public  float time;
    public GameObject TimeUpPanel;
    void Update()
    {
        TimerText.text = time.ToString();
        if (time > 0)
        {
            time -= Time.deltaTime;
        }
        if (time < 0)
        {
            TimeUpPanel.SetActive(true);
            Time.timeScale = 0;
        }
    }
}
