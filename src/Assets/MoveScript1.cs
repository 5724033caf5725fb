/*
 * Variant of the player controller for a collect-ten level. Movement and jumping match MoveScript,
 * but the scene starts with time frozen. Reaching a score of exactly 10 shows a bonus panel and
 * freezes time, and no score is saved to PlayerPrefs. Touching an op object ends the round with
 * the game-over UI. Both round endings and bonus wins advance a static counter that shows an ad on
 * every third event when one is ready.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityStandardAssets.CrossPlatformInput;
public class MoveScript1 : MonoBehaviour
{
    public float moveSpeed = 15f;
    public float jumpForce = 600f;
    public GameObject BonusPanel;
    public GameObject MainPanel;
    /// <summary>
    /// This counter is separate from MoveScript's, because static fields belong to each class.
    /// </summary>
    private static int roundsEnded = 0;
    public GameObject GameOverOverlay;
    public Text scorrr;
    public int scor;
    public GameObject HudPanel;
    public GameObject panelk;
    public GameObject panel;
    public GameObject panelka;
    private float directionX;
    private Rigidbody2D rb;
    private Animator anim;
    
    void Start()
    {
        // Physics stays stopped until something sets timeScale back to 1, as several Buttons cases
        // do. Update still reads input meanwhile, but FixedUpdate does not run.
        Time.timeScale = 0;
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }

    // Update is called once per frame
    void Update()
    {
        scorrr.text = scor.ToString();
        directionX = CrossPlatformInputManager.GetAxis("Horizontal");
        if (CrossPlatformInputManager.GetButtonDown("Jump"))
        {
            DoJump();

        }
        if (CrossPlatformInputManager.GetAxis("Horizontal") == 0)
        {
            anim.SetInteger("popka", 1);  
        }
        else {

            Flip();
            anim.SetInteger("popka", 2);
        }

    }
    private void FixedUpdate()
    {
        rb.velocity = new Vector2(directionX * moveSpeed, rb.velocity.y);
    }
    public void DoJump()
    {
        if (rb.velocity.y == 0)
        {
            rb.AddForce(new Vector2(0, jumpForce), ForceMode2D.Force);
        }
    }
    private void Flip()
    {
        if (CrossPlatformInputManager.GetAxis("Horizontal") < 0)
        {
            transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
        if (CrossPlatformInputManager.GetAxis("Horizontal") > 0)
            transform.localRotation = Quaternion.Euler(0, 0, 0);
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "op")
        {
            panel.SetActive(true);
            anim.SetBool("dies",  true);
            Time.timeScale = 0;
            HudPanel.SetActive(false);
            GameOverOverlay.SetActive(true);
            roundsEnded++;
            if (Advertisement.IsReady())
            {
                if (roundsEnded % 3 == 0)
                {
                    Advertisement.Show();
                }
            }
        }
        if (other.gameObject.tag == "coin")
        {
            Destroy(other.gameObject);
            scor++;
            // Exactly 10 can be reached because both coin tags add 1. Later pickups go past 10, so
            // the bonus appears only once.
            if (scor == 10)
            {
                panelk.SetActive(true);
                Time.timeScale = 0;
                BonusPanel.SetActive(true);
                MainPanel.SetActive(false);
                // A bonus counts toward the ad cadence just like a lost round. For example, after
                // one loss, one bonus and one more loss, the third event shows an ad if one is
                // ready.
                roundsEnded++;
                if (Advertisement.IsReady())
                {
                    if (roundsEnded % 3 == 0)
                    {
                        Advertisement.Show();
                    }
                }
            }
        }
        if (other.gameObject.tag == "co")
        {
            Destroy(other.gameObject);
            // Here co is worth the same single point as coin.
            scor =scor + 1;
            if (scor == 10)
            {
                panelk.SetActive(true);
                Time.timeScale = 0;
                BonusPanel.SetActive(true);
                MainPanel.SetActive(false);
                roundsEnded++;
                if (Advertisement.IsReady())
                {
                    if (roundsEnded % 3 == 0)
                    {
                        Advertisement.Show();
                    }
                }
            }
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        // The solid-contact path shows the same UI as the trigger path but does not set the dies
        // animation flag.
        if (collision.gameObject.tag == "op")
        {
            panel.SetActive(true);
            roundsEnded++;
            if (Advertisement.IsReady())
            {
                if (roundsEnded % 3 == 0)
                {
                    Advertisement.Show();
                }
            }
            Time.timeScale = 0;
            HudPanel.SetActive(false);
            GameOverOverlay.SetActive(true);
        }
    }



}
