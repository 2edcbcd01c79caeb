// The jobs of the Game scene, then the rules they rest on.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each fact loads a level of the Game scene through App.Level, advances simulated time with
/// Engine.Run, Engine.Frame or App.RunUntil, and then checks the scene by object paths, tags,
/// component fields and PlayerPrefs. The first group follows what a player meets in turn: level
/// start, flight, enemies, control, weapons, combat, power-ups, the boss, level end, game over,
/// pause and screen shake. The later facts pin single rules such as the damage of each hit, star
/// counts, best scores, rocket intervals and the points of each enemy kind. PickUp and NoWaves set
/// up pickups and a quiet sky, and VectorExtensions measures vectors in the x–y plane only.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Offsets only along x from the craft's position: Ahead(player, 6) is the point 6 units to its
    /// right at the same height and depth.
    /// </summary>
    static Vector3 Ahead(PlayerScript player, float x) { return player.transform.position + new Vector3(x, 0, 0); }

    [Fact]
    public void LevelStart()
    {
        PlayerScript player = App.Level(2, 3);
        Assert.Equal("LEVEL 2", App.Text("UI/UpperSide/Level"));
        Assert.Equal("Background1", App.Find("Level/0 - Background/bg3").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Background1", App.Find("Other/Main Camera/BG Level").GetComponent<SpriteRenderer>().sprite.name);
        Assert.NotNull(App.Find("Other/Main Camera/BG Level/NanaStar"));
        Assert.Equal("Player3", player.GetComponent<SpriteRenderer>().sprite.name);
        // Checked to three and two decimals; the craft sits about 7.889 units left of the camera's
        // centre, just inside the 8.889 half-width of a view 17.778 units wide (the width the
        // Control fact uses per 1920 pixels).
        Assert.Equal(-1.486f, player.transform.GetChild(0).localPosition.x, 3);
        Assert.Equal(-7.889f, player.transform.position.x - App.Camera.x, 2);

        // Level 6 switches the background sprite to Background0 and has no NanaStar under the
        // camera's background.
        App.Level(6);
        Assert.Equal("Background0", App.Find("Level/0 - Background/bg1").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(App.Find("Other/Main Camera/BG Level/NanaStar"));
    }

    [Fact]
    public void Flight()
    {
        PlayerScript player = App.Level(1);
        Engine.Run(2);
        // After 2 seconds the camera is at 4.03, about 2.015 units a second, the craft keeps its
        // -7.889 offset, and the background at 2.02 moves at roughly half the camera's pace.
        Assert.Equal(4.03f, App.Camera.x, 2);
        Assert.Equal(-7.889f, player.transform.position.x - App.Camera.x, 2);
        Assert.Equal(2.02f, App.Find("Level/0 - Background").transform.position.x, 2);
        // Eighteen more seconds, 20 in all, after which bg1 must lie further right than bg3.
        Engine.Run(18);
        Assert.True(App.Find("Level/0 - Background/bg1").transform.position.x > App.Find("Level/0 - Background/bg3").transform.position.x);
    }

    [Fact]
    public void Enemies()
    {
        App.Level(1);
        Engine.Run(0.8f);
        // The stub lists tagged objects in the order of its object list, so enemies[0] is the one
        // created first.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(2, enemies.Length);
        Assert.All(enemies, e => Assert.Contains(e.name, new[] { "Enemy1", "Enemy2", "Enemy3" }));
        Assert.True(enemies[0].GetComponent<Collider2D>().enabled);
        Assert.Equal(-2, enemies[0].GetComponent<Rigidbody2D>().velocity.x);
        // The second enemy still lies beyond camera + 9.5, past the 8.889 half-width of the view,
        // and waits there with its collider off and no velocity.
        Assert.True(enemies[1].transform.position.x > App.Camera.x + 9.5f);
        Assert.False(enemies[1].GetComponent<Collider2D>().enabled);
        Assert.Equal(0, enemies[1].GetComponent<Rigidbody2D>().velocity.x);
        // Over the next six seconds the waves spawn between 7 and 9 enemies.
        Assert.InRange(App.Spawns(6, "Enemy"), 7, 9);
    }

    [Fact]
    public void Control()
    {
        PlayerScript player = App.Level(1);
        Engine.Run(0.5f);
        Vector3 before = player.transform.position - App.Camera;
        // The drag runs 300 px right and 100 px up from the screen centre; at 17.778 world units
        // per 1920 px that is 300 × 17.778 / 1920 ≈ 2.78 units in x, and at 10 units per 1080 px
        // it is 100 × 10 / 1080 ≈ 0.93 in y.
        Program.Drag(960, 540, 1260, 640);
        Vector3 after = player.transform.position - App.Camera;
        // The script reads the finger in world units, so the camera's own travel (1/30 a frame) adds to it.
        Assert.Equal(before.x + 300 * 17.778f / 1920 + 30 / 30f, after.x, 1);
        Assert.Equal(before.y + 100 * 10f / 1080, after.y, 1);

        // With the stored input setting at 1 the joystick control takes over: a JStick appears,
        // and a held Vertical axis of 1 lifts the craft more than 0.5 in 0.3 seconds.
        PlayerPrefs.SetInt("PlayerInputControll", 1);
        Engine.SetAxis("Vertical", 1);
        Engine.Run(0.3f);
        Assert.NotNull(App.Find("Level/JStick"));
        Assert.True(player.transform.position.y > after.y + 0.5f);
    }

    [Fact]
    public void Weapons()
    {
        PlayerScript player = App.Level(1);
        Engine.Run(1);
        // App.Find gives the first active rocket under PoolManager after one second of play, and
        // the first enemy found is taken as its target.
        Transform rocket = App.Find("PoolManager/Rocket").transform;
        Transform target = GameObject.FindWithTag("Enemy").transform;
        Vector3 start = rocket.position;
        Engine.Run(0.1f);
        Vector3 moved = rocket.position - start, toTarget = target.position - start;
        // Cosine test in the x–y plane: the angle between the rocket's move and the line to its
        // target must stay under about 18° (cos > 0.95); magnitude() here is the extension below,
        // which ignores z.
        Assert.True(moved.x * toTarget.x + moved.y * toTarget.y > 0.95f * moved.magnitude() * toTarget.magnitude());

        // From about 2.1 s in: 10 or 11 bullets a second, no rocket in the next 3.8 s and then
        // exactly one in the 0.3 s after, so a launch falls between about 5.9 and 6.2 seconds.
        Assert.InRange(App.Spawns(1, "Bullet"), 10, 11);
        Assert.Equal(0, App.Spawns(3.8f, "Rocket"));
        Assert.Equal(1, App.Spawns(0.3f, "Rocket"));
        Assert.True(App.Spawns(5, "Bullet") > 45);
        // Spawned shots stay under PoolManager, which must hold between 1 and 60 children after
        // all this firing.
        Assert.InRange(App.Find("PoolManager").transform.childCount, 1, 60);

        // A target straight above: the rocket goes on forward (z, unturned) at its speed per second.
        player = App.Level(1);
        NoWaves();
        Transform above = App.Spawn(App.Enemy("Enemy5 - 2"), Ahead(player, 30));
        rocket = App.Spawn(player.Rocket, above.position - new Vector3(0, 3, 0));
        start = rocket.position;
        // One frame at timeScale 1 is 1/60 s, so a speed of 10 moves the rocket 10 / 60 ≈ 0.167
        // along z, checked to three decimals.
        Engine.Frame();
        Assert.Equal(10 * Time.deltaTime, rocket.position.z - start.z, 3);
    }

    [Fact]
    public void CombatAndScore()
    {
        PlayerScript player = App.Level(1);
        Engine.Run(1);
        Transform enemy = App.Spawn(App.Enemy("Enemy1"), Ahead(player, 6));
        // The Enemy1 placed 6 units ahead must be shot down within 2 seconds; its position is read
        // only after it has gone inactive.
        Assert.True(App.RunUntil(() => !enemy.gameObject.activeSelf, 2));
        Vector3 at = enemy.position;
        Assert.Equal(10, player.score);
        // An Enemy1 kill is worth 10 points and leaves a MidBlast sprite and some other collider,
        // neither the craft nor a bullet, within 0.1 of where it died.
        Assert.Contains(Object.FindObjectsOfType<SpriteRenderer>(), r => r.name == "MidBlast" && (r.transform.position - at).magnitude() < 0.1f);
        Assert.Contains(Object.FindObjectsOfType<Collider2D>(), c => c.name != "Player1" && c.name != "Bullet" && (c.transform.position - at).magnitude() < 0.1f);

        // At 0.01 health a single BossBullet(0), which costs 0.04 in DamagePerHit, ends the game
        // within 0.1 s.
        player.playerHealth = 0.01f;
        App.Spawn(App.BossBullet(0), player.transform.position);
        Engine.Run(0.1f);
        Assert.True(player.over);
        Assert.NotNull(App.Find("GameOver"));
    }

    [Fact]
    public void PowerUps()
    {
        // The Two pickup gives two rockets and a special-power bar with a maximum of 5; after 2 s
        // the bar reads 3, and by 5.5 s rockets are back to 1 and the bar is removed.
        PlayerScript player = App.Level(1);
        PickUp(player, "Two");
        Assert.Equal(2, player.NoOfRocket);
        Slider slider = App.Find("UI/UpperSide/SpecialPower").GetComponent<Slider>();
        Assert.Equal(5, slider.maxValue);
        Engine.Run(2);
        Assert.Equal(3, slider.value);
        Engine.Run(3.5f);
        Assert.Equal(1, player.NoOfRocket);
        Assert.Null(App.Find("UI/UpperSide/SpecialPower"));
        PickUp(player, "Three");
        Assert.Same(player.SpecialPower[1], App.Find("UI/UpperSide/SpecialPower/SPImage").GetComponent<Image>().sprite);

        // A Star caught by the craft adds 10 to the level's coins and to the saved TotalCoins at
        // once.
        App.Spawn(SpecialEffectsHelper.Instance.Star, player.transform.position);
        Engine.Run(0.1f);
        Assert.Equal(10, player.coins);
        Assert.Equal(10, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void Boss()
    {
        PlayerScript player = App.Level(1);
        // The boss arrives within 30 s with the camera past x = 42; the craft then stops scrolling
        // while the background keeps scrolling at 0.5.
        Assert.True(App.RunUntil(() => GameObject.FindWithTag("Boss") != null, 30));
        Assert.True(App.Camera.x > 42);
        Assert.True(App.Find("UI/UpperSide/BossTime").GetComponent<Animator>().enabled);
        Assert.Equal(0, player.GetComponent<ScrollingScript>().speed.x);
        Assert.Equal(0.5f, App.Find("Level/0 - Background").GetComponent<ScrollingScript>().speed.x, 3);
        Transform boss = GameObject.FindWithTag("Boss").transform;
        Engine.Run(2);
        // Two seconds later the boss has settled near x = 50, y = 0; it must lose a tenth of its
        // health within 10 s, be beaten within 40 s, and the level-complete box must follow within
        // 2 s.
        Assert.InRange(boss.position.x, 48, 52);
        Assert.InRange(boss.position.y, -2, 2);
        Image health = App.Find("UI/UpperSide/boss/BossHealth").GetComponent<Image>();
        Assert.True(App.RunUntil(() => health.fillAmount < 0.9f, 10));
        Assert.True(App.RunUntil(() => !boss.gameObject.activeSelf, 40));
        Assert.True(App.RunUntil(() => App.Find("LevelComplet/BG") != null, 2));
        // App.Errors gathers error output, which must stay empty through the whole fight.
        Assert.Equal("", App.Errors.ToString());
    }

    [Fact]
    public void LevelComplete()
    {
        // A stored best of 50 for Level1 is below the 120 set below, so Score and Best both show
        // 120 and the saved best becomes 120.
        PlayerScript player = App.Level(1, 0, ("Level1", 50));
        Engine.Run(1);
        player.score = 120;
        App.Script<LevelComplete>().LevelCompleteScreen();
        Engine.Run(1.1f);
        Assert.True(player.levelComplete);
        Assert.True(App.Find("UI/UpperSide/Completed").GetComponent<Text>().enabled);
        // About 4.6 seconds after LevelCompleteScreen the box is filled, Level2 is unlocked, one
        // level counts as completed and full health earns 3 stars.
        Engine.Run(3.5f);
        Assert.Equal("" + player.score, App.Text("LevelComplet/BG/box/Score"));
        Assert.Equal("" + player.score, App.Text("LevelComplet/BG/box/Best"));
        Assert.Equal(player.score, PlayerPrefs.GetInt("Level1"));
        Assert.Equal("Unlock", PlayerPrefs.GetString("UnlockLevel2"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalLevelCompleted"));
        Assert.Equal(3, PlayerPrefs.GetInt("Star1"));
        Assert.Equal("star1", App.Find("LevelComplet/BG/box/Star3").GetComponent<Image>().sprite.name);
        // App.Out holds the console output, so the last line written must be the interstitial
        // notice.
        Assert.EndsWith("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown\n", App.Out.ToString());

        App.Script<LevelComplete>().NextLevel();
        Engine.Run(0.1f);
        Assert.Equal("LEVEL 2", App.Text("UI/UpperSide/Level"));
        // HomeButton loads Home, which takes effect after the next frame, and by then CurrentLevel
        // reads 3.
        App.Script<LevelComplete>().HomeButton();
        Engine.Frame();
        Assert.Equal("Home", App.Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
    }

    [Fact]
    public void GameOver()
    {
        // Starts with 30 saved coins, which the game-over box must show below.
        PlayerScript player = App.Level(1, 0, ("TotalCoins", 30));
        Engine.Run(0.5f);
        // Four BossBullet(2) hits at 0.25 each, as DamagePerHit measures, take full health from 1
        // to 0.
        for (int i = 0; i < 4; i++) App.Spawn(App.BossBullet(2), player.transform.position);
        Engine.Run(0.1f);
        Assert.True(player.over);
        // The craft is gone at once; a second later the GameOver box replaces the UI, showing
        // score 0 and the 30 saved coins.
        Assert.Null(App.Find("Player1"));
        Engine.Run(1);
        Assert.NotNull(App.Find("GameOver/BG"));
        Assert.Null(App.Find("UI"));
        Assert.Equal("0", App.Text("GameOver/BG/box/Score"));
        Assert.Equal("30", App.Text("GameOver/BG/box/Coin"));
        Engine.Run(1);
        // Another second in, the game is frozen with timeScale 0 and the interstitial shown, and
        // RestartGame must set the scale back to 1.
        Assert.Equal(0, Time.timeScale);
        Assert.EndsWith("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown\n", App.Out.ToString());

        App.Script<GameOverScript>().RestartGame();
        Engine.Run(0.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(App.Find("Player1"));
        App.Script<GameOverScript>().HomeButton();
        Engine.Frame();
        Assert.Equal("Home", App.Scene);
    }

    [Fact]
    public void Pause()
    {
        App.Level(1);
        Engine.Run(0.5f);
        App.Script<GameController>().PauseButton();
        // While paused the camera does not move at all; after resuming, 0.5 s must move it past
        // 0.9, against about 1.0 at the Flight pace of 2.015 a second.
        float x = App.Camera.x;
        Engine.Run(0.5f);
        Assert.Equal(x, App.Camera.x);
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(App.Find("PauseMenu"));
        Assert.Null(App.Find("UI"));
        App.Script<PauseMenuScript>().OnResumeButtonClick();
        Engine.Run(0.5f);
        Assert.True(App.Camera.x > x + 0.9f);
        Assert.NotNull(App.Find("UI"));
        // Escape during play opens the pause menu again, and Replay restarts the level with the
        // camera back under x = 0.2 and the scale at 1.
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.NotNull(App.Find("PauseMenu"));
        App.Script<PauseMenuScript>().OnReplayButtonClick();
        Engine.Run(0.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(App.Find("PauseMenu"));
        Assert.True(App.Camera.x < 0.2f);
    }

    [Fact]
    public void ScreenShake()
    {
        App.Level(1);
        var shake = App.Script<ShakeScreen>();
        // A shake of 0.5 moves the camera off y = 0 on the next frame while z stays at -10; the
        // value runs down to 0 within 0.5 s and the camera then holds still.
        shake.shake = 0.5f;
        Engine.Frame();
        Assert.NotEqual(0, App.Camera.y);
        Assert.Equal(-10, App.Camera.z);
        Engine.Run(0.5f);
        Assert.Equal(0, shake.shake);
        Assert.Equal(0, App.Camera.y, 3);
        float y = App.Camera.y;
        Engine.Run(0.2f);
        Assert.Equal(y, App.Camera.y);
    }

    /// <summary>
    /// Drops the named pickup right on the craft and lets one frame pass so the touch takes effect.
    /// </summary>
    static void PickUp(PlayerScript player, string power)
    {
        App.Spawn(App.Power(power), player.transform.position);
        Engine.Frame();
    }

    /// <summary>Stops the enemy waves (as the boss's coming does) and clears those already out.</summary>
    static void NoWaves()
    {
        App.Script<GameController>().boss = true;
        foreach (var e in GameObject.FindGameObjectsWithTag("Enemy")) EZ_Pooling.EZ_PoolManager.Despawn(e.transform);
    }

    [Fact]
    public void StarsOfACompletedLevel()
    {
        // Rows are (health, crash count, stars): full health gives 3, health 0.4 gives 2, and 0.4
        // with 3 crashes gives 1; the star1 sprite marks an earned star and star2 an empty one.
        foreach (var (health, crash, stars) in new[] { (1f, 0, 3), (0.4f, 0, 2), (0.4f, 3, 1) })
        {
            PlayerScript player = App.Level(1);
            NoWaves();
            player.playerHealth = health;
            player.crash = crash;
            App.Script<LevelComplete>().LevelCompleteScreen();
            Engine.Run(4.5f);
            Assert.Equal(stars, PlayerPrefs.GetInt("Star1"));
            for (int i = 1; i <= 3; i++)
                Assert.Equal(i <= stars ? "star1" : "star2", App.Find("LevelComplet/BG/box/Star" + i).GetComponent<Image>().sprite.name);
        }
    }

    [Fact]
    public void BestScoreIsKeptOnlyWhenHigher()
    {
        // A score of 300 under a stored 500 leaves both the saved and the shown best at 500.
        PlayerScript player = App.Level(1, 0, ("Level1", 500));
        player.score = 300;
        App.Script<LevelComplete>().LevelCompleteScreen();
        Engine.Run(3);
        Assert.Equal(500, PlayerPrefs.GetInt("Level1"));
        Assert.Equal("500", App.Text("LevelComplet/BG/box/Best"));

        // Then 700 with health forced to 0 is saved through the game-over path and shown as Best
        // on that box.
        player = App.Level(1, 0, ("Level1", 500));
        player.score = 700;
        player.playerHealth = 0;
        Engine.Run(1.5f);
        Assert.Equal(700, PlayerPrefs.GetInt("Level1"));
        Assert.Equal("700", App.Text("GameOver/BG/box/Best"));
    }

    [Fact]
    public void DamagePerHit()
    {
        PlayerScript player = App.Level(1);
        // Enemy2 is placed 8 ahead and 3 up; a bullet leaves it at 1.5 health and a rocket then
        // takes 1 more, down to 0.5.
        Transform enemy = App.Spawn(App.Enemy("Enemy2"), Ahead(player, 8) + new Vector3(0, 3, 0));
        Engine.Run(0.05f);
        var health = enemy.GetComponent<Enemy1>();
        App.Spawn(player.Bullet, enemy.position);
        Engine.Frame();
        Assert.Equal(1.5f, health.EnemyHealth);
        App.Spawn(player.Rocket, enemy.position);
        Engine.Frame();
        Assert.Equal(0.5f, health.EnemyHealth);

        // Each shot lands on the craft in turn, and the expected value is the health left: 1 →
        // 0.99 → 0.95 → 0.7 → 0.6, so the enemy shot costs 0.01, BossBullet(0) 0.04, BossBullet(2)
        // 0.25 and ramming an Enemy1 0.1, with the health bar's fill following the same numbers.
        var hits = new[] { (enemy.GetComponent<Enemy1>().EnemyShots, 0.99f), (App.BossBullet(0), 0.95f), (App.BossBullet(2), 0.7f), (App.Enemy("Enemy1"), 0.6f) };
        foreach (var (shot, left) in hits)
        {
            App.Spawn(shot, player.transform.position);
            Engine.Run(0.1f);
            Assert.Equal(left, player.playerHealth, 3);
            Assert.Equal(left, App.Find("UI/UpperSide/player/PlayerHealth").GetComponent<Image>().fillAmount, 3);
        }
        Assert.Equal(3, player.crash);
    }

    [Fact]
    public void ShieldHitsCostNothing()
    {
        PlayerScript player = App.Level(1);
        // With the shield up, ramming an Enemy1 destroys it at no cost to health and adds 1 coin;
        // the shield and its Guard child are gone 5.6 s after the pickup.
        PickUp(player, "Shield");
        Assert.True(player.Shield);
        Assert.NotNull(App.Find("Player1/Guard"));
        int coins = player.coins;
        Transform enemy = App.Spawn(App.Enemy("Enemy1"), player.transform.position);
        Engine.Run(0.1f);
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Equal(1, player.playerHealth);
        Assert.Equal(coins + 1, player.coins);
        Engine.Run(5.5f);
        Assert.False(player.Shield);
        Assert.Null(App.Find("Player1/Guard"));
    }

    [Fact]
    public void BossTakesNoHitInItsFirstSecond()
    {
        PlayerScript player = App.Level(1);
        // Boss[0] placed 12 ahead: a bullet at 0.5 s passes through unspent with health still 1,
        // while one at 1.1 s lands and costs 0.01.
        var boss = App.Spawn(App.Script<GameController>().Boss[0], Ahead(player, 12)).GetComponent<BossScript>();
        Engine.Run(0.5f);
        Transform bullet = App.Spawn(player.Bullet, boss.transform.position);
        Engine.Frame();
        Assert.True(bullet.gameObject.activeSelf);
        Assert.Equal(1, boss.BossHealth);
        Engine.Run(0.6f);
        App.Spawn(player.Bullet, boss.transform.position);
        Engine.Frame();
        Assert.Equal(0.99f, boss.BossHealth, 4);
    }

    [Fact]
    public void EscapeWhilePausedGoesHome()
    {
        // The first Escape pauses without leaving the Game scene; a second Escape while paused
        // loads Home and resets timeScale to 1.
        App.Level(1);
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(App.Script<GameController>().IsPause);
        Assert.Equal("Game", App.Scene);
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("Home", App.Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EnemyTypesFollowTheLevel()
    {
        foreach (int level in new[] { 1, 11 })
        {
            App.Level(level);
            var names = new System.Collections.Generic.HashSet<string>();
            bool waveAlongTheTop = false;
            // The condition always returns false, so RunUntil plays the full 20 seconds while
            // gathering names: level 1 must show 3 enemy kinds and level 11 five, including an
            // Enemy5 - 2 flying at exactly y = 4.
            App.RunUntil(() =>
            {
                foreach (var e in GameObject.FindGameObjectsWithTag("Enemy"))
                {
                    names.Add(e.name);
                    waveAlongTheTop |= e.name == "Enemy5 - 2" && e.transform.position.y == 4;
                }
                return false;
            }, 20);
            Assert.Equal(level == 1 ? 3 : 5, names.Count);
            Assert.Equal(level == 11, waveAlongTheTop);
        }
    }

    [Fact]
    public void EnemiesCircleAndFireTheirPatterns()
    {
        PlayerScript player = App.Level(1);
        NoWaves();
        App.Spawn(App.Enemy("Enemy1"), Ahead(player, 16) + new Vector3(0, -3, 0));
        foreach (var (name, y) in new[] { ("Enemy2", 1.5f), ("Enemy5 - 1", 3.5f), ("Enemy5 - 2", -1.5f) })
            App.Spawn(App.Enemy(name), Ahead(player, 16) + new Vector3(0, y, 0));
        // Enemy3 placed at camera + (3, 3, 10) starts circling, and its offset from the camera
        // then lies on x²/9 + y²/4 = 1, an ellipse 3 units wide and 2 high on each side, checked
        // to one decimal.
        Transform circler = App.Spawn(App.Enemy("Enemy3"), App.Camera + new Vector3(3, 3, 10));
        Engine.Frame();
        Assert.True(circler.GetComponent<MoveAround>().enabled);
        // In 2.3 s the enemies fire seven shots, and the four axis velocities at speed 4 must all
        // be among them.
        Assert.Equal(7, App.Spawns(2.3f, "EnemyShot"));
        Vector3 offset = circler.position - App.Camera;
        Assert.Equal(1, offset.x * offset.x / 9 + offset.y * offset.y / 4, 1);
        var speeds = GameObject.FindGameObjectsWithTag("EnemyShot").Select(s => s.GetComponent<Rigidbody2D>().velocity).ToArray();
        foreach (var (x, y) in new[] { (-4, 0), (4, 0), (0, 4), (0, -4) })
            Assert.Contains(speeds, v => v.x == x && v.y == y);
    }

    [Fact]
    public void SmallMovesAreIgnoredAndTheBossHoldsTheCraftLeft()
    {
        PlayerScript player = App.Level(1);
        Engine.Run(0.5f);
        Vector3 before = player.transform.position - App.Camera;
        // A 60 px drag straight up, about 0.56 world units, moves the craft neither in y nor away
        // from its offset to the camera.
        Program.Drag(960, 540, 960, 600);
        Assert.Equal(before.y, player.transform.position.y);
        Assert.Equal(before.x, player.transform.position.x - App.Camera.x, 3);

        // With boss set, a drag to x = 1900 that is then held for 2 s leaves the craft between
        // screen x 900 and 1000, around the 960 centre.
        App.Script<GameController>().boss = true;
        Program.Drag(500, 540, 1900, 540);
        Engine.SetMouse(new Vector3(1900, 540, 0), true);
        Engine.Run(2);
        Assert.InRange(UnityEngine.Camera.main.WorldToScreenPoint(player.transform.position).x, 900, 1000);
    }

    [Fact]
    public void RocketIntervalShortensWithTheCraft()
    {
        // Raising App.Level's second argument from 0 to 10 doubles the rockets in 10.5 s from 2 to
        // 4, and the Five pickup then brings 5 within 3 s.
        App.Level(1, 0);
        Assert.Equal(2, App.Spawns(10.5f, "Rocket"));
        PlayerScript player = App.Level(1, 10);
        Assert.Equal(4, App.Spawns(10.5f, "Rocket"));
        PickUp(player, "Five");
        Assert.Equal(5, App.Spawns(3, "Rocket"));
    }

    [Fact]
    public void OtherPickUps()
    {
        PlayerScript player = App.Level(1);
        Engine.Run(1);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Enemy"));
        // Setting boss stops new waves, so the Destroyer pickup's clearing of every enemy stays
        // visible.
        App.Script<GameController>().boss = true;
        PickUp(player, "Destroyer");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        player.playerHealth = 0.5f;
        PickUp(player, "Health");
        Assert.Equal(1, player.playerHealth);
        // ExtraCash adds 100 coins to the level at once but, unlike the Star in PowerUps, leaves
        // the saved TotalCoins at 0.
        PickUp(player, "ExtraCash");
        Assert.Equal(100, player.coins);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));

        // ExtraPlayer brings two helpers whose bullets include one at y = 2; the special-power bar
        // shows while they fly, and the helpers and the bar are gone 7.5 s after the pickup.
        PickUp(player, "ExtraPlayer");
        SmallPlayer[] helpers = Object.FindObjectsOfType<SmallPlayer>();
        Assert.Equal(2, helpers.Length);
        Engine.Run(2);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Bullet"), b => b.transform.position.y == 2);
        Assert.NotNull(App.Find("UI/UpperSide/SpecialPower"));
        Engine.Run(5.5f);
        Assert.All(helpers, h => Assert.False(h.gameObject.activeSelf));
        Assert.Null(App.Find("UI/UpperSide/SpecialPower"));
    }

    [Fact]
    public void EveryBossFiresItsVolley()
    {
        // On every level from 1 to 20, with waves stopped, Boss[0] must fire BossShots or Vijli
        // within 1.5 s and log no error.
        for (int level = 1; level <= 20; level++)
        {
            PlayerScript player = App.Level(level);
            NoWaves();
            App.Spawn(App.Script<GameController>().Boss[0], Ahead(player, 12));
            Assert.True(App.Spawns(1.5f, "BossShots", "Vijli") > 0);
            Assert.Equal("", App.Errors.ToString());
        }
    }

    [Fact]
    public void EveryEnemyTypeScoresByItsName()
    {
        PlayerScript player = App.Level(1);
        NoWaves();
        Engine.Run(1);
        // Each kind is shot down within 8 s and adds its own points: Enemy2 20, Enemy3 30, Enemy5
        // - 1 40 and Enemy5 - 2 50, while Enemy1's 10 is checked in CombatAndScore.
        foreach (var (name, points) in new[] { ("Enemy2", 20), ("Enemy3", 30), ("Enemy5 - 1", 40), ("Enemy5 - 2", 50) })
        {
            int before = player.score;
            Transform enemy = App.Spawn(App.Enemy(name), Ahead(player, 6));
            Assert.True(App.RunUntil(() => !enemy.gameObject.activeSelf, 8));
            Assert.Equal(before + points, player.score);
        }
    }
}

/// <summary>
/// Length in the x–y plane only, unlike the stub's internal magnitude property, which includes z:
/// (3, 4, 12) measures 5 here.
/// </summary>
static class VectorExtensions
{
    public static float magnitude(this Vector3 v) { return (float)System.Math.Sqrt(v.x * v.x + v.y * v.y); }
}
