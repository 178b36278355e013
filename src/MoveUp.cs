/*
 * Moves a block upward at a constant speed and applies the same colour rules to its collisions as
 * the falling block. Start fixes the velocity vector to (0,3), and every frame CubeMoveUp records
 * its length and writes the vector to the Rigidbody2D unchanged. OnCollisionEnter2D compares this
 * block's colour tag, gold or enemy, with the other object's plain colour tag. A match plays the
 * sound on AudioSound and sends score messages to GameManager, with gold adding two more, while a
 * mismatch sends the game-over messages; either way the block is then destroyed.
 */
using UnityEngine;

public class MoveUp : MonoBehaviour
{
    // Start is called before the first frame update
    public Vector2 cube_speed ;
    /// <summary>
    /// Length of cube_speed as stored by CubeMoveUp each frame, 3 after Start.
    /// </summary>
    public float speed ;
    void Start()
    {
        // Overrides any Inspector value. There is one fixed vector here, with no random choice
        // between speeds.
        cube_speed = new Vector2(0, 3f);
    }

    // Update is called once per frame
    void Update()
    {
        // The velocity is written again every frame, so gravity or collision impulses never build
        // up on this body.
        CubeMoveUp();
    }

    /// <summary>
    /// Returns the magnitude last stored by CubeMoveUp.
    /// </summary>
    private float getcubespeed()
    {
        return speed;
    }

    private void CubeMoveUp()
    {
        // For (0,3): sqrt(0*0 + 3*3) = 3. The value never changes after Start unless cube_speed is
        // edited at runtime.
        speed = Mathf.Sqrt(cube_speed.x* cube_speed.x + cube_speed.y* cube_speed.y);
        // Positive y means upward, with no negation. A Rigidbody2D must be attached, otherwise
        // this throws on every frame.
        gameObject.GetComponent<Rigidbody2D>().velocity = cube_speed;//速度刚性设定刚体运动
    }

    /// <summary>
    /// Handles tags only in the four colour groups, and a block with any other tag is left alive. A
    /// colour match rewards the player; any other tag on the hit object, including Untagged, ends
    /// the game.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (this.gameObject.tag == "enemy_green" || this.gameObject.tag == "gold_green")
        {
            //碰撞绿色方格向向上运动
            if (this.gameObject.tag == "gold_green")
            {
                if (other.gameObject.tag == "green")
                {
                    // Found by name on each hit. A missing AudioSound object or AudioSource throws
                    // here, so no score messages are sent and the block is not destroyed.
                    AudioSource audiosource = GameObject.Find("AudioSound").GetComponent<AudioSource>();
                    audiosource.Play();
                    // Messages reach every MonoBehaviour on GameManager in this order. A missing
                    // GameManager object makes Find return null and the call throw.
                    GameObject.Find("GameManager").SendMessage("AddScore");
                    GameObject.Find("GameManager").SendMessage("getScore");
                    // The two extra gold messages are sent only for a gold block that hits its own
                    // colour.
                    GameObject.Find("GameManager").SendMessage("AddGoldScore");
                    GameObject.Find("GameManager").SendMessage("getScoreText");
                }
                else
                {
                    // cancleinvoke is sent first, then setgameover.
                    GameObject.Find("GameManager").SendMessage("cancleinvoke");
                    GameObject.Find("GameManager").SendMessage("setgameover");
                }
            }
            else if (this.gameObject.tag == "enemy_green")
            {
                if (other.gameObject.tag == "green")
                {
                    AudioSource audiosource = GameObject.Find("AudioSound").GetComponent<AudioSource>();
                    audiosource.Play();
                    GameObject.Find("GameManager").SendMessage("AddScore");
                    GameObject.Find("GameManager").SendMessage("getScore");
                }
                else
                {
                    GameObject.Find("GameManager").SendMessage("cancleinvoke");
                    GameObject.Find("GameManager").SendMessage("setgameover");
                }
            }
            // Destroy takes effect at the end of the frame, after all messages above have been
            // handled, on both branches.
            Destroy(this.gameObject);
        }
        else if (this.gameObject.tag == "enemy_red" || this.gameObject.tag == "gold_red")
        {
            //碰撞红色方格向上运动
            if (this.gameObject.tag == "gold_red")
            {
                if (other.gameObject.tag == "red")
                {
                    AudioSource audiosource = GameObject.Find("AudioSound").GetComponent<AudioSource>();
                    audiosource.Play();
                    GameObject.Find("GameManager").SendMessage("AddScore");
                    GameObject.Find("GameManager").SendMessage("getScore");
                    GameObject.Find("GameManager").SendMessage("AddGoldScore");
                    GameObject.Find("GameManager").SendMessage("getScoreText");
                    // Red is the only colour whose branches also write a log line.
                    Debug.Log("颜色相同并且有金币的撞颜色相同的");
                }
                else
                {
                    GameObject.Find("GameManager").SendMessage("cancleinvoke");
                    GameObject.Find("GameManager").SendMessage("setgameover");
                    Debug.Log("颜色相同并且有金币的撞不同颜色的");
                }
            }
            else if (this.gameObject.tag == "enemy_red")
            {
                if (other.gameObject.tag == "red")
                {
                    AudioSource audiosource = GameObject.Find("AudioSound").GetComponent<AudioSource>();
                    audiosource.Play();
                    GameObject.Find("GameManager").SendMessage("AddScore");
                    GameObject.Find("GameManager").SendMessage("getScore");
                    Debug.Log("相同颜色但是不带金币的撞相同颜色的");
                }
                else
                {
                    GameObject.Find("GameManager").SendMessage("cancleinvoke");
                    GameObject.Find("GameManager").SendMessage("setgameover");
                    Debug.Log("颜色相同但是不带金币的撞不同颜色的");
                }
            }
            Destroy(this.gameObject);
        }
        else if (this.gameObject.tag == "enemy_blue" || this.gameObject.tag == "gold_blue")
        {
            //碰撞蓝色方格向上运动
            if (this.gameObject.tag == "gold_blue")
            {
                // Blue and yellow repeat the green logic with their own plain colour tags.
                if (other.gameObject.tag == "blue")
                {
                    AudioSource audiosource = GameObject.Find("AudioSound").GetComponent<AudioSource>();
                    audiosource.Play();
                    GameObject.Find("GameManager").SendMessage("AddScore");
                    GameObject.Find("GameManager").SendMessage("getScore");
                    GameObject.Find("GameManager").SendMessage("AddGoldScore");
                    GameObject.Find("GameManager").SendMessage("getScoreText");

                }
                else
                {
                    GameObject.Find("GameManager").SendMessage("cancleinvoke");
                    GameObject.Find("GameManager").SendMessage("setgameover");
                }
            }
            else if (this.gameObject.tag == "enemy_blue")
            {
                if (other.gameObject.tag == "blue")
                {
                    AudioSource audiosource = GameObject.Find("AudioSound").GetComponent<AudioSource>();
                    audiosource.Play();
                    GameObject.Find("GameManager").SendMessage("AddScore");
                    GameObject.Find("GameManager").SendMessage("getScore");

                }
                else
                {
                    GameObject.Find("GameManager").SendMessage("cancleinvoke");
                    GameObject.Find("GameManager").SendMessage("setgameover");
                }
            }
            // Destroys the blue block whatever the outcome.
            Destroy(this.gameObject);
        }
        else if (this.gameObject.tag == "enemy_yellow" || this.gameObject.tag == "gold_yellow")
        {
            //碰撞黄色方格向上运动
            if (this.gameObject.tag == "gold_yellow")
            {
                if (other.gameObject.tag == "yellow")
                {
                    AudioSource audiosource = GameObject.Find("AudioSound").GetComponent<AudioSource>();
                    audiosource.Play();
                    GameObject.Find("GameManager").SendMessage("AddScore");
                    GameObject.Find("GameManager").SendMessage("getScore");
                    GameObject.Find("GameManager").SendMessage("AddGoldScore");
                    GameObject.Find("GameManager").SendMessage("getScoreText");
                }
                else
                {
                    GameObject.Find("GameManager").SendMessage("cancleinvoke");
                    GameObject.Find("GameManager").SendMessage("setgameover");
                }
            }
            else if (this.gameObject.tag == "enemy_yellow")
            {
                if (other.gameObject.tag == "yellow")
                {
                    AudioSource audiosource = GameObject.Find("AudioSound").GetComponent<AudioSource>();
                    audiosource.Play();
                    GameObject.Find("GameManager").SendMessage("AddScore");
                    GameObject.Find("GameManager").SendMessage("getScore");

                }
                else
                {
                    GameObject.Find("GameManager").SendMessage("cancleinvoke");
                    GameObject.Find("GameManager").SendMessage("setgameover");
                }
            }
            // Destroys the yellow block whatever the outcome. Tags outside the four groups fall
            // through with no effect.
            Destroy(this.gameObject);
        }
    }
}
