/*
 * The same countdown as timer: it shows time on timeLabel, subtracts frame time while time is
 * positive, and when it goes negative shows endPanel and winRoot, hides gameplayRoot and freezes
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class timic : MonoBehaviour
{
    public GameObject winRoot;
    public GameObject gameplayRoot;
    public Text timeLabel;
    public float time;
    public GameObject endPanel;
    // Update is called once per frame
    void Update()
    {

        timeLabel.text = time.ToString();
        if (time > 0)
        {
            // Time.deltaTime is 0 while timeScale is 0, so the countdown holds during any freeze,
            // including the frozen start that some movement scripts set.
            time -= Time.deltaTime;
        }


        if (time < 0)
        {
            endPanel.SetActive(true);
            Time.timeScale = 0f;
            winRoot.SetActive(true);
            gameplayRoot.SetActive(false);
        }
    }
}
