// The host's two scenes, built in code in place of Unity's scene files: "Home" (build index 0) and
// "Game" (1), with the objects the scripts find by name or path or reference through their fields.
// Sprites, clips and animations are blank placeholders named after their role.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The order of adding fixes the build index, Home 0 and Game 1, which the host's LoadScene(0)
    /// relies on; each builder runs on every load of its scene, so every load makes fresh objects.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Home", BuildHome);
        Engine.AddScene("Game", BuildGame);
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are relative to the parent; while a
    /// builder runs the engine holds back Awake and OnEnable until the whole scene exists, so
    /// objects can be deactivated and fields filled in any order here.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Names carry the index: Sprites("Player", 3, 1, 0.5f) gives Player0, Player1 and Player2,
    /// each 1 by 0.5 world units.
    /// </summary>
    static Sprite[] Sprites(string name, int count, float width, float height)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite(name + i, width, height)).ToArray();
    }

    static Text Label(string name, GameObject parent) { return Make(name, parent).AddComponent<Text>(); }

    static Image Picture(string name, GameObject parent) { return Make(name, parent).AddComponent<Image>(); }

    static Animation Animated(GameObject go)
    {
        var animation = go.AddComponent<Animation>();
        animation.AddClip(new AnimationClip(), "Twinkle");
        return animation;
    }

    static void BuildHome()
    {
        var music = Make("BGSound");
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "Home" };
        var bgSound = music.AddComponent<BGSound>();
        // HomeBG is the very clip already on the AudioSource, while the Game and Shop clips are
        // separate blank clips named after their use.
        bgSound.HomeBG = music.GetComponent<AudioSource>().clip;
        bgSound.GameBG = new AudioClip { name = "Game" };
        bgSound.ShopBG = new AudioClip { name = "Shop" };
        Make("Banner").AddComponent<BannerShow>();
        Make("GameCenter").AddComponent<GameCenter>();
        // Tagged MainCamera and placed at z -10, so Camera.main finds it and, looking along +z,
        // has the objects at z 0 in front of it.
        var camera = Make("Main Camera", null, true, 0, 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        var loading = Make("Loading");
        var loadingImage = Make("Image", loading);
        // The loading picture starts empty, at fill 0, with its 75 animated stars, TamTamStar (0)
        // to TamTamStar (74), under NanaStar beside it.
        Picture("Loading", loadingImage).fillAmount = 0;
        var stars = Make("NanaStar", loadingImage);
        for (int i = 0; i < 75; i++) Animated(Make("TamTamStar (" + i + ")", stars));

        // Home starts inactive, so its scripts get no Awake until something activates it; Loading
        // is handed a reference to it at the end of the build.
        var home = Make("Home", null, false);
        Animated(Make("UI", Make("Background", home)));
        var soundOff = Picture("SoundOff", home).gameObject;
        var soundOn = Picture("SoundOn", home).gameObject;
        var touch = Picture("TouchS", home).gameObject;
        var joystick = Picture("JoyStickS", home).gameObject;
        var menu = Make("MenuBG", home);
        menu.AddComponent<RectTransform>().anchoredPosition3D = new Vector3(-250, 0, 0);
        Animated(menu);
        var play = Make("Play", home);
        play.AddComponent<Button>();
        Animated(play);

        // Exit and GamePopUp start hidden; the popup's header label sits at GamePopUp/Header/Text.
        var exit = Make("Exit", null, false);
        exit.AddComponent<Image>();
        var popUp = Make("GamePopUp", null, false);
        Label("Text", Make("Header", popUp));

        // The selection screen starts hidden; Coins and Score each keep their label in a child
        // named Text, beside the bg's own PlayerNo and Text labels.
        var players = Make("PlayerSelection", null, false);
        var bg = Make("bg", players);
        Label("Text", Make("Coins", bg));
        Label("Text", Make("Score", bg));
        Label("PlayerNo", bg);
        Label("Text", bg);
        // Twenty crafts, Player0 to Player19, each showing a sprite of its own name; all but
        // Player0 get a Lock picture as a child.
        var crafts = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            crafts[i] = Make("Player" + i, bg);
            crafts[i].AddComponent<RectTransform>();
            crafts[i].AddComponent<Image>().sprite = new Sprite("Player" + i, 1, 0.5f);
            if (i > 0) Picture("Lock", crafts[i]);
        }
        Make("Next", players).AddComponent<Button>();
        Make("Prev", players).AddComponent<Button>();
        var selection = players.AddComponent<PlayerSelection>();
        selection.Player = crafts;
        selection.Dialog = Make("Dialog", players, false);
        selection.UnLockDialog = Make("UnLockDialog", players, false);

        // Level buttons count from 1, Level1 to Level20, unlike the crafts; each has a lock
        // picture and three star pictures whose Image is disabled while the object stays active.
        var levels = Make("Level", null, false);
        var levelBg = Make("bg", levels);
        for (int i = 1; i <= 20; i++)
        {
            var level = Make("Level" + i, levelBg);
            Picture("lock", level);
            for (int star = 1; star <= 3; star++) Picture("star" + star, level).enabled = false;
        }
        var levelSelection = levels.AddComponent<LevelSelection>();
        // The level screen is linked to the home and selection screens built above, which is why
        // those come first; its buy dialog starts hidden.
        levelSelection.HomeScreen = home;
        levelSelection.LevelScreen = levels;
        levelSelection.PlayerScreen = players;
        levelSelection.BuyDialog = Make("BuyDialog", levels, false);

        // The coin screen starts hidden, and its field PlayerScren takes the selection screen.
        Make("Coins", null, false).AddComponent<CoinScreen>().PlayerScren = players;

        // Loading and Home are wired last, once every screen they point to exists.
        loading.AddComponent<Loading>().homeScreen = home;
        var homeScript = home.AddComponent<Home>();
        homeScript.HomeScreen = home;
        homeScript.LevelScreen = levels;
        homeScript.PlayerScreen = players;
        homeScript.ExitScreen = exit;
        homeScript.PopUpScreen = popUp;
        homeScript.SoundOff = soundOff;
        homeScript.SoundOn = soundOn;
        homeScript.TouchS = touch;
        homeScript.JoyStickS = joystick;
    }

    /// <summary>
    /// Prefabs are built inactive, so they get no messages and stay out of physics and view; the
    /// sprite size sets the box the engine uses for both collisions and visibility.
    /// </summary>
    static GameObject Prefab(string name, string tag, float width, float height)
    {
        var go = Make(name, null, false);
        go.tag = tag;
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(name, width, height);
        return go;
    }

    /// <summary>
    /// With collides false the collider is left out, so copies overlap nothing; the three blasts
    /// are built that way.
    /// </summary>
    static GameObject Shot(string name, string tag, float width, float height, float duration, bool collides = true)
    {
        var go = Prefab(name, tag, width, height);
        if (collides) go.AddComponent<PolygonCollider2D>();
        go.AddComponent<ShotScript>().duration = duration;
        return go;
    }

    /// <summary>
    /// A body plus a MoveScript holding speed and direction; the script is returned so a caller can
    /// disable it.
    /// </summary>
    static MoveScript Mover(GameObject go, float speedX, float speedY, float directionX, float directionY)
    {
        go.AddComponent<Rigidbody2D>();
        var move = go.AddComponent<MoveScript>();
        move.speed = new Vector2(speedX, speedY);
        move.direction = new Vector2(directionX, directionY);
        return move;
    }

    static void BuildGame()
    {
        // Prefabs: inactive objects of the scene.
        var bullet = Shot("Bullet", "Bullet", 0.3f, 0.1f, 2);
        // Player bullets are 0.3 by 0.1 with duration 2, speed 15 and direction +x.
        Mover(bullet, 15, 0, 1, 0);
        var rocket = Shot("Rocket", "Rocket", 0.5f, 0.2f, 3);
        // The rocket's body is kinematic, so the engine ignores forces added to it and moves it by
        // its velocity alone; it has no MoveScript.
        rocket.AddComponent<Rigidbody2D>().isKinematic = true;
        rocket.AddComponent<LookingAtTarget>().speed = 10;
        var smallPlayer = Prefab("SmallPlayer", "Untagged", 0.6f, 0.3f);
        // The small player's MoveScript starts disabled, and its shot is the bullet prefab.
        Mover(smallPlayer, 4, 0, 1, 0).enabled = false;
        smallPlayer.AddComponent<SmallPlayer>().shotContinous = bullet.transform;
        var enemyShot = Shot("EnemyShot", "EnemyShot", 0.2f, 0.2f, 4);
        // Enemy shots point along -x, opposite the player's bullets.
        Mover(enemyShot, 4, 4, -1, 0);
        var enemies = new[] { "Enemy1", "Enemy2", "Enemy3", "Enemy5 - 1", "Enemy5 - 2" }.Select((name, i) =>
        {
            var enemy = Prefab(name, "Enemy", 1, 1);
            enemy.AddComponent<PolygonCollider2D>();
            Mover(enemy, 2, 2, -1, 0);
            var script = enemy.AddComponent<Enemy1>();
            script.EnemyShots = enemyShot.transform;
            script.shootingRate = 2;
            // Health follows the index for the first three, Enemy1 1, Enemy2 2, Enemy3 3; both
            // Enemy5 variants, at i 3 and 4, get 3.
            script.EnemyHealth = i < 3 ? i + 1 : 3;
            // Only Enemy3 gets a MoveAround, and it is added disabled.
            if (name == "Enemy3")
            {
                var around = enemy.AddComponent<MoveAround>();
                around.enabled = false;
                around.speed = 1;
                around.height = 2;
            }
            return enemy.transform;
        }).ToArray();
        // The boss's straight shot is named BossShot but tagged BossShots.
        var bossShot = Shot("BossShot", "BossShots", 0.3f, 0.3f, 3);
        Mover(bossShot, -8, 8, 1, 0);
        // BossShot2, tagged Vijli, gets a body and a BossShotsScipt but no MoveScript.
        var lightning = Shot("BossShot2", "Vijli", 0.3f, 0.3f, 3);
        lightning.AddComponent<Rigidbody2D>();
        lightning.AddComponent<BossShotsScipt>();
        var boss = Prefab("Boss", "Boss", 3, 3);
        // The boss's collider starts disabled, so the engine sends the boss no trigger messages
        // until something enables it.
        boss.AddComponent<PolygonCollider2D>().enabled = false;
        boss.AddComponent<Rigidbody2D>();
        boss.AddComponent<Animator>();
        var bossScript = boss.AddComponent<BossScript>();
        bossScript.shootingRate = 1;
        // Three shot entries, the straight shot twice and the lightning once, and four bullet
        // sprites, BossBullet0 to BossBullet3.
        bossScript.Bullet = new[] { bossShot.transform, bossShot.transform, lightning.transform };
        bossScript.BulletSprite = Sprites("BossBullet", 4, 0.3f, 0.3f);
        // Five backgrounds of 17.8 by 10 world units; 10 is the full height seen by a camera of
        // orthographic size 5 (twice 5).
        var levelSprites = Sprites("Background", 5, 17.8f, 10);

        var other = Make("Other");
        // This camera is a child of Other at z -10 and carries a ShakeScreen.
        var camera = Make("Main Camera", other, true, 0, 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<ShakeScreen>();
        // BG Level hangs under the camera at local z 10, so it sits at world z 0 and moves with
        // the camera; it shows the first background.
        var bgLevel = Make("BG Level", camera, true, 0, 0, 10);
        bgLevel.AddComponent<SpriteRenderer>().sprite = levelSprites[0];
        bgLevel.AddComponent<BG>().level = levelSprites;
        // Its 16 stars start hidden under an inactive NanaStar.
        var nanaStars = Make("NanaStar", bgLevel, false);
        for (int i = 0; i < 16; i++) Animated(Make("NanaStar (" + i + ")", nanaStars));

        var level = Make("Level");
        var background = Make("0 - Background", level);
        background.AddComponent<BG>().level = levelSprites;
        var scrolling = background.AddComponent<ScrollingScript>();
        scrolling.speed = new Vector2(1, 0);
        scrolling.direction = new Vector2(1, 0);
        scrolling.isLooping = true;
        // Three tiles, bg1 to bg3, at x 0, 17.8 and 35.6: one sprite width apart, so they meet
        // edge to edge.
        for (int i = 0; i < 3; i++) Make("bg" + (i + 1), background, true, 17.8f * i).AddComponent<SpriteRenderer>().sprite = levelSprites[0];
        // The player is a scene object, not a prefab: active, tagged Player, with a 1 by 0.5
        // sprite, a collider and a body.
        var player = Make("Player1", level);
        player.tag = "Player";
        player.AddComponent<SpriteRenderer>().sprite = new Sprite("Player", 1, 0.5f);
        player.AddComponent<PolygonCollider2D>();
        player.AddComponent<Rigidbody2D>();
        var flight = player.AddComponent<ScrollingScript>();
        flight.speed = new Vector2(2, 0);
        flight.direction = new Vector2(1, 0);
        // This ScrollingScript, speed 2 along +x, is the one linked to the camera, unlike the
        // looping background's.
        flight.isLinkedToCamera = true;
        var playerScript = player.AddComponent<PlayerScript>();
        // Fire1 and Fire2 are empty children of the player.
        Make("Fire1", player);
        Make("Fire2", player);
        playerScript.Guard = Make("Guard", player, false);
        // JStick is a hidden child of Level, not of the player.
        player.AddComponent<PlayerMovement>().JStick = Make("JStick", level, false);

        // Both helpers are filled in at the end, once the player, UI, pause menu and prefabs they
        // take exist.
        var script = Make("Script").AddComponent<GameController>();
        var effects = Make("Effects").AddComponent<SpecialEffectsHelper>();

        var ui = Make("UI");
        var upper = Make("UpperSide", ui);
        Label("Level", upper);
        Label("Score", upper);
        Label("CoinScore", upper);
        Picture("PlayerHealth", Make("player", upper));
        Picture("BossHealth", Make("boss", upper));
        // BossTime's Animator and the Completed label start disabled, the label already holding
        // its text.
        Make("BossTime", upper).AddComponent<Animator>().enabled = false;
        var completed = Label("Completed", upper);
        completed.text = "LEVEL COMPLETED";
        completed.enabled = false;
        // The power slider starts inactive, with an SPImage picture under it.
        var powerSlider = Make("SpecialPower", upper, false);
        powerSlider.AddComponent<Slider>();
        Picture("SPImage", powerSlider);

        var pause = Make("PauseMenu", null, false);
        // The pause menu starts hidden and is handed the in-game UI.
        pause.AddComponent<PauseMenuScript>().GameUI = ui;

        // LevelComplet stays active while its BG is hidden; the script's level field is that BG,
        // the box's parent, and it also gets the player, the UI and two star sprites.
        var levelComplete = Make("LevelComplet");
        var levelBox = Make("box", Make("BG", levelComplete, false));
        foreach (var name in new[] { "Score", "Coin", "Best" }) Label(name, levelBox);
        for (int i = 1; i <= 3; i++) Animated(Picture("Star" + i, levelBox).gameObject);
        var complete = levelComplete.AddComponent<LevelComplete>();
        complete.level = levelBox.transform.parent.gameObject;
        complete.Player = player;
        complete.GameUI = ui;
        complete.star1 = new Sprite("star1", 1, 1);
        complete.star2 = new Sprite("star2", 1, 1);

        // Unlike LevelComplet, GameOver itself starts inactive as well as its BG, which becomes
        // the script's Panel.
        var gameOver = Make("GameOver", null, false);
        var overBox = Make("box", Make("BG", gameOver, false));
        foreach (var name in new[] { "Score", "Coin", "Best" }) Label(name, overBox);
        var overScript = gameOver.AddComponent<GameOverScript>();
        overScript.GameUI = ui;
        overScript.Panel = overBox.transform.parent.gameObject;

        Make("FullAd").AddComponent<FullAds>();
        Make("PoolManager");
        // Thirteen sound objects, each with an AudioSource whose clip takes the object's name,
        // plus a ClickSound.
        foreach (var name in new[] { "PlayerBulletSound", "PlayerRocketSound", "PowerSound", "StarSound", "EnemyShotSound",
            "EnemyDestroySound", "BossComingSound", "BossShotSound", "BossDestroySound", "LowHealthSound",
            "LevelCompleteSound", "PlayerDestroySound", "GameOverSound" })
        {
            var sound = Make(name);
            sound.AddComponent<AudioSource>().clip = new AudioClip { name = name };
            sound.AddComponent<ClickSound>();
        }

        // The player's fields are set only now, after every prefab and the game-over screen exist;
        // each sprite set has 20 entries, the powers 4.
        playerScript.Bullet = bullet.transform;
        playerScript.Rocket = rocket.transform;
        playerScript.SmallPlayer = smallPlayer.transform;
        playerScript.gameOver = gameOver;
        playerScript.PowerSlider = powerSlider;
        playerScript.playerSprite = Sprites("Player", 20, 1, 0.5f);
        playerScript.BulletSprite = Sprites("Bullet", 20, 0.3f, 0.1f);
        playerScript.RocketSprite = Sprites("Rocket", 20, 0.5f, 0.2f);
        playerScript.SpecialPower = Sprites("Power", 4, 1, 1);
        playerScript.spawnWait = 0.1f;

        // Twenty boss entries, all the same boss prefab.
        script.Boss = Enumerable.Repeat(boss.transform, 20).ToArray();
        script.enemy = enemies;
        // Alien sprite sets of 7, 3 and 2, named Alien1-0, Alien1-1 and so on.
        script.alian1 = Sprites("Alien1-", 7, 1, 1);
        script.alian2 = Sprites("Alien2-", 3, 1, 1);
        script.alian3 = Sprites("Alien3-", 2, 1, 1);
        // bg takes the scrolling background, not BG Level.
        script.bg = background;
        script.player = player;
        script.GameUI = ui;
        script.PauseMenu = pause;

        // The three blasts have no collider and a duration of 0.5.
        effects.small = Shot("SmallBlast", "Untagged", 1, 1, 0.5f, false).transform;
        effects.mid = Shot("MidBlast", "Untagged", 1, 1, 0.5f, false).transform;
        effects.big = Shot("BigBlast", "Untagged", 1, 1, 0.5f, false).transform;
        // Star and the eight power pickups do collide; each power is tagged with its own name,
        // while Star is tagged CartoonStar.
        effects.Star = Shot("Star", "CartoonStar", 0.5f, 0.5f, 5).transform;
        effects.SpecialPower = new[] { "Two", "Three", "Five", "Shield", "ExtraPlayer", "ExtraCash", "Health", "Destroyer" }
            .Select(name => Shot(name, name, 0.6f, 0.6f, 5).transform).ToArray();
    }
}
