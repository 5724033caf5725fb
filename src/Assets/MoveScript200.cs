/*
 * Moves a 2D character from the "Horizontal" axis and the "Jump" button: Update stores the axis in
 * directionX for FixedUpdate to apply as horizontal velocity, sets the animator's "popka" value,
 * and turns the sprite. Anything tagged "op", by trigger or collision, ends the round by freezing
 * time and swapping panels. Trigger objects tagged "coin" or "co" are destroyed on touch without
 * changing score.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MoveScript200 : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by all MoveScript200 instances and kept across scene loads; only
    /// multiples of 3 matter.
    /// </summary>
    static int roundsEnded;
    public float moveSpeed = 15f;
    public float jumpForce = 600f;
    public Text cooo1;
    public GameObject gameplayRoot;
    public GameObject retryPanel;
    public Text statusText;
    public GameObject panel;
    public int score;
    public GameObject panelka;
    private float directionX;
    private Rigidbody2D rb;
    private Animator anim;

    private void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }


    private void Update()
    {
        // Written every frame and read by FixedUpdate, so if several frames pass between physics
        // steps, only the latest axis is used.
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
            // A negative axis turns 180° about Y and a positive one restores 0°; a zero axis never
            // calls Flip, so idle keeps the last facing.
            transform.localRotation = Quaternion.Euler(0, 180, 0);
        }

        if (CrossPlatformInputManager.GetAxis("Horizontal") > 0)
        {
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }
    void OnTriggerEnter2D(Collider2D  other)
    {
        if (other.gameObject.tag =="op")
        {
            roundsEnded++;
            // E.g. the 3rd, 6th and 9th ended rounds qualify; if no ad is ready on the 3rd, none
            // shows until the 6th.
            if (Advertisement.IsReady() && roundsEnded % 3 == 0)
            {
                Advertisement.Show();
            }
            panel.SetActive(true);
            anim.SetBool("dies", true);
            Time.timeScale = 0f;
            retryPanel.SetActive(true);
            gameplayRoot.SetActive(false);

        }

        if (other.gameObject.tag == "coin")
        {
            
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "co")
        {
           
            Destroy(other.gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag =="op")
        {
            roundsEnded++;
            if (Advertisement.IsReady() && roundsEnded % 3 == 0)
            {
                Advertisement.Show();
            }
            retryPanel.SetActive(true);

            panel.SetActive(true);
            anim.SetBool("dies", true);
            Time.timeScale = 0f;
            gameplayRoot.SetActive(false);
         
        }
    }
}
