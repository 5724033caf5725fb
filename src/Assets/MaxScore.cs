/*
 * Shows the best score saved under the PlayerPrefs key "Score", read once at scene start.
 */
using UnityEngine;
using UnityEngine.UI;
public class MaxScore : MonoBehaviour
{
    void Start()
    {
        GetComponent<Text>().text = PlayerPrefs.GetInt("Score").ToString();
    }
}
