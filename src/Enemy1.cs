/*
 * Drives one pooled enemy that stays inert until visible, then moves, shoots on a timer and dies
 * when its health runs out. The GameObject name decides the score awarded, the shot pattern in
 * shottingPos and whether an Enemy3 switches to MoveAround near the camera. Awake saves the
 * starting health and shot interval, and OnBecameVisible restores them, so an instance reused from
 * the EZ_Pooling pool starts fresh. Hits arrive through OnTriggerEnter2D. Each frame Update runs
 * the death check, the shot countdown and the movement switch.
 */
using UnityEngine;

public class Enemy1 : MonoBehaviour
{
    public Transform EnemyShots;
    public float shootingRate;
    public float EnemyHealth = 1;
    private MoveScript moveScript;
    private PlayerScript player;
    /// <summary>
    /// Holds the shot interval taken from shootingRate in Awake; after that, shootingRate itself
    /// serves as the countdown.
    /// </summary>
    float shootCooldown;
    float tempHealth;
    /// <summary>
    /// Guards the death block so the effects, score and sound happen once per life.
    /// </summary>
    bool enemyGone;
    bool waitForShoot;
    bool hasSpawn;
    Transform shotTransform;
    public int score;
    bool move;
    void Awake()
    {
        tempHealth = EnemyHealth;
        shootCooldown = shootingRate;
        moveScript = GetComponent<MoveScript>();        
    }
    void OnBecameVisible()
    {
        shootingRate = shootCooldown;
        enemyGone = false;
        EnemyHealth = tempHealth;
        move = false;
    }

    void Start () {        
        hasSpawn = false;
        GetComponent<Collider2D>().enabled = false;
        moveScript.enabled = false;
	}
	
	void Update () {
        if (!hasSpawn)
        {
            if (GetComponent<Renderer>().IsVisibleFrom(Camera.main))
            {
                Spawn();
            }
        }
        // Health can go below zero, for example 0.5 left minus a rocket's 1 gives -0.5, so the
        // test is <= 0.
        if (EnemyHealth <= 0 & !enemyGone)
        {
            SpecialEffectsHelper.Instance.MidBlast(transform.position);
            SpecialEffectsHelper.Instance.SpecialPowerGenerate(transform.position);
            EZ_Pooling.EZ_PoolManager.Despawn(gameObject.transform);
            enemyGone = true;
            // Score goes by name: Enemy1 10, Enemy2 20, Enemy3 30, Enemy5 - 1 40, Enemy5 - 2 50.
            // Any other name scores nothing but still plays the destroy sound.
            if(this.name=="Enemy1")
            {
                GameObject.Find("Level/Player1").GetComponent<PlayerScript>().score+=10;
            }
            else if(this.name=="Enemy2")
            {
                GameObject.Find("Level/Player1").GetComponent<PlayerScript>().score += 20;
            }
            else if (this.name == "Enemy3")
            {
                GameObject.Find("Level/Player1").GetComponent<PlayerScript>().score += 30;
            }
            else if (this.name == "Enemy5 - 1")
            {
                GameObject.Find("Level/Player1").GetComponent<PlayerScript>().score += 40;
            }
            else if (this.name == "Enemy5 - 2")
            {
                GameObject.Find("Level/Player1").GetComponent<PlayerScript>().score += 50;
            }
            GameObject.Find("EnemyDestroySound").GetComponent<ClickSound>().Audioplay();
        }
        // The countdown runs every frame, and a shot needs both a negative countdown and
        // waitForShoot, which only Spawn sets. With an interval of 2, shots come about every 2
        // seconds.
        shootingRate -= Time.deltaTime;
        if (shootingRate < 0 && waitForShoot)
        {
            shottingPos();
            shootingRate = shootCooldown;
            GameObject.Find("EnemyShotSound").GetComponent<ClickSound>().Audioplay();
        }
        // An Enemy3 hands movement from MoveScript to MoveAround once, on the first frame it is
        // less than 5 units to the right of the camera; move stops a repeat.
        if(this.name=="Enemy3")
        {
            if((transform.position.x-Camera.main.transform.position.x)<5)
            {
                if(!move)
                {
                    move = true;
                    GetComponent<MoveScript>().enabled = false;
                    GetComponent<MoveAround>().enabled = true;
                }
            }
        }       
	}
    /// <summary>
    /// Spawns one pooled shot at BulletPos with the given direction and speed, then parents it
    /// under PoolManager so it no longer follows the enemy.
    /// </summary>
    void Enemy51Fire(Vector3 BulletPos, Vector3 BulletDir, Vector3 spd)
    {
        shotTransform = EZ_Pooling.EZ_PoolManager.Spawn(EnemyShots, transform.position, Quaternion.Euler(0, 0, 0));
        shotTransform.SetParent(gameObject.transform);
        shotTransform.position = BulletPos;
        MoveScript shot = shotTransform.gameObject.GetComponent<MoveScript>();
        if (shot != null)
        {
            shot.direction = BulletDir;
            shot.speed = spd;
        }
        shotTransform.SetParent(GameObject.Find("PoolManager").transform);
    }
    /// <summary>
    /// Same as Enemy51Fire but keeps the shot's own speed.
    /// </summary>
    void Enemy52Fire(Vector3 BulletPos, Vector3 BulletDir)
    {
        shotTransform = EZ_Pooling.EZ_PoolManager.Spawn(EnemyShots, transform.position, Quaternion.Euler(0, 0, 0));
        shotTransform.SetParent(gameObject.transform);
        shotTransform.position = BulletPos;
        MoveScript shot = shotTransform.gameObject.GetComponent<MoveScript>();
        if (shot != null)
        {
            shot.direction = BulletDir;
        }
        shotTransform.SetParent(GameObject.Find("PoolManager").transform);
    }
    void shottingPos()
    {
        // Four shots in a cross, 0.5 units from the centre, heading left, up, right and down, with
        // speed 4 on each axis.
        if (this.name == "Enemy5 - 1")
        {
            Vector3 pos = transform.position;
            Enemy51Fire(new Vector3(pos.x - 0.5f, pos.y, 1), new Vector3(-1, 0, 0), new Vector3(4, 4, 4));
            Enemy51Fire(new Vector3(pos.x, pos.y + 0.5f, 1), new Vector3(0, 1, 0), new Vector3(4, 4, 4));
            Enemy51Fire(new Vector3(pos.x + 0.5f, pos.y, 1), new Vector3(1, 0, 0), new Vector3(4, 4, 4));
            Enemy51Fire(new Vector3(pos.x, pos.y - 0.5f, 1), new Vector3(0, -1, 0), new Vector3(4, 4, 4));            
        }
        if (this.name == "Enemy5 - 2")
        {
            Vector3 pos = transform.position;
            // One shot from an offset below and left of the centre, heading left with a random
            // vertical part between -1 and 1.
            Enemy52Fire(new Vector3(pos.x - 0.885f, pos.y - 0.65f, 1), new Vector3(-1, Random.Range(-1f, 1f)));
        }
        // Enemy2 and Enemy3 fire one leftward shot from their centre at a random slope. A name
        // with no branch here fires nothing, though its timer still runs.
        if (this.name=="Enemy2")
        {
            Vector3 pos = transform.position;
            Enemy52Fire(pos, new Vector3(-1, Random.Range(-1f, 1f),0));
        }
        if (this.name == "Enemy3")
        {
            Vector3 pos = transform.position;
            Enemy52Fire(pos, new Vector3(-1, Random.Range(-1f, 1f), 0));
        }
    }

    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        // A bullet takes 0.5 health and a rocket 1, and the projectile goes back to the pool. An
        // enemy with health 2 falls to four bullets or two rockets.
        if (otherCollider.gameObject.tag == "Bullet")
        {
            EZ_Pooling.EZ_PoolManager.Despawn(otherCollider.transform);
            EnemyHealth = EnemyHealth - 0.5f;            
        }
        if (otherCollider.gameObject.tag == "Rocket")
        {
            EZ_Pooling.EZ_PoolManager.Despawn(otherCollider.transform);
            EnemyHealth = EnemyHealth - 1f;
        }
    }
    void Spawn()
    {          
        // Turns on collision, movement and shooting together; hasSpawn stops Update from calling
        // this again.
        hasSpawn = true;
        GetComponent<Collider2D>().enabled = true;        
        moveScript.enabled = true;
        waitForShoot = true;
    }
}
