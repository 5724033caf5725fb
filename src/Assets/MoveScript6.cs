/*
 * Moves a 2D character from the "Horizontal" axis and the "Jump" button, shows the pickup count
 * scor on scorrr each frame, and starts the scene with time frozen. Anything tagged "op", by
 * trigger or collision, ends the round by setting the animator's "dies" flag, freezing time and
 * swapping panels. Each "coin" or "co" trigger pickup is destroyed and adds one, and the pickup
 * that makes scor exactly 300 shows panelk and freezes time. Both endings feed a static counter
 * that shows an ad on every third round when one is ready.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MoveScript6 : MonoBehaviour
{
    /// <summary>
    /// Shared by all MoveScript6 instances and not reset on scene load, so the ad cadence runs
    /// across retries.
    /// </summary>
    static int roundsEnded;
    public float moveSpeed = 15f;
    public float jumpForce = 600f;
    public GameObject retryPanel;
    public Text scorrr;
    public int scor;
    public GameObject gameplayRoot;
    public GameObject panelk;
    public GameObject panel;
    public GameObject panelka;
    private float directionX;
    private Rigidbody2D rb;
    private Animator anim;

    private void Start()
    {
        // A frozen start: FixedUpdate is not called while timeScale is 0, so the character cannot
        // move until it is raised.
        Time.timeScale = 0f;
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        Advertisement.Initialize("YOUR_GAME_ID", false);
    }


    private void Update()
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
        else
        {
            Flip();
            anim.SetInteger("popka", 2);
        }
    }




    void FixedUpdate()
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
        {
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "op")
        {
            panel.SetActive(true);
            anim.SetBool("dies", true);
            Time.timeScale = 0f;
            gameplayRoot.SetActive(false);
            retryPanel.SetActive(true);
            roundsEnded++;
            if (Advertisement.IsReady() && roundsEnded % 3 == 0)
            {
                Advertisement.Show();
            }

        }

        if (other.gameObject.tag == "coin")
        {
            Destroy(other.gameObject);
            scor++;
            // Only panelk is shown here, and gameplayRoot stays active, unlike the loss path. Each
            // pickup adds exactly one, so from a start below 300 the count cannot skip past this
            // value.
            if (scor == 300)
            {
                panelk.SetActive(true);
                Time.timeScale = 0f;
                roundsEnded++;
                if (Advertisement.IsReady() && roundsEnded % 3 == 0)
                {
                    Advertisement.Show();
                }
            }
        }

        if (other.gameObject.tag == "co")
        {
            Destroy(other.gameObject);
            scor++;
            if (scor == 300)
            {
                panelk.SetActive(true);
                Time.timeScale = 0f;
                roundsEnded++;
                if (Advertisement.IsReady() && roundsEnded % 3 == 0)
                {
                    Advertisement.Show();
                }
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "op")
        {
            panel.SetActive(true);
            anim.SetBool("dies", true);
            Time.timeScale = 0f;
            gameplayRoot.SetActive(false);
            retryPanel.SetActive(true);
            roundsEnded++;
            if (Advertisement.IsReady() && roundsEnded % 3 == 0)
            {
                Advertisement.Show();
            }
        }
    }
}
