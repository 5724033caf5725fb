/*
 * Follows its own active state: while this object is enabled, allplayer is shown and
 * GameplayOverlay is hidden, and disabling it reverses both.
 */
using UnityEngine;
using UnityEngine.UI;
public class magaz : MonoBehaviour
{
    public GameObject GameplayOverlay;
    public GameObject allplayer;
    private void OnEnable()
    {
        allplayer.SetActive(true);
        GameplayOverlay.SetActive(false);
    }
    private void OnDisable()
    {
        allplayer.SetActive(false);
        GameplayOverlay.SetActive(true);
    }
}
