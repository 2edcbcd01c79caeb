// The jobs of the Game scene (../shared/JOBS.md 11-22), then the rules they rest on.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests
{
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
        Assert.Equal(-1.486f, player.transform.GetChild(0).localPosition.x, 3);
        Assert.Equal(-7.889f, player.transform.position.x - App.Camera.x, 2);

        App.Level(6);
        Assert.Equal("Background0", App.Find("Level/0 - Background/bg1").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(App.Find("Other/Main Camera/BG Level/NanaStar"));
    }

    [Fact]
    public void Flight()
    {
        PlayerScript player = App.Level(1);
        Engine.Run(2);
        Assert.Equal(4.03f, App.Camera.x, 2);
        Assert.Equal(-7.889f, player.transform.position.x - App.Camera.x, 2);
        Assert.Equal(2.02f, App.Find("Level/0 - Background").transform.position.x, 2);
        Engine.Run(18);
        Assert.True(App.Find("Level/0 - Background/bg1").transform.position.x > App.Find("Level/0 - Background/bg3").transform.position.x);
    }

    [Fact]
    public void Enemies()
    {
        App.Level(1);
        Engine.Run(0.8f);
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(2, enemies.Length);
        Assert.All(enemies, e => Assert.Contains(e.name, new[] { "Enemy1", "Enemy2", "Enemy3" }));
        Assert.True(enemies[0].GetComponent<Collider2D>().enabled);
        Assert.Equal(-2, enemies[0].GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(enemies[1].transform.position.x > App.Camera.x + 9.5f);
        Assert.False(enemies[1].GetComponent<Collider2D>().enabled);
        Assert.Equal(0, enemies[1].GetComponent<Rigidbody2D>().velocity.x);
        Assert.InRange(App.Spawns("Enemy", 6), 7, 9);
    }

    [Fact]
    public void Control()
    {
        PlayerScript player = App.Level(1);
        Engine.Run(0.5f);
        Vector3 before = player.transform.position - App.Camera;
        Program.Drag(960, 540, 1260, 640);
        Vector3 after = player.transform.position - App.Camera;
        // The script reads the finger in world units, so the camera's own travel (1/30 a frame) adds to it.
        Assert.Equal(before.x + 300 * 17.778f / 1920 + 30 / 30f, after.x, 1);
        Assert.Equal(before.y + 100 * 10f / 1080, after.y, 1);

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
        Transform rocket = App.Find("PoolManager/Rocket").transform;
        Transform target = GameObject.FindWithTag("Enemy").transform;
        Vector3 start = rocket.position;
        Engine.Run(0.1f);
        Vector3 moved = rocket.position - start, toTarget = target.position - start;
        Assert.True(moved.x * toTarget.x + moved.y * toTarget.y > 0.95f * moved.magnitude() * toTarget.magnitude());

        Assert.InRange(App.Spawns("Bullet", 1), 10, 11);
        Assert.Equal(0, App.Spawns("Rocket", 3.8f));
        Assert.Equal(1, App.Spawns("Rocket", 0.3f));
        Assert.True(App.Spawns("Bullet", 5) > 45);
        Assert.InRange(App.Find("PoolManager").transform.childCount, 1, 60);
    }

    [Fact]
    public void CombatAndScore()
    {
        PlayerScript player = App.Level(1);
        Engine.Run(1);
        Transform enemy = App.Spawn(App.Enemy("Enemy1"), Ahead(player, 6));
        Assert.True(App.RunUntil(() => !enemy.gameObject.activeSelf, 2));
        Vector3 at = enemy.position;
        Assert.Equal(10, player.score);
        Assert.Contains(Object.FindObjectsOfType<SpriteRenderer>(), r => r.name == "MidBlast" && (r.transform.position - at).magnitude() < 0.1f);
        Assert.Contains(Object.FindObjectsOfType<Collider2D>(), c => c.name != "Player1" && c.name != "Bullet" && (c.transform.position - at).magnitude() < 0.1f);

        player.playerHealth = 0.01f;
        App.Spawn(App.BossBullet(0), player.transform.position);
        Engine.Run(0.1f);
        Assert.True(player.over);
        Assert.NotNull(App.Find("GameOver"));
    }

    [Fact]
    public void PowerUps()
    {
        PlayerScript player = App.Level(1);
        App.Spawn(App.Power("Two"), player.transform.position);
        Engine.Run(0.1f);
        Assert.Equal(2, player.NoOfRocket);
        Slider slider = App.Find("UI/UpperSide/SpecialPower").GetComponent<Slider>();
        Assert.Equal(5, slider.maxValue);
        Engine.Run(2);
        Assert.Equal(3, slider.value);
        Engine.Run(3.5f);
        Assert.Equal(1, player.NoOfRocket);
        Assert.Null(App.Find("UI/UpperSide/SpecialPower"));

        App.Spawn(SpecialEffectsHelper.Instance.Star, player.transform.position);
        Engine.Run(0.1f);
        Assert.Equal(10, player.coins);
        Assert.Equal(10, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void Boss()
    {
        PlayerScript player = App.Level(1);
        Assert.True(App.RunUntil(() => GameObject.FindWithTag("Boss") != null, 30));
        Assert.True(App.Camera.x > 42);
        Assert.True(App.Find("UI/UpperSide/BossTime").GetComponent<Animator>().enabled);
        Assert.Equal(0, player.GetComponent<ScrollingScript>().speed.x);
        Assert.Equal(0.5f, App.Find("Level/0 - Background").GetComponent<ScrollingScript>().speed.x, 3);
        Transform boss = GameObject.FindWithTag("Boss").transform;
        Engine.Run(2);
        Assert.InRange(boss.position.x, 48, 52);
        Assert.InRange(boss.position.y, -2, 2);
        Image health = App.Find("UI/UpperSide/boss/BossHealth").GetComponent<Image>();
        Assert.True(App.RunUntil(() => health.fillAmount < 0.9f, 10));
        Assert.True(App.RunUntil(() => !boss.gameObject.activeSelf, 40));
        Assert.True(App.RunUntil(() => App.Find("LevelComplet/BG") != null, 2));
        Assert.Equal("", App.Errors.ToString());
    }

    [Fact]
    public void LevelComplete()
    {
        PlayerScript player = App.Level(1, 0, ("Level1", 50));
        Engine.Run(1);
        player.score = 120;
        App.Script<LevelComplete>().LevelCompleteScreen();
        Engine.Run(1.1f);
        Assert.True(player.levelComplete);
        Assert.True(App.Find("UI/UpperSide/Completed").GetComponent<Text>().enabled);
        Engine.Run(3.5f);
        Assert.Equal("" + player.score, App.Text("LevelComplet/BG/box/Score"));
        Assert.Equal("" + player.score, App.Text("LevelComplet/BG/box/Best"));
        Assert.Equal(player.score, PlayerPrefs.GetInt("Level1"));
        Assert.Equal("Unlock", PlayerPrefs.GetString("UnlockLevel2"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalLevelCompleted"));
        Assert.Equal(3, PlayerPrefs.GetInt("Star1"));
        Assert.Equal("star1", App.Find("LevelComplet/BG/box/Star3").GetComponent<Image>().sprite.name);
        Assert.EndsWith("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown\n", App.Out.ToString());

        App.Script<LevelComplete>().NextLevel();
        Engine.Run(0.1f);
        Assert.Equal("LEVEL 2", App.Text("UI/UpperSide/Level"));
        App.Script<LevelComplete>().HomeButton();
        Engine.Frame();
        Assert.Equal("Home", App.Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
    }

    [Fact]
    public void GameOver()
    {
        PlayerScript player = App.Level(1, 0, ("TotalCoins", 30));
        Engine.Run(0.5f);
        for (int i = 0; i < 4; i++) App.Spawn(App.BossBullet(2), player.transform.position);
        Engine.Run(0.1f);
        Assert.True(player.over);
        Assert.Null(App.Find("Player1"));
        Engine.Run(1);
        Assert.NotNull(App.Find("GameOver/BG"));
        Assert.Null(App.Find("UI"));
        Assert.Equal("0", App.Text("GameOver/BG/box/Score"));
        Assert.Equal("30", App.Text("GameOver/BG/box/Coin"));
        Engine.Run(1);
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
        shake.shake = 0.5f;
        Engine.Frame();
        Assert.NotEqual(0, App.Camera.y);
        Assert.Equal(-10, App.Camera.z);
        Engine.Run(0.5f);
        Assert.Equal(0, shake.shake);
        float y = App.Camera.y;
        Engine.Run(0.2f);
        Assert.Equal(y, App.Camera.y);
    }
}

static class VectorExtensions
{
    public static float magnitude(this Vector3 v) { return (float)System.Math.Sqrt(v.x * v.x + v.y * v.y); }
}
