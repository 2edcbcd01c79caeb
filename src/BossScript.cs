/*
 * Drives a single boss enemy. In Start it reads the level from PlayerPrefs and the boss index from
 * GameController, then sets its roaming box and its damage per hit. A coroutine turns on movement,
 * shooting and the collider one second later. Each frame, Update checks the health thresholds for
 * the low-health effects and the death sequence, fires a volley when the cooldown runs out, writes
 * health to the UI bar, and moves the boss. shottingPos picks a firing pattern by boss index; for
 * each shot it writes the shared shootPos offset and calls one of three spawn helpers that take
 * projectiles from the EZ_Pooling pool, while OnTriggerEnter2D returns incoming rockets and
 * bullets to the pool and lowers health.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BossScript : MonoBehaviour
{
    /// <summary>
    /// maxX and minX bound the boss's x position; Start places them 6 to 10 units to the right of
    /// BossDistance.
    /// </summary>
    private float maxX;
    private float minX;
    private float maxY;
    private float minY;
    private float height;
    private float width;
    /// <summary>
    /// The Time.time at which BossMovement draws a new random velocity.
    /// </summary>
    private float tChange;
    /// <summary>
    /// randomX and randomY are the current velocity; BossMovement negates them when the boss
    /// reaches an edge of its box.
    /// </summary>
    private float randomX;
    private float randomY;
    private float timer;
    private float val;
    /// <summary>
    /// A copy of shootingRate taken in Start; it is the delay between volleys.
    /// </summary>
    private float startShootingRate;
    public float shootingRate = 0.25f;
    private float moveSpeed = 1f;
    /// <summary>
    /// Falls by deltaTime each frame; a volley fires when it drops below 0 and shooting is enabled.
    /// </summary>
    private float shootCooldown;
    /// <summary>
    /// Projectile prefabs spawned through the pool; most patterns use index 0.
    /// </summary>
    public Transform[] Bullet;
    /// <summary>
    /// Sprites swapped onto each spawned shot; the firing pattern decides the index.
    /// </summary>
    public Sprite[] BulletSprite;
    private bool canMove;
    /// <summary>
    /// Although public, it is overwritten to 1 in Start; hits lower it, and a value at or below 0
    /// ends the fight.
    /// </summary>
    public float BossHealth;
    private bool BossBlast;
    public int bossNo;
    /// <summary>
    /// Set once on death; it ends the blast loop and stops the death handling from running again.
    /// </summary>
    public bool bossGone;
    private bool once;
    /// <summary>
    /// Enables firing; only StartMove sets it to true.
    /// </summary>
    private bool waitForShoot;
    private int currentLevel;
    private int BossDistance;
    private int randNo;
    /// <summary>
    /// Volley counter that patterns 2 and 13 use to space out or alternate extra shots.
    /// </summary>
    private int count;
    private Vector3 direction;
    /// <summary>
    /// Offset from the boss position for the next spawned shot; it must be written before each call
    /// to Fire, FireRandom or FireSpeed.
    /// </summary>
    private Vector2 shootPos;
    private PlayerScript player;
    /// <summary>
    /// rocketShot and bulletShot are the damage per hit on the 0 to 1 health scale; Start computes
    /// them.
    /// </summary>
    private float rocketShot;
    private float bulletShot;

/*___________________________________________________________________________________________________*/
    void Start()
    {
        // Plays the entry animation, then derives the level-scaled limits and damage; movement,
        // firing and the collider stay off until StartMove runs.
        GetComponent<Animator>().Play("BossComing");
        startShootingRate = shootingRate;
        // The Screen.height factors cancel, so height equals the camera's orthographicSize;
        // BossMovement uses it as the bound for the random vertical speed.
        height = Camera.main.orthographicSize * Screen.height / Screen.height;
        // bossNo selects the firing pattern in shottingPos; a value outside 0 to 19 matches no
        // case and fires nothing.
        bossNo = GameObject.Find("Script").GetComponent<GameController>().bossName;
        if (GameObject.Find("Player1"))
        {
            player = GameObject.Find("Player1").GetComponent<PlayerScript>();
        }
        // GetInt returns 0 when the key is absent, which gives the level-0 values below.
        currentLevel = PlayerPrefs.GetInt("CurrentLevel");
        // currentLevel/2 is integer division, so levels 4 and 5 both give 12. This value only sets
        // the damage per hit below, because BossHealth itself is reset to 1 afterwards.
        BossHealth = 10 + currentLevel/2;
        // The roaming box moves further right as the level rises: level 4 gives BossDistance 48,
        // so x stays between 54 and 58 and y between -2 and 2.
        BossDistance = 40 + (currentLevel * 2);
        maxX = BossDistance + 10;
        minX = BossDistance + 6;
        maxY = 2;
        minY = -2;
        // A cooldown of about one frame has gone negative by the time StartMove enables shooting,
        // so the first volley fires at once.
        shootCooldown = Time.deltaTime;
        StartCoroutine("StartMove");
        // Damage is a share of a health bar of 1. With scaled health 12, a rocket removes 0.25/12
        // ≈ 0.0208 (48 hits to empty) and a bullet removes 0.1/12 ≈ 0.0083 (120 hits). Both must
        // be computed before the next line overwrites BossHealth.
        rocketShot = (0.25f / BossHealth);
        bulletShot = (0.1f / BossHealth);
        // From here on BossHealth runs from 0 to 1, the same range as the Image fillAmount it is
        // written to in Update.
        BossHealth = 1;
    }

/*___________________________________________________________________________________________________*/

    IEnumerator StartMove()
    {
        // This one second covers the entry phase; movement, firing and hit detection only begin
        // after it, so the boss cannot be damaged while it arrives.
        yield return new WaitForSeconds(1);
        canMove = true;
        waitForShoot = true;
        GetComponent<PolygonCollider2D>().enabled = true;
    }

   /*___________________________________________________________________________________________________*/
    IEnumerator BossBlasting()
    {
        // Runs from the low-health point until death, placing a MidBlast at a random point within
        // 0.5 units of the boss every half second; setting bossGone ends the loop.
        while (!bossGone)
        {
            Vector3 blastPos = new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f), 0f);
            SpecialEffectsHelper.Instance.MidBlast(blastPos);
            yield return new WaitForSeconds(0.5f);
        }

    }
/*___________________________________________________________________________________________________*/
    void Update()
    {
        
        // This branch runs only once, because bossGone is set straight away; later frames, the
        // low-health branch below and the health bar update all skip. The boss goes back to the
        // EZ_Pooling pool instead of being destroyed, and the level-complete screen and destroy
        // sound are reached by finding scene objects by name.
        if (BossHealth <= 0 & !bossGone)
        {
            SpecialEffectsHelper.Instance.BigBlast(transform.position);
            bossGone = true;
            EZ_Pooling.EZ_PoolManager.Despawn(gameObject.transform);
            GameObject.Find("LevelComplet").GetComponent<LevelComplete>().LevelCompleteScreen();
            GameObject.Find("BossDestroySound").GetComponent<ClickSound>().Audioplay();
        }
        // Below 5% health the blast coroutine and the low-health sound start; the once flag stops
        // them from restarting every frame.
        if (BossHealth < 0.05f && !bossGone && !once)
        {
            StartCoroutine("BossBlasting");
            once = true;
            GameObject.Find("LowHealthSound").GetComponent<ClickSound>().Audioplay();
        }
        // The cooldown keeps falling during the first second, but nothing fires until StartMove
        // sets waitForShoot.
        shootCooldown -= Time.deltaTime;
        if (shootCooldown < 0f && waitForShoot)
        {
            // startShootingRate holds shootingRate as it was at Start, so later changes to
            // shootingRate do not change the fire rate.
            shootCooldown = startShootingRate;
            // At the default rate of 0.25 this gives about four volleys a second.
            shottingPos();
            GameObject.Find("BossShotSound").GetComponent<ClickSound>().Audioplay();
        }
        if (GameObject.Find("Player1") && !bossGone)
        {
            // player is looked up only in Start; the bar is updated only while the player exists
            // and its over flag is false.
            if (!player.over)
            {
                if (GameObject.Find("UI/UpperSide/boss/BossHealth"))
                {
                    // BossHealth can go straight into fillAmount because Start put health on the 0
                    // to 1 scale.
                    GameObject.Find("UI/UpperSide/boss/BossHealth").GetComponent<Image>().fillAmount = BossHealth;
                }
            }
        }
        // canMove is only set by StartMove, so the boss stays still for its first second.
        if (canMove)
        {
            BossMovement();
        }

    }
 /*___________________________________________________________________________________________________*/
    void BossMovement()
    {
        // Every 0.3 to 1 seconds a new velocity is drawn. Its x lies between -3 and 0, so the
        // random choice never sends the boss right, and its y lies between -height and height.
        if (Time.time >= tChange)
        {
            randomX = Random.Range(-3f, 0f);
            randomY = Random.Range(-height, height);
            tChange = Time.time + Random.Range(0.3f, 1f);
        }
        // Translate works in local space by default; scaling by deltaTime keeps the speed
        // independent of frame rate.
        transform.Translate(new Vector3(randomX, randomY, 0) * moveSpeed * Time.deltaTime);

        // check bounds
        if (transform.position.x >= maxX || transform.position.x <= minX)
        {
            // The flip happens on every frame the boss touches an edge, and the clamp below keeps
            // it inside the box.
            randomX = -randomX;
        }
        if (transform.position.y >= maxY || transform.position.y <= minY)
        {
            randomY = -randomY;
        }

        // clamp position within bounds
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, minX, maxX), Mathf.Clamp(transform.position.y, minY, maxY), 0f);
    }
/*___________________________________________________________________________________________________*/
    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        // Is this a shot?
        if (otherCollider.gameObject.tag == "Rocket")
        {
            // Hits arrive only through the trigger, which StartMove enables after one second. Each
            // rocket or bullet goes back to its pool and removes its precomputed share of the 0 to
            // 1 health; other tags are ignored.
            SpecialEffectsHelper.Instance.SmallBlast(transform.position);
            EZ_Pooling.EZ_PoolManager.Despawn(otherCollider.transform);
            BossHealth -= rocketShot;
        }
        if (otherCollider.gameObject.tag == "Bullet")
        {
            SpecialEffectsHelper.Instance.SmallBlast(transform.position);
            EZ_Pooling.EZ_PoolManager.Despawn(otherCollider.transform);
            BossHealth -= bulletShot;
        }
    }

/*___________________________________________________________________________________________________*/

    IEnumerator BossShoot3()
    {
            // Used by boss 3 to fire two spread shots 0.2 s apart. A new volley starts every 0.25
            // s while one run takes 0.4 s, so two runs can overlap. Each run writes shootPos just
            // before its FireRandom call, and coroutines run one at a time on the main thread, so
            // each shot reads the offset just written.
            yield return new WaitForSeconds(0.2f);
            shootPos = new Vector2(-0.2f, 1.2f);
            Transform bs = FireRandom(Bullet[0]);
            bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
            yield return new WaitForSeconds(0.2f);
            shootPos = new Vector2(-1.09f, -0.51f);
            bs = FireRandom(Bullet[0]);
            bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
    }
/*___________________________________________________________________________________________________*/
 
    Transform Fire(Transform bull)
    {
        // Spawns a shot from the pool at the boss, then moves it to the boss position plus the
        // current shootPos, at z -1, so callers must set shootPos first. Its direction is set only
        // when the prefab carries a MoveScript.
        Transform shotTransform = EZ_Pooling.EZ_PoolManager.Spawn(bull, transform.position, Quaternion.Euler(0, 0, 0));
        shotTransform.position = new Vector3(transform.position.x + shootPos.x, transform.position.y + shootPos.y, -1);

        MoveScript shot = shotTransform.gameObject.GetComponent<MoveScript>();
        if (shot != null)
        {
            shot.direction = new Vector3(1, 0, 0);
        }
        return shotTransform;
    }
/*___________________________________________________________________________________________________*/

    Transform FireRandom(Transform bull)
    {
        // Spawns and places the shot the same way as Fire, but gives the MoveScript direction a
        // random y from Random.Range over 0.5 to -0.5, which spreads the shots.
        Transform shotTransform = EZ_Pooling.EZ_PoolManager.Spawn(bull, transform.position, Quaternion.Euler(0, 0, 0));

        // Assign position
        shotTransform.position = new Vector3(transform.position.x + shootPos.x, transform.position.y + shootPos.y, -1);

        MoveScript shot = shotTransform.gameObject.GetComponent<MoveScript>();
        if (shot != null)
        {
            shot.direction = new Vector3(1, Random.Range(0.5f, -0.5f), 0);
        }
        return shotTransform;
    }
/*___________________________________________________________________________________________________*/

    Transform FireSpeed(Transform bull)
    {
        // Like FireRandom, but with a wider direction y range of 1 to -1. It also sets
        // MoveScript.speed to a random vector with x from -1 to -4 and y from -4 to 4, so each
        // shot in a burst leaves at its own pace.
        Transform shotTransform = EZ_Pooling.EZ_PoolManager.Spawn(bull, transform.position, Quaternion.Euler(0, 0, 0));

        // Assign position
        shotTransform.position = new Vector3(transform.position.x + shootPos.x, transform.position.y + shootPos.y, -1);

        MoveScript shot = shotTransform.gameObject.GetComponent<MoveScript>();
        if (shot != null)
        {
            shot.direction = new Vector3(1, Random.Range(1f, -1f), 0);
            shot.speed = new Vector3(Random.Range(-1f, -4f), Random.Range(4f, -4f), 0);
        }
        return shotTransform;
    }
/*___________________________________________________________________________________________________*/
    void shottingPos()
    {
        // Fires one volley for the boss chosen by bossNo, with each shot set up as shootPos, then
        // a spawn helper, then a sprite swap. Bullet needs at least three entries, since case 15
        // uses index 2. BulletSprite needs at least four, since case 19 uses index 3.
        switch (bossNo)
        {
            case 0:
                shootPos = new Vector2(-1.25f, -0.2f);
                // bs is declared here, and because all switch sections share one scope, the later
                // cases reuse it without declaring it again.
                Transform bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.25f, -0.35f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                break;
            case 1:
                shootPos = new Vector2(-0.34f, 1.08f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(0, 1f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                break;
            case 2:
                shootPos = new Vector2(-1.095f, 0.148f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.217f, -0.118f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                // count starts at 0, so the first volley already includes the burst. After that it
                // repeats every fifth volley, about every 1.25 s at the default rate.
                if (count % 5 == 0)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        // All five burst shots start at the same point; only FireSpeed's random
                        // direction and speed separate them.
                        shootPos = new Vector2(-0.72f, -0.55f);
                        bs = FireSpeed(Bullet[0]);
                        bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                    }
                }
                count++;
                break;
            case 3:
                // Boss 3 fires through a coroutine instead of inline, so its shots leave 0.2 s and
                // 0.4 s after the volley starts.
                StartCoroutine("BossShoot3");
                break;
            case 4:
                shootPos = new Vector2(-1.1f, 0.55f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.3f, 0f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.222f, -0.557f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.815f, -1.115f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                break;
            case 5:
                shootPos = new Vector2(-1f, 0.3f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.3f, -0.4f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.8f, -0.9f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                break;
            case 6:
                shootPos = new Vector2(-0.9f, 1.3f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                shootPos = new Vector2(-1.2f, 1f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(0.33f, 1.118f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                break;
            case 7:
                // The int overload of Random.Range leaves out the maximum, so this is 0 or 1, and
                // all four shots of the volley share that sprite.
                int BossBulletType = Random.Range(0, 2);
                shootPos = new Vector2(-0.7f, 0.7f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[BossBulletType];
                shootPos = new Vector2(-1f, 0.1f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[BossBulletType];
                shootPos = new Vector2(-1, -0.4f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[BossBulletType];
                shootPos = new Vector2(-0.8f, -0.9f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[BossBulletType];
                break;
            case 8:
                shootPos = new Vector2(-1.2f, -0.08f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.8f, -0.36f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.7f, -0.7f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(0.144f, -1.043f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                break;
            case 9:
                shootPos = new Vector2(-0.845f, 0.682f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.287f, 0.39f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.319f, 0.02f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.676f, -0.338f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                break;
            case 10:
                shootPos = new Vector2(-1.64f, -0.026f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.501f, 1.172f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.501f, -1.172f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.1f, 0.6f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                shootPos = new Vector2(-1.1f, -0.6f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                break;
            case 11:
                shootPos = new Vector2(-0.407f, 0.53f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.407f, -0.53f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1f, 0f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                shootPos = new Vector2(-1f, 1.1f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                shootPos = new Vector2(-1f, -1.1f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                break;

            case 12:
                shootPos = new Vector2(-0.167f, 0.167f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.167f, -0.135f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(0, 1.25f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(0, -1.25f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(0, -0.8f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                shootPos = new Vector2(0, 0.8f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                break;

            case 13:
                // count alternates the pattern. Even volleys fire four straight shots (two with
                // sprite 0 and two with sprite 2), and odd volleys fire four spread shots with
                // sprite 1. Both even checks test the same condition, so together they act as one
                // block.
                if (count % 2 == 0)
                {
                    shootPos = new Vector2(-1.083f, 0.095f);
                    bs = Fire(Bullet[0]);
                    bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                    shootPos = new Vector2(-1.083f, -0.125f);
                    bs = Fire(Bullet[0]);
                    bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                }

                if (count % 2 == 0)
                {
                    shootPos = new Vector2(-0.337f, 0.897f);
                    bs = Fire(Bullet[0]);
                    bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[2];
                    shootPos = new Vector2(-0.337f, -0.897f);
                    bs = Fire(Bullet[0]);
                    bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[2];
                }
                else
                {
                    shootPos = new Vector2(-0.356f, 1.016f);
                    bs = FireRandom(Bullet[0]);
                    bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                    shootPos = new Vector2(-0.356f, 0.809f);
                    bs = FireRandom(Bullet[0]);
                    bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                    shootPos = new Vector2(-0.356f, -0.779f);
                    bs = FireRandom(Bullet[0]);
                    bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                    shootPos = new Vector2(-0.356f, -0.986f);
                    bs = FireRandom(Bullet[0]);
                    bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                }
                // Incremented on every volley, so the next volley takes the other branch.
                count++;
                break;
            case 14:
                shootPos = new Vector2(-1.216f, 1.124f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.395f, 0.008f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.24f, -1.12f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.593f, 0.19f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                shootPos = new Vector2(-0.593f, -0.265f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                break;
            case 15:
                shootPos = new Vector2(-1.5f, 0);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                shootPos = new Vector2(-1.26f, 1f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.26f, -1f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1, 0.4f);
                // These two shots use the third prefab, Bullet[2], in place of the usual
                // Bullet[0].
                bs = FireRandom(Bullet[2]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1, -0.4f);
                bs = FireRandom(Bullet[2]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                break;
            case 16:
                shootPos = new Vector2(-0.3f, 0.7f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                shootPos = new Vector2(-0.3f, -0.7f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                shootPos = new Vector2(-1f, 0.45f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1f, -0.45f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.1f, 0f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[2];
                break;
            case 17:
                shootPos = new Vector2(-0.5f, 1f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.5f, 0.8f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.5f, -0.8f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-0.5f, -1f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.5f, 0.18f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                shootPos = new Vector2(-1.5f, -0.18f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                break;
            case 18:
                shootPos = new Vector2(-1.3f, 0.7f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.3f, -0.7f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.7f, 0f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                shootPos = new Vector2(-0.75f, 1.3f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[2];
                shootPos = new Vector2(-0.75f, -1.3f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[2];
                break;
            case 19:
                shootPos = new Vector2(-1.75f, 0f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[0];
                shootPos = new Vector2(-1.25f, 0.7f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                shootPos = new Vector2(-1.25f, -0.7f);
                bs = Fire(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[1];
                shootPos = new Vector2(-1.1f, 1.18f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[2];
                shootPos = new Vector2(-1.1f, -1.18f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[2];
                shootPos = new Vector2(-0.85f, 1.55f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[3];
                shootPos = new Vector2(-0.85f, -1.55f);
                bs = FireRandom(Bullet[0]);
                bs.GetComponent<SpriteRenderer>().sprite = BulletSprite[3];
                break;
        }
    }
}
