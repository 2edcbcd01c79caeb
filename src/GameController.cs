/*
 * Runs a level by spawning enemies as the camera moves right, bringing in a boss at a distance set
 * by the level, and handling pause and Escape. Start reads the player and camera size, then calls
 * LevelController, which loads CurrentLevel from PlayerPrefs and sets the boss index and distance.
 * Update spawns through CreateNewEnemy until the boss flag is set, after which the WaitForBoss
 * coroutine slows scrolling and spawns the boss. Enemies come from the EZ_Pooling pool, so their
 * health and sprite are set again at each spawn.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {

    public Transform[] Boss;
    public Transform[] enemy;
    public Transform[] SpecialPower;
    public Sprite[] alian1;
    public Sprite[] alian2;
    public Sprite[] alian3;
    public Sprite[] alian5;
    public GameObject bg;
    public GameObject player;
    public GameObject GameUI,PauseMenu;
    [HideInInspector]
    public bool IsPause;
    Transform spawnedEnemy;
    private PlayerScript playerObj;
    /// <summary>
    /// Counts down in CreateNewEnemy; Enemy52 resets it to 30 when it starts a group.
    /// </summary>
    float coolDown = 10.0f;
    float height,width;
    float LoadPos;
    [HideInInspector]
    public bool boss;
    int randNo;
    Vector2 enmPos;

    int BossDistance;
    int currentLevel;
     [HideInInspector]
    public int bossName;
    int PowerPos;
    void Start()
    {
        playerObj = GameObject.Find("Player1").GetComponent<PlayerScript>();
       height = Camera.main.orthographicSize * Screen.height / Screen.height;
       // Half the visible width in world units (orthographic size times aspect); spawns at camera
       // x + width + 1 appear just off the right edge.
       width = Camera.main.orthographicSize * Screen.width / Screen.height;
       height -= 1;
        LevelController();
    }

    public void LevelController()
    {
        LoadPos = 0;
        currentLevel = PlayerPrefs.GetInt("CurrentLevel");
        bossName = currentLevel - 1;
        // The boss comes past x = 40 + 2 per level, so level 3 gives 46. bossName picks Boss[level
        // - 1], so Boss needs an entry for each level played.
        BossDistance =40+(currentLevel* 2);
        GameObject.Find("UI/UpperSide/Level").GetComponent<UnityEngine.UI.Text>().text = "LEVEL " + currentLevel;              
    }
    void Update()
    {
        
        // One enemy spawns per frame while the camera is past LoadPos, and each spawn moves
        // LoadPos on by 1.5. From LoadPos 0 with the camera at 3.2, three enemies spawn and
        // LoadPos ends at 4.5. Because of the else-if, the boss check only runs on frames without
        // a spawn.
        if (GameObject.Find("Main Camera").transform.position.x > LoadPos && !boss)
        {
            CreateNewEnemy();
        }
        else if(GameObject.Find("Main Camera").transform.position.x>BossDistance && !boss)
        {
            boss = true;           
            StartCoroutine("WaitForBoss");
        }
        // When paused, dead or finished, Escape leaves to scene 0; otherwise it pauses. The
        // conditions exclude each other, so one press does one thing. timeScale is set back to 1
        // because pausing set it to 0.
        if (Input.GetKeyDown(KeyCode.Escape) & (IsPause ||playerObj.over || playerObj.levelComplete))
        {
            Time.timeScale = 1;
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }
        if (Input.GetKeyDown(KeyCode.Escape) & !IsPause && !playerObj.over && !playerObj.levelComplete)
        {
            PauseButton();
        }
    }
    public void CreateNewEnemy()
    {
        // Random.Range with ints excludes the top value: levels up to 5 pick types 0-2, levels
        // 6-10 add type 3, and levels above 10 add type 4.
        if (currentLevel <=5)
        {
            randNo = Random.Range(0, 3);
        }
        else if (currentLevel > 5 && currentLevel <= 10)
        {
            randNo = Random.Range(0, 4);
        }
        else if (currentLevel > 10)
        {
            randNo = Random.Range(0, 5);
        }
        // Type 2 always enters at y = 0; the others get a random height inside the screen, one
        // unit in from the edges.
        if(randNo==2)
        {
            enmPos = new Vector2(GameObject.Find("Main Camera").transform.position.x + (width+1), 0);
        }
        else
        {
            enmPos = new Vector2(GameObject.Find("Main Camera").transform.position.x + (width + 1), Random.Range(-(height - 1), height));
        }

        coolDown -= Time.deltaTime;
        // Type 4 comes as a group from Enemy52 instead of a single spawn here.
        if (randNo == 4)
        {
            if (coolDown > 0)
            {
                StartCoroutine("Enemy52");
            }
        }
        else
        {
            spawnedEnemy = EZ_Pooling.EZ_PoolManager.Spawn(enemy[randNo], enmPos, Quaternion.identity);            
        }
        spawnedEnemy.gameObject.SetActive(true);
        // Types 0-2 get health 1, 2 or 3 and a random sprite, so the sprite arrays need at least
        // 7, 3 and 2 entries. Types 3 and 4 keep whatever health they already have.
        if (randNo == 0)
        {
            spawnedEnemy.GetComponent<Enemy1>().EnemyHealth = 1;
            spawnedEnemy.GetComponent<SpriteRenderer>().sprite = alian1[Random.Range(0, 7)];
        }
        else if (randNo == 1)
        {
            spawnedEnemy.GetComponent<Enemy1>().EnemyHealth = 2;
            spawnedEnemy.GetComponent<SpriteRenderer>().sprite = alian2[Random.Range(0, 3)];
        }
        else if (randNo == 2)
        {
            spawnedEnemy.GetComponent<Enemy1>().EnemyHealth = 3;
            spawnedEnemy.GetComponent<SpriteRenderer>().sprite = alian3[Random.Range(0, 2)];
        }
        LoadPos = LoadPos + 1.5f;

    }
    /// <summary>
    /// Drops four type-4 enemies one second apart along the top edge, each with health 3.
    /// </summary>
    IEnumerator Enemy52()
    {
        coolDown = 30;
        enmPos=new Vector2(GameObject.Find("Main Camera").transform.position.x + (width + 1), height);
        for(int i=0;i<4;i++)
        {
            enmPos = new Vector2(GameObject.Find("Main Camera").transform.position.x + (width + 1), height);
            spawnedEnemy = EZ_Pooling.EZ_PoolManager.Spawn(enemy[4], new Vector3(enmPos.x + 0.2f, height, 0), Quaternion.identity);
            spawnedEnemy.GetComponent<Enemy1>().EnemyHealth = 3;
            yield return new WaitForSeconds(1.0f);
        }            
    }
    /// <summary>
    /// After a 1 s wait it starts the boss banner and warning sound. Over ten 0.2 s steps it lowers
    /// player and background scroll speed by 0.05 each, 0.5 in total. Then it spawns the boss just
    /// off screen at y = 0 and stops the player's scroll.
    /// </summary>
    IEnumerator WaitForBoss()
    {        
        yield return new WaitForSeconds(1f);        
        GameObject.Find("UI/UpperSide/BossTime").GetComponent<Animator>().enabled = true;
        StartCoroutine("BossSound");
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.2f);
            if (GameObject.Find("Player1"))
            {
                player.GetComponent<ScrollingScript>().speed = new Vector2(player.GetComponent<ScrollingScript>().speed.x - 0.05f, 0);
            }
            bg.GetComponent<ScrollingScript>().speed = new Vector2(bg.GetComponent<ScrollingScript>().speed.x - 0.05f, 0);
        }

        Transform bossEnemy = EZ_Pooling.EZ_PoolManager.Spawn(Boss[bossName], new Vector3(GameObject.Find("Main Camera").transform.position.x + (width + 1), 0, 0), Quaternion.Euler(0, 0, 0));
        bossEnemy.GetComponent<Rigidbody2D>().isKinematic = true;
        if (GameObject.Find("Player1"))
        {
            player.GetComponent<ScrollingScript>().speed = new Vector2(0, 0);
        }
    }
    IEnumerator BossSound()
    {
        for (int i = 0; i < 5; i++)
        {
            GameObject.Find("BossComingSound").GetComponent<ClickSound>().Audioplay();            
            yield return new WaitForSeconds(1.0f);
        }
    }
    public void PauseButton()
    {
        IsPause = true;
        // At timeScale 0, deltaTime-driven movement and WaitForSeconds in the coroutines stay
        // frozen until it is restored.
        Time.timeScale = 0;
        GameUI.SetActive(false);
        PauseMenu.SetActive(true);
    }

}
