/*
 * Drives a block game. A left click turns cubegroup a quarter turn, and createCube, once StartGame
 * schedules it every three seconds, spawns one coloured block at one of eight fixed points. Each
 * block gets a 2D rigidbody with gravity off, a MoveDown or MoveUp component chosen by whether it
 * starts above or below, and a tag joining gold or enemy with its colour; one in four blocks also
 * carries a diamond child. setgameover shows the end panel and stores a matched or beaten best
 * score in PlayerPrefs, while Continue hides that panel, schedules spawning again and clears the
 * score. Clicks are read only while both the start and end panels are hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Rotated in place by Update and by nothing else in this class; spawned blocks are parented to
    /// enemyparent, not to this group, so turning it never moves a block.
    /// </summary>
    public GameObject cubegroup;
    //生成方形的顺序是第一象限：随机转换 从-x轴开始以4为垂直偏移，向上生成方块，再从-9开始以4为垂直偏移向下生成方块;第二象限，第三象限，第四象限，都是从靠近屏幕中点的轴开始以4为垂直偏移生成方块给。
    public Vector3 createPos_1 = new Vector3(0.51f, 4, 0);
    /// <summary>
    /// Together with createPos_1, these are the only eight spawn spots, and createCube maps
    /// spawnPoint n to createPos_n. x is +0.51 for spots 1, 2, 5 and 6 and -0.51 for 3, 4, 7 and 8.
    /// y is 4 or 9 for spots 1, 2, 7 and 8, which get MoveDown, and -4 or -9 for spots 3 to 6,
    /// which get MoveUp. Because the fields are public, values set in the Inspector replace these
    /// initializers.
    /// </summary>
    public Vector3 createPos_2 = new Vector3(0.51f, 9, 0);
    public Vector3 createPos_3 = new Vector3(-0.51f, -4, 0);
    public Vector3 createPos_4 = new Vector3(-0.51f, -9, 0);
    public Vector3 createPos_5 = new Vector3(0.51f, -4, 0);
    public Vector3 createPos_6 = new Vector3(0.51f, -9, 0);
    public Vector3 createPos_7 = new Vector3(-0.51f, 4, 0);
    public Vector3 createPos_8 = new Vector3(-0.51f, 9, 0);

    /// <summary>
    /// cube1 to cube4 are picked by colour values 1 to 4 in createCube. The tag suffixes set there
    /// (green, red, blue, yellow) follow this order.
    /// </summary>
    public GameObject cube1;  //代表颜色green
    public GameObject cube2;  //代表颜色red
    public GameObject cube3;  //代表颜色blue
    public GameObject cube4;  //代表颜色yellow
    /// <summary>
    /// Every block from createCube is parented here. The parent setter keeps world position, so
    /// blocks still appear at their createPos point wherever this object sits or however it is
    /// turned.
    /// </summary>
    public GameObject enemyparent; //用来做cube1--cube4的父类

    /// <summary>
    /// Its active flag, together with StartPanel's, gates click input in Update. setgameover turns
    /// it on and Continue turns it off.
    /// </summary>
    public GameObject GameOver;//游戏结束的UIpanel对象
    /// <summary>
    /// Continue clears it to 0, and savescore clears it when it is below the record. Within this
    /// class only AddScore raises it.
    /// </summary>
    public int currentscore; //游戏当前分数
    /// <summary>
    /// StartGame loads it from the PlayerPrefs key FinalScore, using the current value as the
    /// fallback. savescore raises it and writes it back when the round score matches or beats it.
    /// </summary>
    public int finalScore; //游戏历史最高分数
    public bool Score; //用于判断角色接触的组合方块是否可以正常加分
    /// <summary>
    /// Only getScore writes it, and only as the bare number.
    /// </summary>
    public Text score_text; //对应主界面的游戏分数文本
    /// <summary>
    /// StartGame writes the bare number here, while savescore writes it behind a text prefix, so
    /// the shown format depends on which of the two ran last.
    /// </summary>
    public Text finalscore_text;  //对应游戏结束界面的最高分数文本;
    /// <summary>
    /// StartGame hides it. While it is active, Update ignores clicks.
    /// </summary>
    public GameObject StartPanel;  //用来关闭开始界面

    //定义游戏中需要获取的钻石组件
    public GameObject gold;
    /// <summary>
    /// Diamond count, raised only by AddGoldScore. Continue does not reset it, so it carries from
    /// one round into the next.
    /// </summary>
    public int goldScore;
    /// <summary>
    /// Only getScoreText refreshes it.
    /// </summary>
    public Text gold_text; //对应主界面的钻石数量文本

    /// <summary>
    /// Polls input once per frame. Its only effect is a quarter turn per press, and only while
    /// neither panel is showing.
    /// </summary>
    void Update()
    {
        // Both panels must be hidden, so clicks on the start screen or the game-over screen never
        // turn the group.
        if (StartPanel.active == false && GameOver.active == false)
        {
            // This is true only in the frame the left button goes down, so holding the button
            // gives a single turn rather than one per frame.
            if (Input.GetMouseButtonDown(0))
            {
                // Adds 90 degrees about z in the object's local space. Four presses give 90, 180,
                // 270 and 360, which brings it back to the starting angle.
                cubegroup.transform.Rotate(new Vector3(0, 0, 90));
                
            }
        }
    }
    //定义方法对象用来生成敌人;
    public void createCube()
        {
        // Spawns exactly one block per call. Three independent rolls pick the spot, the colour and
        // whether a diamond rides along, and then one of 64 near-identical branches (8 spots times
        // 4 colours times diamond or not) builds it. Random.Range with int arguments excludes the
        // upper bound, so this yields 1 to 8, one value per createPos field.
        int spawnPoint = Random.Range(1, 9); //对应的是预设方块出来的方位
        // Yields 1 to 4 and selects cube1 to cube4. The switches below have no default case
        // because no other value can come out.
        int colour = Random.Range(1, 5);  //对应方块的颜色
        // Also yields 1 to 4, and only 1 adds a diamond, so each block has a one in four chance
        // regardless of its spot and colour.
        int goldChance = Random.Range(1, 5);  //对应得到钻石的概率

        /*第1个图形对应的是上面a位置，第2个图形对应的是上面b点的位置，第3个图形对应的是下面a点位置，第4个图形对应的是下面b点位置
         第5个图形对应的是下面c点的位置，第6个图形对应的是下面d点位置，第7个图形对应的是上面c点的位置，第8个图形对应的是上面d点位置。
        */
        if (spawnPoint == 1)
        {
            // Spot 1 is createPos_1 at (0.51, 4), on the positive y side, so every block built in
            // this switch gets MoveDown.
            switch (colour)  //颜色的随机生成
            {
                case 1:
                    //生成临时的钻石对象;
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        // The diamond is created first, at the block's x and y but with z set to
                        // -1 instead of 0, so it sits at a different depth from the block it rides
                        // on.
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_1.x, createPos_1.y, -1), Quaternion.identity);

                        // Spawned with identity rotation whatever cubegroup's current angle is.
                        GameObject go = Instantiate(cube1, createPos_1, Quaternion.identity);
                        // Parenting keeps world position, so the block stays at createPos_1 rather
                        // than taking enemyparent's offset.
                        go.transform.parent = enemyparent.transform;
                        // The movement component depends on the spot, not the colour. Spots 1, 2,
                        // 7 and 8 use MoveDown; the rest use MoveUp.
                        go.AddComponent<MoveDown>();
                        // A Rigidbody2D is added at runtime to every spawned block, with or
                        // without a diamond.
                        go.AddComponent<Rigidbody2D>();
                        // A gravity scale of 0 stops the physics engine from pulling the block,
                        // which leaves its motion to the component added just above.
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        // Unity accepts only tags defined in the project's tag list, so gold_green
                        // and the other seven tag strings used in this method must exist there, or
                        // the assignment throws.
                        go.tag = "gold_green";
                        // Parenting the diamond last makes it follow the block, and destroying the
                        // block also destroys the diamond because it is a child.
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        // Plain path: the same steps without the diamond, tagged with the enemy
                        // prefix instead of gold.
                        GameObject go = Instantiate(cube1, createPos_1, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_green";
                    }
                    break;
                // Colour 2 uses cube2 and the red tags. The steps match case 1 apart from the
                // prefab and the tag suffix.
                case 2:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_1.x, createPos_1.y, -1), Quaternion.identity);
                        // As in every diamond branch, the diamond exists before the block and is
                        // parented last. A change to one of the 64 branches has to be repeated in
                        // the others to keep spots and colours consistent.
                        GameObject go = Instantiate(cube2, createPos_1, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_red";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube2, createPos_1, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_red";
                    }
                    // Each case ends with break because C# does not allow one case to fall through
                    // into the next.
                    break;
                // Colour 3 uses cube3 with the blue tags.
                case 3:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_1.x, createPos_1.y, -1), Quaternion.identity);
                        GameObject go = Instantiate(cube3, createPos_1, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_blue";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube3, createPos_1, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_blue";
                    }
                    break;
                // Colour 4 uses cube4 with the yellow tags, the last value colour can take.
                case 4:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_1.x, createPos_1.y, -1), Quaternion.identity);
                        GameObject go = Instantiate(cube4, createPos_1, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_yellow";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube4, createPos_1, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_yellow";
                    }
                    break;
            }
        }
        else if (spawnPoint == 2)
        {
            // Spot 2 is createPos_2 at (0.51, 9), the same x as spot 1 but five units farther from
            // y = 0. Its blocks still get MoveDown.
            switch (colour) //颜色的随机生成
            {
                case 1:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状
                    {
                        // Same diamond depth of -1 as at spot 1; only the x and y come from
                        // createPos_2.
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_2.x, createPos_2.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube1, createPos_2, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_green";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube1, createPos_2, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_green";
                    }
                    break;
                case 2:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_2.x, createPos_2.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube2, createPos_2, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_red";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube2, createPos_2, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_red";
                    }
                    break;
                case 3:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_2.x, createPos_2.y, -1),Quaternion.identity);
                        GameObject go = Instantiate(cube3, createPos_2, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_blue";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube3, createPos_2, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_blue";
                    }
                    break;
                case 4:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_2.x, createPos_2.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube4, createPos_2, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_yellow";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube4, createPos_2, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_yellow";
                    }
                    break;
            }
        }
        else if (spawnPoint == 3)
        {
            // Spot 3 is createPos_3 at (-0.51, -4), on the negative y side and left of x = 0, so
            // from here through spot 6 blocks get MoveUp.
            switch (colour) //颜色的随机生成
            {
                case 1:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_3.x, createPos_3.y, -1),Quaternion.identity);
                        GameObject go = Instantiate(cube1, createPos_3, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        // The first MoveUp branch. This spot and spots 4 to 6 add MoveUp where
                        // spots 1, 2, 7 and 8 add MoveDown.
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_green";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube1, createPos_3, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_green";
                    }
                    break;
                case 2:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_3.x, createPos_3.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube2, createPos_3, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_red";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube2, createPos_3, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_red";
                    }
                    break;
                case 3:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_3.x, createPos_3.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube3, createPos_3, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_blue";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube3, createPos_3, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_blue";
                    }
                    break;
                case 4:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_3.x, createPos_3.y, -1),Quaternion.identity);
                        GameObject go = Instantiate(cube4, createPos_3, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_yellow";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube4, createPos_3, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_yellow";
                    }
                    break;
            }
        }
        else if (spawnPoint == 4)
        {
            // Spot 4 is createPos_4 at (-0.51, -9), the farther counterpart of spot 3 on the same
            // x.
            switch (colour) //颜色的随机生成
            {
                case 1:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_4.x, createPos_4.y, -1),Quaternion.identity);
                        GameObject go = Instantiate(cube1, createPos_4, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        // MoveUp again, because y is negative here.
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_green";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube1, createPos_4, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_green";
                    }
                    break;
                case 2:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_4.x, createPos_4.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube2, createPos_4, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_red";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube2, createPos_4, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_red";
                    }
                    break;
                case 3:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_4.x, createPos_4.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube3, createPos_4, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_blue";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube3, createPos_4, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_blue";
                    }
                    break;
                case 4:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_4.x, createPos_4.y, -1),Quaternion.identity);
                        GameObject go = Instantiate(cube4, createPos_4, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_yellow";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube4, createPos_4, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_yellow";
                    }
                    break;
            }
        }
        else if (spawnPoint == 5)
        {
            // Spot 5 is createPos_5 at (0.51, -4), the mirror of spot 1 across y = 0, so it uses
            // MoveUp where spot 1 uses MoveDown.
            switch (colour) //颜色的随机生成
            {
                case 1:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_5.x, createPos_5.y, -1),Quaternion.identity);
                        GameObject go = Instantiate(cube1, createPos_5, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_green";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube1, createPos_5, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_green";
                    }
                    break;
                case 2:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_5.x, createPos_5.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube2, createPos_5, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_red";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube2, createPos_5, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_red";
                    }
                    break;
                case 3:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_5.x, createPos_5.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube3, createPos_5, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_blue";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube3, createPos_5, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_blue";
                    }
                    break;
                case 4:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_5.x, createPos_5.y, -1),Quaternion.identity);
                        GameObject go = Instantiate(cube4, createPos_5, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_yellow";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube4, createPos_5, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_yellow";
                    }
                    break;
            }
        }
        else if (spawnPoint == 6)
        {
            // Spot 6 is createPos_6 at (0.51, -9), the farther counterpart of spot 5 on the same
            // x.
            switch (colour) //颜色的随机生成
            {
                case 1:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_6.x, createPos_6.y, -1),Quaternion.identity);
                        GameObject go = Instantiate(cube1, createPos_6, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_green";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube1, createPos_6, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_green";
                    }
                    break;
                case 2:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_6.x, createPos_6.y, -1),Quaternion.identity);
                        GameObject go = Instantiate(cube2, createPos_6, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_red";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube2, createPos_6, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_red";
                    }
                    break;
                case 3:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_6.x, createPos_6.y, -1),Quaternion.identity);
                        GameObject go = Instantiate(cube3, createPos_6, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_blue";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube3, createPos_6, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_blue";
                    }
                    break;
                case 4:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_6.x, createPos_6.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube4, createPos_6, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_yellow";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube4, createPos_6, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveUp>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_yellow";
                    }
                    break;
            }
        }
        else if (spawnPoint == 7)
        {
            // Spot 7 is createPos_7 at (-0.51, 4). y is positive again, so blocks go back to
            // MoveDown.
            switch (colour) //颜色的随机生成
            {
                case 1:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_7.x, createPos_7.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube1, createPos_7, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        // MoveDown, matching spots 1 and 2 on the other side of x = 0.
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_green";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube1, createPos_7, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_green";
                    }
                    break;
                case 2:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_7.x, createPos_7.y, -1),Quaternion.identity);
                        GameObject go = Instantiate(cube2, createPos_7, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_red";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube2, createPos_7, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_red";
                    }
                    break;
                case 3:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_7.x, createPos_7.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube3, createPos_7, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_blue";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube3, createPos_7, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_blue";
                    }
                    break;
                case 4:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状;
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_7.x, createPos_7.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube4, createPos_7, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_yellow";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube4, createPos_7, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_yellow";
                    }
                    break;
            }
        }
        else
        {
            // This else covers spawnPoint == 8, the only value left from the 1 to 8 range, using
            // createPos_8.
            switch (colour) //颜色的随机生成
            {
                // Colour 1 at (-0.51, 9), the farthest upper point left of x = 0, with MoveDown
                // like spot 7.
                case 1:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_8.x, createPos_8.y, -1),Quaternion.identity);
                        GameObject go = Instantiate(cube1, createPos_8, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_green";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube1, createPos_8, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_green";
                    }
                    break;
                case 2:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_8.x, createPos_8.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube2, createPos_8, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_red";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube2, createPos_8, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_red";
                    }
                    break;
                case 3:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_8.x, createPos_8.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube3, createPos_8, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_blue";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube3, createPos_8, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "enemy_blue";
                    }
                    break;
                case 4:
                    if (goldChance == 1) //当产生随机数略过调配数后变成有钻石的形状
                    {
                        GameObject goldTemp = Instantiate(gold, new Vector3(createPos_8.x, createPos_8.y,-1),Quaternion.identity);
                        GameObject go = Instantiate(cube4, createPos_8, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        go.tag = "gold_yellow";
                        goldTemp.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject go = Instantiate(cube4, createPos_8, Quaternion.identity);
                        go.transform.parent = enemyparent.transform;
                        go.AddComponent<MoveDown>();
                        go.AddComponent<Rigidbody2D>();
                        go.GetComponent<Rigidbody2D>().gravityScale = 0;
                        // The last tag of the 64 paths. A new colour would need a new case in each
                        // of the eight switches, plus a matching prefab field and tags.
                        go.tag = "enemy_yellow";
                    }
                    break;
            }
        }
        }

    //取消调用createCube方法
    public void cancleinvoke()
    {
        // Stops only future calls scheduled by StartGame's InvokeRepeating; blocks already spawned
        // keep their components and remain. The string must match the method name exactly, because
        // Invoke finds the method by name.
        CancelInvoke("createCube");
    }

    //设置显示游戏结束界面状态
    public void setgameover()
    {
        GameOver.SetActive(true);  //设置游戏结束的UI界面显示状态
        // Runs after the panel is shown. From the next Update on, clicks are ignored because
        // GameOver is now active.
        savescore();  //保存玩家的游戏数据
    }

    //继续游戏
    public void Continue()
    {
        GameOver.SetActive(false);  //关闭游戏结束UI界面
        // StartGame hides StartPanel again, which changes nothing if it is already hidden,
        // schedules createCube again with a fresh 3 second delay and reloads the stored best
        // score.
        StartGame();
        // Reset only here and in savescore. goldScore is not touched, so the diamond count carries
        // into the next round.
        currentscore = 0;
        // Pushes the 0 to score_text so the previous round's number disappears.
        getScore();  //显示游戏分数
    }

    //开始游戏
    public void StartGame()
    {
        StartPanel.SetActive(false);  //关闭游戏起始界面UI
        // The first createCube call comes 3 seconds after this, then one every 3 seconds until
        // CancelInvoke; each call adds exactly one block.
        InvokeRepeating("createCube", 3f, 3f);
        // The second argument is the fallback when the key is absent, so on a first run finalScore
        // keeps its Inspector value, which is 0 unless set there.
        finalScore = PlayerPrefs.GetInt("FinalScore", finalScore);  //获取本地保存的历史最高分数
        // Writes the bare number, unlike the prefixed text that savescore writes to the same
        // label.
        finalscore_text.text = string.Format("{0}", finalScore);
    }

    //增加游戏分数
    private int AddScore()
    {
        // The returned value already includes this point: 4 becomes 5, and 5 is returned.
        // score_text does not change until getScore runs.
        currentscore++;
        return currentscore;
    }
    private int AddGoldScore()
    {
        // Same pattern for diamonds: 2 becomes 3, and 3 is returned. gold_text does not change
        // until getScoreText runs.
        goldScore++;
        return goldScore;
    }

    /// <summary>
    /// Copies goldScore into gold_text as a plain number. It returns nothing and only writes the
    /// label.
    /// </summary>
    private void getScoreText()
    {
        gold_text.text = string.Format("{0}", goldScore);
    }

    /// <summary>
    /// Copies currentscore into score_text. Continue calls it right after clearing the score.
    /// </summary>
    private void getScore()
    {
        score_text.text = string.Format("{0}", currentscore);
    }

    //保存游戏分数
    private void savescore()
    {
        // A tie counts as a new record, so reaching the same score rewrites the saved value. For
        // example, with finalScore 5, a score of 7 makes finalScore 7 and saves it, while a score
        // of 3 leaves 5 and clears currentscore.
        if (currentscore >= finalScore)
        {
            finalScore = currentscore;
            // Stored under FinalScore, the same key StartGame reads, so the next start shows this
            // value.
            PlayerPrefs.SetInt("FinalScore", finalScore);
        }
        else 
        {
            // Only a below-record score is cleared here. A record score stays in currentscore
            // until Continue sets it to 0.
            currentscore = 0;
        }
        // Runs in both branches, so the panel always shows the best score held in finalScore;
        // after a record, that is the score just reached.
        finalscore_text.text = string.Format("历史最高分是:{0}", finalScore);
    }
}
