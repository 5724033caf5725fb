/*
 * Player controller for a level. Update reads horizontal and jump input, FixedUpdate turns the
 * cached input into velocity, and contacts with tagged objects either end the round or collect
 * coins. An op contact freezes time, shows the game-over UI, saves a new best under "Score", and
 * counts toward an ad shown on every third ending. Coins add to the on-screen score and to the
 * persistent "Coin" total that the shop and coin label read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityStandardAssets.CrossPlatformInput;
public class MoveScript : MonoBehaviour
{
    public float moveSpeed = 15f;
    public float jumpForce = 600f;
    public Text cooo1;
    public GameObject HudPanel;
    public GameObject GameOverOverlay;
    /// <summary>
    /// This is static, so the count survives scene reloads for the life of the app. It drives the
    /// every-third-ending ad.
    /// </summary>
    private static int roundsEnded = 0;
    public Text ScoreText;
    public GameObject panel;
    public int score;
    public GameObject panelka;
    private float directionX;
   private Rigidbody2D rb;
    private  Animator anim;
    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        rb = GetComponent<Rigidbody2D>();
        anim= GetComponent<Animator>();
       
    }

    // Update is called once per frame
    void Update()
    {
        ScoreText.text = score.ToString();
        // Cached here and applied in FixedUpdate, so physics uses the latest input at its fixed
        // step.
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
        // Only X is overwritten. Keeping the current Y preserves gravity and jump motion.
        rb.velocity = new Vector2(directionX * moveSpeed, rb.velocity.y);
    }
    public void DoJump()
    {
        // An exact zero vertical speed serves as the grounded test, so jumps pressed while rising
        // or falling are ignored.
        if (rb.velocity.y == 0)
        {
            rb.AddForce(new Vector2(0, jumpForce), ForceMode2D.Force);
        }
    }
    private void Flip()
    {
        // Turning 180° about Y mirrors the character to face left, and positive input turns it
        // back.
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
            // The round is counted before the readiness check. If no ad is ready on round 3, the
            // next chance is round 6.
            roundsEnded++;
            if (Advertisement.IsReady())
            {
                if (roundsEnded % 3 == 0)
                {
                    Advertisement.Show();
                }
            }
            panel.SetActive(true);
            anim.SetBool("dies",  true);
            // The stored best is only overwritten when it is beaten. For example, a best of 12 and
            // a score of 9 leaves 12.
            if (PlayerPrefs.GetInt("Score") < score) {
                PlayerPrefs.SetInt("Score", score);
            }
            Time.timeScale = 0;
            GameOverOverlay.SetActive(true);
            HudPanel.SetActive(false);
        }
        if (other.gameObject.tag == "coin")
        {
            Destroy(other.gameObject);
           score++;
           PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + 1);
        }
        if (other.gameObject.tag == "co")
        {
            Destroy(other.gameObject);
            // co is worth 3 points but still adds only 1 to the stored coin total.
            score = score + 3;
            PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + 1);
            cooo1.text = PlayerPrefs.GetInt("Coin").ToString();
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "op")
        {
            roundsEnded++;
            if (Advertisement.IsReady())
            {
                if (roundsEnded % 3 == 0)
                {
                    Advertisement.Show();
                }
            }
            GameOverOverlay.SetActive(true);
            panel.SetActive(true);
            anim.SetBool("dies",  true);
            if (PlayerPrefs.GetInt("Score") < score)
            {
                PlayerPrefs.SetInt("Score", score);
            }
            Time.timeScale = 0;
            HudPanel.SetActive(false);
        }
    }



}
