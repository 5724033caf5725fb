/*
 * Shows the saved coin total once at scene start, so later changes are not reflected.
 */
using UnityEngine;
using UnityEngine.UI;
public class coins : MonoBehaviour
{
    Text txt;
    void Start()
    {
        txt = GetComponent<Text>();
        txt.text = PlayerPrefs.GetInt("Coin").ToString();
    }
}
