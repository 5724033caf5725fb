/*
 * Shows the integer stored under the PlayerPrefs key "Scor", read once at scene start.
 */
using UnityEngine;
using UnityEngine.UI;
public class Maxssc : MonoBehaviour
{
    void Start()
    {
        GetComponent<Text>().text = PlayerPrefs.GetInt("Scor").ToString();
    }
}
