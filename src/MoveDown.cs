/*
 * Drives a falling block and settles what happens when it hits something. Each frame CubeMoveDown
 * picks one of two downward velocities set up in Start and writes it straight into the
 * Rigidbody2D, so the block moves at a speed chosen frame by frame rather than under physics
 * forces. On a collision, OnCollisionEnter2D reads this block's tag for its colour and whether it
 * is a gold variant, and compares it with the other object's plain colour tag. It then either
 * plays the hit sound and sends scoring messages to the object named GameManager, or sends it the
 * game-over messages, and in both cases the block destroys itself.
 */
using UnityEngine;

public class MoveDown : MonoBehaviour
{
    // Start is called before the first frame update
    public Vector2 cube_speed_1;
    /// <summary>
    /// Both vectors are public, but Start overwrites them with (0,3) and (0,5), so values set in
    /// the Inspector do not carry into play.
    /// </summary>
    public Vector2 cube_speed_2;
    /// <summary>
    /// Holds the length of whichever vector CubeMoveDown applied last, 3 or 5 after Start, and is
    /// rewritten every frame.
    /// </summary>
    public float speed ;
    void Start()
    {
        // Only the y components are non-zero and CubeMoveDown negates them, so the block moves
        // straight down with no sideways drift.
        cube_speed_1 = new Vector2(0, 3f);
        cube_speed_2 = new Vector2(0, 5f);
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is reassigned on every frame, so any change from gravity or a collision
        // response lasts only until the next Update.
        CubeMoveDown();
    }

    /// <summary>
    /// Returns the magnitude last stored by CubeMoveDown, 3 or 5 once Start has run.
    /// </summary>
    private float getcubespeed()
    {
        return speed;
    }

    private void CubeMoveDown()
    {
        // The int overload of Random.Range excludes its upper bound, so state is 1 or 2 with equal
        // chance, and it is drawn anew every frame, letting the speed switch between frames.
        int state = Random.Range(1, 3);
        if(state == 1)
        { 
        // Magnitude computed by hand: for (0,3) this is sqrt(0*0 + 3*3) = 3, and in the else
        // branch sqrt(0 + 5*5) = 5.
        speed = Mathf.Sqrt(cube_speed_1.x* cube_speed_1.x + cube_speed_1.y* cube_speed_1.y);
        // Negating turns (0,3) into (0,-3), pointing down. GetComponent runs every frame and needs
        // a Rigidbody2D on this object, otherwise accessing velocity throws.
        gameObject.GetComponent<Rigidbody2D>().velocity = - cube_speed_1;//速度刚性设定刚体运动
        }else
        {
            speed = Mathf.Sqrt(cube_speed_2.x * cube_speed_2.x + cube_speed_2.y * cube_speed_2.y);
            gameObject.GetComponent<Rigidbody2D>().velocity = -cube_speed_2;//速度刚性设定刚体运动
        }
        }

    /// <summary>
    /// Only tags in the four colour groups are handled, and a block with any other tag ignores the
    /// collision and is not destroyed. Within a group, the gold tag sends two extra messages on a
    /// colour match and the enemy tag only the basic two. Any other tag on the hit object,
    /// including Untagged, ends the game.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (this.gameObject.tag == "enemy_green"|| this.gameObject.tag == "gold_green")
        {
            //碰撞绿色方格向下运动
            if(this.gameObject.tag == "gold_green")
            {
                if(other.gameObject.tag == "green")
                {
                    // The sound object is looked up by name on each hit. If no object named
                    // AudioSound exists, or it has no AudioSource, this line throws before any
                    // score message is sent and before Destroy runs.
                    AudioSource audiosource = GameObject.Find("AudioSound").GetComponent<AudioSource>();
                    audiosource.Play();
                    // SendMessage calls the named method on every MonoBehaviour of GameManager, in
                    // the order written here. With the default options, a message nobody receives
                    // logs an error rather than throwing.
                    GameObject.Find("GameManager").SendMessage("AddScore");
                    GameObject.Find("GameManager").SendMessage("getScore");
                    GameObject.Find("GameManager").SendMessage("AddGoldScore");
                    GameObject.Find("GameManager").SendMessage("getScoreText");
                }else
                {
                    // On a mismatch, cancleinvoke is sent before setgameover, and the block is
                    // still destroyed afterwards.
                    GameObject.Find("GameManager").SendMessage("cancleinvoke");
                    GameObject.Find("GameManager").SendMessage("setgameover");
                }
            }else if(this.gameObject.tag == "enemy_green")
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
            // Destroy is deferred to the end of the frame, so every message above has already been
            // delivered. It runs on both the match and mismatch paths of this colour group.
            Destroy(this.gameObject);
        }else if (this.gameObject.tag == "enemy_red" || this.gameObject.tag == "gold_red")
        {
            //碰撞红色方格向下运动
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
                    // Red is the only colour here whose branches also write a log line.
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
            // Same deferred destroy as in the green group, reached whichever red branch ran.
            Destroy(this.gameObject);
        }else if (this.gameObject.tag == "enemy_blue" || this.gameObject.tag == "gold_blue")
        {
            //碰撞蓝色方格向下运动
            if (this.gameObject.tag == "gold_blue")
            {
                // Blue, and yellow after it, follow the green pattern, matching only the plain tag
                // of the same colour.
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
            // Destroys the blue block after either outcome.
            Destroy(this.gameObject);
        }else if (this.gameObject.tag == "enemy_yellow" || this.gameObject.tag == "gold_yellow")
        {
            //碰撞黄色方格向下运动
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
            // Destroys the yellow block after either outcome. Past this group no branch applies,
            // so blocks with other tags survive the hit.
            Destroy(this.gameObject);
        }
        
    }
}
