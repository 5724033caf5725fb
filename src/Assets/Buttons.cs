/*
 * Click handler shared by many sprite buttons. Each object that carries it picks its action by its
 * own GameObject name in OnMouseUpAsButton, so renaming an object in a scene changes or removes
 * what it does. Pressing and releasing swap the sprite between red and blue. The actions load
 * scenes, open external pages, toggle panels and menu items, and set Time.timeScale. Because
 * timeScale is global and survives scene loads, actions that leave a frozen scene reset it to 1.
 * The sound on/off choice is saved under the PlayerPrefs key "zvuk" and applied again in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Buttons : MonoBehaviour
{
    /// <summary>
    /// These are switched along with the sound setting, and only the object named "zvuk" uses them.
    /// </summary>
    public GameObject nopa;
    public GameObject nopik; 
    public GameObject neaudio;
    public GameObject audio;
    public Text cooo1;
    /// <summary>
    /// Each field is read only by the name cases that touch it. An instance may leave other fields
    /// unassigned as long as its own name never reaches a case that uses them.
    /// </summary>
    public GameObject ResumeOverlay;
    public GameObject ShopPanel;
    /// <summary>
    /// MenuItem1–12 form four groups of three that the pause and pause1 cases switch in opposite
    /// directions. The home case resets only groups 1–6.
    /// </summary>
    public GameObject MenuItem1;
    public GameObject MenuItem2;
    public GameObject MenuItem3;

    public GameObject MenuItem4;
    public GameObject MenuItem5;
    public GameObject MenuItem6;

    public GameObject MenuItem7;
    public GameObject MenuItem8;
    public GameObject MenuItem9;
    public GameObject MenuItem10;
    public GameObject MenuItem11;
    public GameObject MenuItem12;
    public GameObject NoticeItem1;
    public GameObject NoticeItem2;
    public GameObject NoticeItem3;
    public GameObject NoticeItem4;
    public GameObject NoticeItem5;
    public GameObject panelka1;
    public GameObject pause;
    public GameObject pause1;

    public GameObject panelka;

    public GameObject SoundOnButton;
    public GameObject m_off;

    /// <summary>
    /// layer_red is shown while the pointer is held down, and layer_blue after release.
    /// </summary>
    public Sprite layer_blue;
    public Sprite layer_red;

    private void Start()
    {
        // Only the sound button restores its state at startup.
        if (this.gameObject.name == "zvuk")
        {
            // "no" means muted, and any other value, including a key never written, counts as on.
            // These six toggles must match the ones in the zvuk case below.
            if (PlayerPrefs.GetString("zvuk") == "no")
            {
                SoundOnButton.SetActive(false);
                m_off.SetActive(true);
                audio.SetActive(false);
                neaudio.SetActive(false);
                nopa.SetActive(false);
                nopik.SetActive(false);
            }
            else
            {
                SoundOnButton.SetActive(true);
                m_off.SetActive(false);
                audio.SetActive(true);
                neaudio.SetActive(true);
                nopa.SetActive(true);
                nopik.SetActive(true);
            }      
        }
    }
    /// <summary>
    /// OnMouse events come from a collider on this object, and the sprite swap needs a
    /// SpriteRenderer there too.
    /// </summary>
    void OnMouseDown()
    {
        this.GetComponent<SpriteRenderer>().sprite = layer_red;
    }
    void OnMouseUp()
    {
        this.GetComponent<SpriteRenderer>().sprite = layer_blue;
    }
    /// <summary>
    /// This fires only when the pointer is released over the same collider it was pressed on, so
    /// dragging off a button cancels its action.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        switch (gameObject.name)
        {
            case "1player":
                Application.LoadLevel("lvl");   
                break;
            case "2player":
                Application.LoadLevel("lvl1");
                break;
            case "ozenka":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.DraviLio.DodgeDangers");
                break;
            case "zvuk":
                // The stored preference and the visible objects flip together. The next Start on a
                // sound button, in any scene, reads this value.
                if (PlayerPrefs.GetString("zvuk") != "no")
                {
                    PlayerPrefs.SetString("zvuk", "no");
                    SoundOnButton.SetActive(false);
                    m_off.SetActive(true);
                    audio.SetActive(false);
                    neaudio.SetActive(false);
                    nopa.SetActive(false);
                    nopik.SetActive(false);
                }
                else
                {
                    PlayerPrefs.SetString("zvuk", "yes");
                    SoundOnButton.SetActive(true);
                    m_off.SetActive(false);
                    audio.SetActive(true);
                    neaudio.SetActive(true);
                    nopa.SetActive(true);
                    nopik.SetActive(true);
                }
                break;
            case "restart":
                Application.LoadLevel("lvl");
                // Without this reset, the newly loaded level would stay frozen after a pause or a
                // game over.
                Time.timeScale = 1;
                break;
            case "home":
                Application.LoadLevel("menu");
                Time.timeScale = 1;
                MenuItem1.SetActive(true);
                MenuItem2.SetActive(true);
                MenuItem3.SetActive(true);
                MenuItem4.SetActive(false);
                MenuItem5.SetActive(false);
                MenuItem6.SetActive(false);
                break;
            // This freezes time and shows the pause panel. The pause1 case reverses every toggle
            // made here, so a change to one must be mirrored in the other.
            case "pause":
                panelka.SetActive(true);
                Time.timeScale = 0;
                pause1.SetActive(true);
                pause.SetActive(false);

                MenuItem1.SetActive(false);
                MenuItem2.SetActive(false);
                MenuItem3.SetActive(false);

                MenuItem4.SetActive(true);
                MenuItem5.SetActive(true);
                MenuItem6.SetActive(true);

                MenuItem7.SetActive(false);
                MenuItem8.SetActive(false);
                MenuItem9.SetActive(false);

                MenuItem10.SetActive(true);
                MenuItem11.SetActive(true);
                MenuItem12.SetActive(true);
                break;
            // mission and stop are inverse pairs. One shows panelka and hides all five notices,
            // and the other does the opposite.
            case "mission":
                panelka.SetActive(true);
                NoticeItem1.SetActive(false);
                NoticeItem2.SetActive(false);
                NoticeItem4.SetActive(false);
                NoticeItem5.SetActive(false);
                NoticeItem3.SetActive(false);
                break;
            case "stop":
                panelka.SetActive(false);
                NoticeItem1.SetActive(true);
                NoticeItem2.SetActive(true);
                NoticeItem4.SetActive(true);
                NoticeItem5.SetActive(true);
                NoticeItem3.SetActive(true);
                break;
            case "12":
                Application.LoadLevel("menu");
                break;
            case "info":
                Application.LoadLevel("info");
                break;
            case "restart1":
                Application.LoadLevel("mis1");
                Time.timeScale = 1;
                break;
            case "restart2":
                Application.LoadLevel("mis2");
                Time.timeScale = 1;
                break;
            // This resumes from the pause case: it hides panelka, restores timeScale to 1 and
            // swaps every menu group back.
            case "pause1":
                panelka.SetActive(false);
                Time.timeScale = 1;
                pause1.SetActive(false);
                pause.SetActive(true);
                MenuItem1.SetActive(true);
                MenuItem2.SetActive(true);
                MenuItem3.SetActive(true);

                MenuItem4.SetActive(false);
                MenuItem5.SetActive(false);
                MenuItem6.SetActive(false);

                MenuItem7.SetActive(true);
                MenuItem8.SetActive(true);
                MenuItem9.SetActive(true);

                MenuItem10.SetActive(false);
                MenuItem11.SetActive(false);
                MenuItem12.SetActive(false);
                break;
            case "mis1":
                Application.LoadLevel("mis1");
                break;
            case "mis2":
                Application.LoadLevel("mis2");
                break;
            case "magaz":
                Application.LoadLevel("shop");
                break;
            case "stope":
                ShopPanel.SetActive(false);
                break;
            case "stopee":
                // This closes panelka1 and unfreezes time. A scene that starts frozen, as
                // MoveScript1's does, needs a button like this before play can go on.
                panelka1.SetActive(false);
                Time.timeScale = 1;
                break;
            // This resumes by hiding the overlay and showing the pause button again, without
            // touching the menu groups that pause1 switches.
            case "stopedd":
                Time.timeScale = 1;
                ResumeOverlay.SetActive(false);
                pause.SetActive(true);
                break;
            case "restic":
                Application.LoadLevel("mis3");
                Time.timeScale = 1;
                break;
            case "mis3":
                Application.LoadLevel("mis3");
                break;
            // This load and the mission loads below leave timeScale alone, so the new scene
            // inherits whatever value was current.
            case "restart34":
                Application.LoadLevel("mis4");
                break;
            case "mis4":
                Application.LoadLevel("mis4");
                break;
            case "mis5":
                Application.LoadLevel("mis5");
                break;
            case "mis6":
                Application.LoadLevel("mis6");
                break;
            case "restart19":
                Application.LoadLevel("mis5");
                break;
            case "restart193":
                Application.LoadLevel("mis6");
                break;
            case "vk":
                Application.OpenURL("https://vk.com/sample_developer");
                break;
            case "restart13":
                Application.LoadLevel("lvl1");
                Time.timeScale = 1;
                break;
        }
    }
    
}
