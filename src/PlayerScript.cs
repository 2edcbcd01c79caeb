/*
 * Drives the player craft: Start reads the chosen craft index from PlayerPrefs and uses it to pick
 * the player, bullet and rocket sprites, the particle offsets and the timing bonuses, then starts
 * an endless bullet coroutine. Each frame, Update keeps the craft inside the camera view and
 * refreshes the health, coin and score UI. It also counts down to the next rocket volley, and once
 * health reaches zero it shows the game-over panel and despawns the craft. Trigger contacts apply
 * damage, coins and pickups. Power pickups change NoOfRocket, set Shield or spawn escort craft,
 * then start a countdown coroutine that shows the power slider and undoes the effect when it ends.
 * SpecialEffectsHelper reads spBool to hold back new power drops while one is running.
 */
using System.Collections;
using System.Collections.Generic;
using EZ_Pooling;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour
{

    /// <summary>
    /// These are pooled prefabs: startFiring spawns Bullet, PlayerFire spawns Rocket, and the
    /// ExtraPlayer pickup spawns SmallPlayer as its two escort craft.
    /// </summary>
    public Transform Bullet;
    public Transform Rocket;
    public Transform SmallPlayer;
    /// <summary>
    /// Activated only once, when health first reaches zero, and it must carry a GameOverScript to
    /// receive the score.
    /// </summary>
    public GameObject gameOver;
    public Vector2 speed = new Vector2(2, 2);

    //-----------------------------------

    public GameObject Guard;
    /// <summary>
    /// Must hold a Slider; it is shown only while a power countdown runs.
    /// </summary>
    public GameObject PowerSlider;
    /// <summary>
    /// These arrays are indexed by playerNo, so each needs an entry for every selectable craft.
    /// </summary>
    public Sprite[] playerSprite;
    public Sprite[] BulletSprite;
    public Sprite[] RocketSprite;
    /// <summary>
    /// Indexed by spValue rather than by craft.
    /// </summary>
    public Sprite[] SpecialPower;
    /// <summary>
    /// This is the icon index SetSliderValue shows: 0 for Two, 1 for Three, 2 for Five and 3 for
    /// ExtraPlayer. The Shield pickup leaves the previous value in place.
    /// </summary>
    int spValue;


    //-----------------------------------
    Vector2 movement;
    private Vector2 curScreenPoint;
    Vector3 spawnPosition;
    /// <summary>
    /// Sets the rocket pattern PlayerFire uses. Pickups raise it to 2, 3 or 5, and WaitForTwo puts
    /// it back to 1.
    /// </summary>
    [HideInInspector]
    public int NoOfRocket = 1;
    /// <summary>
    /// Full health is 1, and the value is drawn directly as the health bar's fillAmount; Update
    /// ends the game at or below 0.
    /// </summary>
    public float playerHealth = 1.0f;
    /// <summary>
    /// While this is set, the UI stops updating and Update pushes the craft to the right.
    /// </summary>
    [HideInInspector]
    public bool levelComplete;
    /// <summary>
    /// coins starts from the saved TotalCoins. crash counts hits from BossShots, Vijli, Enemy and
    /// Boss.
    /// </summary>
    [HideInInspector]
    public int coins, crash;
    /// <summary>
    /// True while a power countdown runs. SpecialEffectsHelper skips power drops while Player1 has
    /// it set.
    /// </summary>
    public bool spBool;
    [HideInInspector]
    public int score;
    /// <summary>
    /// over keeps the game-over block to a single run. Shield turns most collisions into coins
    /// until WaitForShield clears it.
    /// </summary>
    [HideInInspector]
    public bool over, Shield;
    /// <summary>
    /// Seconds between bullets in startFiring, set in the Inspector.
    /// </summary>
    public float spawnWait;
    //-----------------------------------

    bool dontCollide;
    Transform spawnedBullet, spawnedRocket;
    /// <summary>
    /// Number of bullets per burst in startFiring.
    /// </summary>
    int hazardCount;
    /// <summary>
    /// Craft index read from the "Player" key, and 0 when the key is missing. It scales the rocket
    /// interval, the damage taken and the power duration.
    /// </summary>
    int playerNo;
    /// <summary>
    /// Seconds left until the next rocket volley, so the first volley comes one second after start.
    /// </summary>
    float fireTime = 1.0f;
    /// <summary>
    /// Length of each power in seconds. Start adds playerNo / 2 using integer division, so craft 5
    /// gets 5 + 2 = 7.
    /// </summary>
    int SpecialPowerTimer = 5;
    float height, width;
    /// <summary>
    /// Target points for the two child objects, filled by particlePosition.
    /// </summary>
    Vector3 pos1, pos2;


    //-----------------------------------

    void Start()
    {
        // Half the view width in world units. The float multiply comes first, so the integer
        // screen sizes are not truncated: size 5 on 1920x1080 gives 5 * 1920 / 1080 ≈ 8.89.
        width = Camera.main.orthographicSize * Screen.width / Screen.height;
        playerNo = PlayerPrefs.GetInt("Player");

        //player particle position
        particlePosition(playerNo);

        //-----------------------

        GetComponent<SpriteRenderer>().sprite = playerSprite[playerNo];
        hazardCount = 10;
        StartCoroutine("startFiring");
        // Places the craft two units left of -width, which with the camera at x 0 is beyond the
        // left edge of the view.
        transform.position = new Vector3(-width - 2, 0, 0);
        // Health is reset to full whatever the Inspector holds.
        playerHealth = 1f;
        coins = PlayerPrefs.GetInt("TotalCoins");

        SpecialPowerTimer += (playerNo / 2);
    }

    /// <summary>
    /// Waits one second, then fires forever. Each bullet spawns 0.35 ahead of and 0.05 below the
    /// craft at z 1, gets the craft's bullet sprite and plays the shot sound, followed by a wait of
    /// spawnWait seconds. After ten shots it yields to the end of the frame and starts the next
    /// ten, so firing never pauses for long.
    /// </summary>
    IEnumerator startFiring()
    {
        Vector3 ShootPos = new Vector3(transform.position.x, transform.position.y, 1);
        yield return new WaitForSeconds(1.0f);
        while (true)
        {
            for (int i = 0; i < hazardCount; i++)
            {
                ShootPos = new Vector3(transform.position.x + 0.35f, transform.position.y - 0.05f, 1);
                spawnedBullet = EZ_PoolManager.Spawn(Bullet, ShootPos, Quaternion.identity);

                spawnedBullet.GetComponent<SpriteRenderer>().sprite = BulletSprite[playerNo];
                GameObject.Find("PlayerBulletSound").GetComponent<ClickSound>().Audioplay();
                yield return new WaitForSeconds(spawnWait);
            }
            yield return new WaitForEndOfFrame();
        }
    }

    void Update()
    {

        // This is the z distance from the camera to the craft, so ViewportToWorldPoint maps the
        // viewport corners onto the craft's own plane.
        float depth = (transform.position - Camera.main.transform.position).z;
        // Viewport 0 and 1 are the screen edges. The margins keep the craft 1 unit inside the left
        // and right edges, 2 above the bottom and 0.5 below the top.
        float leftBoundary = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, depth)).x + 1f;

        float rightBoundry = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, depth)).x - 1f;
        float bottomBoundry = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, depth)).y + 2f;

        float topBoundry = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, depth)).y - 0.5f;

        // Clamping runs every frame, so any position outside the margins is pulled back on the
        // next Update.
        transform.position = new Vector3(
            Mathf.Clamp(transform.position.x, leftBoundary, rightBoundry),
            Mathf.Clamp(transform.position.y, bottomBoundry, topBoundry),
            transform.position.z);


        //UI Update
        if (!(GameObject.Find("Script").GetComponent<GameController>().IsPause) & !levelComplete)
        {
            // The UI objects are looked up by hierarchy path on every frame in which the game is
            // neither paused nor complete.
            GameObject.Find("UI/UpperSide/player/PlayerHealth").GetComponent<Image>().fillAmount = playerHealth;
            GameObject.Find("UI/UpperSide/CoinScore").GetComponent<Text>().text = "" + coins;
            GameObject.Find("UI/UpperSide/Score").GetComponent<Text>().text = "" + score;
        }

        // Setting over inside this block makes later frames skip it. The score is handed to
        // HighScore before the craft is despawned back to the pool.
        if (playerHealth <= 0 & !over)
        {
            gameOver.SetActive(true);
            over = true;
            gameOver.GetComponent<GameOverScript>().HighScore(score);
            SpecialEffectsHelper.Instance.BigBlast(transform.position);

            EZ_PoolManager.Despawn(transform);
            GameObject.Find("LowHealthSound").GetComponent<ClickSound>().Audioplay();
        }


        // On expiry this fires a volley and restarts the timer at 5 - 0.2 * playerNo seconds, so
        // craft 0 fires every 5 seconds and craft 10 every 3.
        fireTime -= Time.deltaTime;
        if (fireTime < 0)
        {
            PlayerFire();
            fireTime = 5 - playerNo * 0.2f;
        }

        if (levelComplete)
        {
            // The clamp at the top of the next Update pulls the craft back to the right margin, so
            // each frame it ends 0.4 past that margin rather than leaving the view.
            transform.position = new Vector3(transform.position.x + 0.4f, transform.position.y, transform.position.z);
        }
    }

    void FixedUpdate()
    {

    }

    /// <summary>
    /// The rocket tiers are cumulative, and every rocket gets the craft's rocket sprite. NoOfRocket
    /// 2 fires a pair at ±0.4, 3 adds a centre rocket, and 5 also adds a pair at ±0.8, for five in
    /// all. Only the value 1 uses the single centre rocket at z 1; the other tiers spawn at z 0.
    /// </summary>
    public void PlayerFire()
    {
        if (gameObject)
        {
            if (NoOfRocket >= 2)
            {
                Vector3 ShootPos = new Vector3(transform.position.x, transform.position.y - 0.4f, 0);
                spawnedRocket = EZ_PoolManager.Spawn(Rocket, ShootPos, Quaternion.identity);
                spawnedRocket.GetComponent<SpriteRenderer>().sprite = RocketSprite[playerNo];
                ShootPos = new Vector3(transform.position.x, transform.position.y + 0.4f, 0);
                spawnedRocket = EZ_PoolManager.Spawn(Rocket, ShootPos, Quaternion.identity);
                spawnedRocket.GetComponent<SpriteRenderer>().sprite = RocketSprite[playerNo];
            }
            if (NoOfRocket >= 3)
            {
                Vector3 ShootPos = new Vector3(transform.position.x, transform.position.y, 0);
                spawnedRocket = EZ_PoolManager.Spawn(Rocket, ShootPos, Quaternion.identity);
                spawnedRocket.GetComponent<SpriteRenderer>().sprite = RocketSprite[playerNo];
            }
            if (NoOfRocket >= 5)
            {
                Vector3 ShootPos = new Vector3(transform.position.x, transform.position.y - 0.8f, 0);
                spawnedRocket = EZ_PoolManager.Spawn(Rocket, ShootPos, Quaternion.identity);
                spawnedRocket.GetComponent<SpriteRenderer>().sprite = RocketSprite[playerNo];
                ShootPos = new Vector3(transform.position.x, transform.position.y + 0.8f, 0);
                spawnedRocket = EZ_PoolManager.Spawn(Rocket, ShootPos, Quaternion.identity);
                spawnedRocket.GetComponent<SpriteRenderer>().sprite = RocketSprite[playerNo];
            }
            if (NoOfRocket == 1)
            {
                Vector3 ShootPos = new Vector3(transform.position.x, transform.position.y, 1);
                spawnedRocket = EZ_PoolManager.Spawn(Rocket, ShootPos, Quaternion.identity);
                spawnedRocket.GetComponent<SpriteRenderer>().sprite = RocketSprite[playerNo];

            }
            GameObject.Find("PlayerRocketSound").GetComponent<ClickSound>().Audioplay();
        }
    }

    // Set the Special Power Slider
    void SetSliderValue()
    {
        // This is the shared start of every power countdown. It marks a power as running, sizes
        // and fills the slider to SpecialPowerTimer and shows the icon chosen by spValue, so
        // spValue must be set before this runs.
        spBool = true;
        PowerSlider.GetComponent<Slider>().maxValue = SpecialPowerTimer;
        PowerSlider.GetComponent<Slider>().value = SpecialPowerTimer;
        PowerSlider.SetActive(true);
        GameObject.Find("UI/UpperSide/SpecialPower/SPImage").GetComponent<Image>().sprite = SpecialPower[spValue];
    }
    //Crossfire
    IEnumerator WaitForTwo()
    {
        // The Two, Three and Five pickups all use this countdown. After SpecialPowerTimer
        // one-second ticks (seven ticks showing 7 down to 1 for craft 5), the pattern drops back
        // to one rocket and the slider hides.
        SetSliderValue();

        int count = SpecialPowerTimer;
        while (count > 0)
        {
            PowerSlider.GetComponent<Slider>().value = count;
            yield return new WaitForSeconds(1.0f);
            count--;
        }
        NoOfRocket = 1;
        PowerSlider.SetActive(false);
        spBool = false;
    }

    //ShieldGuard
    IEnumerator WaitForShield()
    {
        // Guard stays visible for the whole countdown. The pickup handler sets Shield, and this
        // coroutine clears it at the end.
        Guard.SetActive(true);
        SetSliderValue();

        int count = SpecialPowerTimer;
        while (count > 0)
        {
            PowerSlider.GetComponent<Slider>().value = count;
            yield return new WaitForSeconds(1.0f);
            count--;
        }
        PowerSlider.SetActive(false);
        Guard.SetActive(false);
        Shield = false;
        spBool = false;
    }

    //ThreeAirCrafts
    IEnumerator WaitForExtraPlayer()
    {
        // The escorts spawn ten units left of the camera's x, at heights 2 and -2. Their
        // MoveScript is enabled only after 1.3 seconds, and the slider and countdown start after
        // that delay.
        float x = GameObject.Find("Main Camera").transform.position.x;
        Transform t1 = EZ_PoolManager.Spawn(SmallPlayer, new Vector3(x - 10, 2, 0), Quaternion.identity);
        Transform t2 = EZ_PoolManager.Spawn(SmallPlayer, new Vector3(x - 10, -2, 0), Quaternion.identity);
        yield return new WaitForSeconds(1.3f);
        t1.GetComponent<MoveScript>().enabled = true;
        t2.GetComponent<MoveScript>().enabled = true;
        // spValue is already 3 here, because the pickup handler sets it right after StartCoroutine
        // returns at the first yield, long before the 1.3-second wait ends.
        SetSliderValue();

        int count = SpecialPowerTimer;
        while (count > 0)
        {
            PowerSlider.GetComponent<Slider>().value = count;
            yield return new WaitForSeconds(1.0f);
            count--;
        }
        // When time runs out, the upper escort gets direction (-1,-1) and the lower one (-1,1),
        // both with speed (-10,-5). Both are returned to the pool one second later.
        t1.GetComponent<MoveScript>().speed = new Vector2(-10, -5);
        t1.GetComponent<MoveScript>().direction = new Vector2(-1, -1);
        t2.GetComponent<MoveScript>().speed = new Vector2(-10, -5);
        t2.GetComponent<MoveScript>().direction = new Vector2(-1, 1);
        yield return new WaitForSeconds(1.0f);
        EZ_PoolManager.Despawn(t1);
        EZ_PoolManager.Despawn(t2);
        PowerSlider.SetActive(false);
        spBool = false;

    }

    /// <summary>
    /// Checks run in order. The BossShots, Vijli and active-shield branches return; every other
    /// collider falls through all the later checks. Pickups act only when this object's own tag is
    /// Player.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "EnemyShot")
        {
            SpecialEffectsHelper.Instance.SmallBlast(transform.position);
            // Damage drops as the craft index rises: craft 0 takes 0.01 per shot, craft 19 about
            // 0.0043.
            playerHealth -= 0.010000001f - playerNo * 0.0003f;
            EZ_PoolManager.Despawn(other.transform);
        }


        if (other.gameObject.tag == "CartoonStar")
        {
            // Stars add 10 coins and save the new total to TotalCoins at once. The other coin
            // gains in this method change only the field.
            coins += 10;
            EZ_PoolManager.Despawn(other.transform);
            GameObject.Find("StarSound").GetComponent<ClickSound>().Audioplay();
            PlayerPrefs.SetInt("TotalCoins", coins);
        }

        if (other.gameObject.tag == "Destroyer")
        {
            if (gameObject.tag == "Player")
            {
                // Every object tagged Enemy is despawned, each with a small blast at this same
                // point 2.5 units ahead of the craft.
                Vector3 pos = new Vector3(transform.position.x + 2.5f, transform.position.y, transform.position.z);
                SpecialEffectsHelper.Instance.SmallBlast(pos);
                EZ_PoolManager.Despawn(other.transform);
                GameObject[] TotalEnemy = GameObject.FindGameObjectsWithTag("Enemy");
                foreach (GameObject enemy in TotalEnemy)
                {
                    SpecialEffectsHelper.Instance.SmallBlast(pos);
                    EZ_PoolManager.Despawn(enemy.transform);
                }

                GameObject.Find("PowerSound").GetComponent<ClickSound>().Audioplay();

            }

        }
        if (other.gameObject.tag == "Two")
        {
            if (gameObject.tag == "Player")
            {
                // Two, Three and Five differ only in NoOfRocket and spValue, and all three share
                // the WaitForTwo countdown.
                NoOfRocket = 2;
                Vector3 pos = new Vector3(transform.position.x + 2.5f, transform.position.y, transform.position.z);
                SpecialEffectsHelper.Instance.SmallBlast(pos);
                EZ_PoolManager.Despawn(other.transform);
                spValue = 0;
                StartCoroutine("WaitForTwo");
                GameObject.Find("PowerSound").GetComponent<ClickSound>().Audioplay();

            }

        }

        if (other.gameObject.tag == "Three")
        {
            if (gameObject.tag == "Player")
            {
                NoOfRocket = 3;
                Vector3 pos = new Vector3(transform.position.x + 2.5f, transform.position.y, transform.position.z);
                SpecialEffectsHelper.Instance.SmallBlast(pos);
                EZ_PoolManager.Despawn(other.transform);
                spValue = 1;
                StartCoroutine("WaitForTwo");
                GameObject.Find("PowerSound").GetComponent<ClickSound>().Audioplay();

            }

        }

        if (other.gameObject.tag == "Five")
        {
            if (gameObject.tag == "Player")
            {
                NoOfRocket = 5;
                Vector3 pos = new Vector3(transform.position.x + 2.5f, transform.position.y, transform.position.z);
                SpecialEffectsHelper.Instance.SmallBlast(pos);
                EZ_PoolManager.Despawn(other.transform);
                spValue = 2;
                StartCoroutine("WaitForTwo");
                GameObject.Find("PowerSound").GetComponent<ClickSound>().Audioplay();

            }

        }

        if (other.gameObject.tag == "ExtraPlayer")
        {
            if (gameObject.tag == "Player")
            {
                Vector3 pos = new Vector3(transform.position.x + 2.5f, transform.position.y, transform.position.z);
                SpecialEffectsHelper.Instance.SmallBlast(pos);
                StartCoroutine("WaitForExtraPlayer");
                EZ_PoolManager.Despawn(other.transform);
                GameObject.Find("PowerSound").GetComponent<ClickSound>().Audioplay();
                spValue = 3;

            }

        }

        if (other.gameObject.tag == "ExtraCash")
        {
            if (gameObject.tag == "Player")
            {
                Vector3 pos = new Vector3(transform.position.x + 2.5f, transform.position.y, transform.position.z);
                SpecialEffectsHelper.Instance.SmallBlast(pos);
                EZ_PoolManager.Despawn(other.transform);
                coins += 100;
                GameObject.Find("PowerSound").GetComponent<ClickSound>().Audioplay();


            }

        }

        if (other.gameObject.tag == "Shield")
        {
            if (gameObject.tag == "Player")
            {
                Vector3 pos = new Vector3(transform.position.x + 2.5f, transform.position.y, transform.position.z);
                SpecialEffectsHelper.Instance.SmallBlast(pos);
                EZ_PoolManager.Despawn(other.transform);
                // Shield is set before the coroutine starts. While it stays true, the shield
                // branch further down absorbs the colliders that reach it.
                Shield = true;
                StartCoroutine("WaitForShield");
                GameObject.Find("PowerSound").GetComponent<ClickSound>().Audioplay();


            }

        }
        if (other.gameObject.tag == "Health")
        {
            if (gameObject.tag == "Player")
            {
                Vector3 pos = new Vector3(transform.position.x + 2.5f, transform.position.y, transform.position.z);
                SpecialEffectsHelper.Instance.SmallBlast(pos);
                EZ_PoolManager.Despawn(other.transform);
                // Restores full health rather than adding to it.
                playerHealth = 1;
                GameObject.Find("PowerSound").GetComponent<ClickSound>().Audioplay();

            }
        }

        if (other.gameObject.tag == "BossShots")
        {

            // Boss shots hit harder and vary less by craft: craft 10 loses 0.04 - 0.001 = 0.039.
            // The craft is knocked 0.1 to the left, and the return skips the shield check, so an
            // active shield does not stop this damage.
            playerHealth -= 0.040000003f - playerNo * 0.0001f;
            gameObject.transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, transform.position.z);
            EZ_PoolManager.Despawn(other.transform);
            SpecialEffectsHelper.Instance.SmallBlast(transform.position);
            crash += 1;
            return;
        }

        if (other.gameObject.tag == "Vijli")
        {
            // Costs a quarter of full health for every craft and knocks the craft 0.3 to the left.
            // It also returns before the shield check.
            playerHealth -= 0.25f;
            gameObject.transform.position = new Vector3(transform.position.x - 0.3f, transform.position.y, transform.position.z);
            SpecialEffectsHelper.Instance.SmallBlast(transform.position);
            crash++;
            return;


        }

        // With a shield up, anything reaching this point earns one coin and is despawned, so Enemy
        // and Boss contact does no damage. EnemyShot damage has already been applied above.
        if (Shield)
        {
            coins += 1;
            Vector3 pos = new Vector3(transform.position.x + 2.5f, transform.position.y, transform.position.z);
            SpecialEffectsHelper.Instance.SmallBlast(pos);
            EZ_PoolManager.Despawn(other.transform);
            return;
        }
        if (other.gameObject.tag == "Enemy")
        {
            Vector3 pos = new Vector3(transform.position.x + 1f, transform.position.y, transform.position.z);
            SpecialEffectsHelper.Instance.MidBlast(pos);
            // Damage scales with the enemy's EnemyHealth: an enemy at 3 costs 0.3 of full health.
            // The collider must carry an Enemy1 component.
            playerHealth -= other.gameObject.GetComponent<Enemy1>().EnemyHealth * 0.1f;
            EZ_PoolManager.Despawn(other.transform);

            crash += 1;

        }
        if (other.gameObject.tag == "Boss")
        {

            SpecialEffectsHelper.Instance.BigBlast(transform.position);
            // Boss contact is fatal: health 0 triggers the game-over block on the next Update.
            playerHealth = 0;
            crash += 1;

        }

    }
    /// <summary>
    /// Moves the first two child objects to points chosen per craft, so the object needs at least
    /// two children. The x values are offsets from the craft's current x, while y and z are
    /// absolute. The switch is on no + 1, so craft 0 uses case 1. Any number outside 0 to 19 leaves
    /// pos1 and pos2 unchanged, which is zero before the first call.
    /// </summary>
    void particlePosition(int no)
    {
        switch (no + 1)
        {
            case 1:
                pos1 = new Vector3(transform.position.x - 1.42f, -0.25f, 1);
                pos2 = new Vector3(transform.position.x - 1.07f, 0.24f, 1); break;
            case 2:
                pos1 = new Vector3(transform.position.x - 1.46f, -0.237f, 1);
                pos2 = new Vector3(transform.position.x - 1.567f, 0.3f, 1); break;
            case 3:
                pos1 = new Vector3(transform.position.x - 1.54f, -0.184f, 1);
                pos2 = new Vector3(transform.position.x - 1.488f, 0.266f, 1); break;
            case 4:
                pos1 = new Vector3(transform.position.x - 1.486f, -0.244f, 1);
                pos2 = new Vector3(transform.position.x - 1.524f, 0.296f, 1); break;
            case 5:
                pos1 = new Vector3(transform.position.x - 1.468f, -0.229f, 1);
                pos2 = new Vector3(transform.position.x - 1.524f, 0.296f, 1); break;
            case 6:

                pos1 = new Vector3(transform.position.x - 1.507f, -0.172f, 1);
                pos2 = new Vector3(transform.position.x - 1.521f, 0.32f, 1); break;
            case 7:

                pos1 = new Vector3(transform.position.x - 1.546f, -0.22f, 1);
                pos2 = new Vector3(transform.position.x - 1.521f, 0.409f, 1); break;
            case 8:

                pos1 = new Vector3(transform.position.x - 1.364f, -0.22f, 1);
                pos2 = new Vector3(transform.position.x - 1.3f, 0.263f, 1); break;
            case 9:
                pos1 = new Vector3(transform.position.x - 1.614f, -0.202f, 1);
                pos2 = new Vector3(transform.position.x - 1.3f, 0.317f, 1); break;
            case 10:

                pos1 = new Vector3(transform.position.x - 1.567f, -0.113f, 1);
                pos2 = new Vector3(transform.position.x - 1.3f, 0.317f, 1); break;
            case 11:

                pos1 = new Vector3(transform.position.x - 1.459f, -0.162f, 1);
                pos2 = new Vector3(transform.position.x - 1.441f, 0.423f, 1); break;
            case 12:

                pos1 = new Vector3(transform.position.x - 1.394f, -0.24f, 1);
                pos2 = new Vector3(transform.position.x - 1.065f, 0.289f, 1); break;
            case 13:
                pos1 = new Vector3(transform.position.x - 1.394f, -0.24f, 1);
                pos2 = new Vector3(transform.position.x - 1.466f, 0.224f, 1); break;
            case 14:
                pos1 = new Vector3(transform.position.x - 1.514f, -0.175f, 1);
                pos2 = new Vector3(transform.position.x - 1.134f, 0.302f, 1); break;
            case 15:
                pos1 = new Vector3(transform.position.x - 1.279f, -0.272f, 1);
                pos2 = new Vector3(transform.position.x - 1.217f, 0.228f, 1); break;
            case 16:
                pos1 = new Vector3(transform.position.x - 1.21f, -0.217f, 1);
                pos2 = new Vector3(transform.position.x - 1.217f, 0.325f, 1); break;
            case 17:
                pos1 = new Vector3(transform.position.x - 1.344f, -0.180f, 1);
                pos2 = new Vector3(transform.position.x - 1.171f, 0.256f, 1); break;
            case 18:
                pos1 = new Vector3(transform.position.x - 1.127f, -0.171f, 1);
                pos2 = new Vector3(transform.position.x - 1.282f, 0.321f, 1); break;
            case 19:
                pos1 = new Vector3(transform.position.x - 1.436f, -0.171f, 1);
                pos2 = new Vector3(transform.position.x - 1.282f, 0.206f, 1); break;
            case 20:
                pos1 = new Vector3(transform.position.x - 1.533f, -0.222f, 1);
                pos2 = new Vector3(transform.position.x - 1.282f, 0.317f, 1); break;
        }
        transform.GetChild(0).transform.position = pos1;
        transform.GetChild(1).transform.position = pos2;

    }
}
