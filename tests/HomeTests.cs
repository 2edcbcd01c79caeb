// The jobs of the Home scene, then the rules they rest on.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each fact starts from App.Prefs, given any stored values it needs as name/value pairs. It then
/// drives the scene scripts through their button methods and moves time forward with Engine.Run in
/// seconds or Engine.Frame one frame at a time.
/// </summary>
public class HomeTests
{
    [Fact]
    public void Splash()
    {
        App.Prefs();
        App.Start(0);
        Engine.Run(1.5f);
        // At 1.5 seconds the fill amount must sit between 0.3 and 0.9, so the bar is visibly
        // partway and neither empty nor complete.
        Assert.InRange(App.Find("Loading/Image/Loading").GetComponent<Image>().fillAmount, 0.3f, 0.9f);
        var star = App.Find("Loading/Image/NanaStar/TamTamStar (0)").GetComponent<Animation>();
        Assert.True(star.isPlaying);
        foreach (AnimationState state in star) Assert.InRange(state.speed, 0.2f, 0.9f);
        Assert.Null(App.Find("Home"));
        // With 3.5 seconds gone in total, the loading screen must be gone and Home shown.
        Engine.Run(2);
        Assert.Null(App.Find("Loading"));
        Assert.NotNull(App.Find("Home"));

        // Coming back from PlayerSelection must show Home at once, with no second loading screen.
        // The two frames give the switch time to happen.
        App.Script<PlayerSelection>().HomeButton();
        Engine.Frame();
        Engine.Frame();
        Assert.NotNull(App.Find("Home"));
        Assert.Null(App.Find("Loading"));
    }

    [Fact]
    public void HomeSettings()
    {
        App.Prefs();
        Home home = App.Home();
        // These are the values Home must store when the preferences start empty.
        Assert.Equal("On", PlayerPrefs.GetString("Sound"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerInputControll"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal("Unlock", PlayerPrefs.GetString("UnlockLevel1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Lock0"));
        Assert.NotNull(App.Find("Home/SoundOn"));
        Assert.NotNull(App.Find("Home/TouchS"));

        home.SoundOnButton();
        home.TouchScreenController();
        Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerInputControll"));
        // After the toggles, the Home buttons follow the stored values: SoundOff replaces SoundOn
        // and JoyStickS replaces TouchS.
        home = App.Home();
        Assert.NotNull(App.Find("Home/SoundOff"));
        Assert.Null(App.Find("Home/SoundOn"));
        Assert.NotNull(App.Find("Home/JoyStickS"));
        Assert.Null(App.Find("Home/TouchS"));

        home.MenuButton1();
        Assert.True(App.Find("Home/MenuBG").GetComponent<Animation>().IsPlaying("SlideMenu"));
    }

    [Fact]
    public void Exit()
    {
        App.Prefs();
        Home home = App.Home();
        // Escape on Home opens the Exit dialog. noButton only closes it, and yesButton is what
        // sets Engine.Quit.
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.NotNull(App.Find("Exit"));
        home.noButton();
        Assert.Null(App.Find("Exit"));
        home.yesButton();
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void PlayAndLinks()
    {
        App.Prefs();
        App.Home();
        var headers = new HashSet<string>();
        bool straight = false;
        // PlayButton shows a popup only on some presses, so the loop keeps pressing until it has
        // seen three different popup headers and at least one press that went straight to
        // PlayerSelection. After 100 presses it gives up, and the checks after the loop then fail.
        for (int i = 0; i < 100 && (headers.Count < 3 || !straight); i++)
        {
            Home home = App.Script<Home>();
            home.PlayButton();
            if (App.Find("GamePopUp") != null)
            {
                headers.Add(App.Text("GamePopUp/Header/Text"));
                home.PopupYesButton();
                // The yes button writes an "open" line to App.Out, so only the newest line is
                // checked.
                Assert.StartsWith("open https://play.google.com/store/apps/details?id=", App.Out.ToString().TrimEnd().Split('\n')[^1]);
                home.PopupNoButton();
            }
            else straight = true;
            // With or without the popup, Play must leave Home and show PlayerSelection.
            Assert.NotNull(App.Find("PlayerSelection"));
            Assert.Null(App.Find("Home"));
            App.Script<PlayerSelection>().HomeButton();
            Engine.Frame();
            Engine.Frame();
        }
        Assert.Equal(3, headers.Count);
        Assert.True(straight);

        App.Script<Home>().PlayerButton();
        Assert.NotNull(App.Find("PlayerSelection"));
        App.Script<Home>().RateButton();
        App.Script<Home>().MoreButton();
        // The output must end with the rate link followed by the developer link, each on its own
        // line.
        Assert.Matches("open https://play.google.com/store/apps/details\\?id=\\S+\\nopen https://play.google.com/store/apps/developer\\?id=\\S+\\n$", App.Out.ToString());
    }

    [Fact]
    public void MusicAndSounds()
    {
        App.Prefs();
        App.Home();
        AudioSource music = App.Find("BGSound").GetComponent<AudioSource>();
        Assert.Equal("Home", music.clip.name);
        Assert.True(music.isPlaying);
        Assert.False(music.mute);
        App.Script<Home>().PlayerButton();
        Engine.Frame();
        // One BGSound object changes its clip as the player moves from Home (Home) to the shop
        // (Shop).
        Assert.Equal("Shop", music.clip.name);

        App.Script<PlayerSelection>().Play();
        Engine.Run(0.5f);
        Assert.Equal("Game", App.Scene);
        // After a scene load there must still be exactly one music object, carrying the Game clip.
        Assert.Single(Object.FindObjectsOfType<BGSound>());
        Assert.Equal("Game", music.clip.name);

        App.Script<GameController>().PauseButton();
        App.Script<PauseMenuScript>().OnHomeButtonClick();
        Engine.Run(0.5f);
        Assert.Single(Object.FindObjectsOfType<BGSound>());
        Assert.Equal("Home", music.clip.name);
    }

    [Fact]
    public void CraftChoice()
    {
        App.Prefs(("TotalCoins", 500));
        App.Home().PlayerButton();
        Engine.Frame();
        Assert.Equal("500", App.Text("PlayerSelection/bg/Coins/Text"));
        Assert.Equal("PLAYER 1", App.Text("PlayerSelection/bg/PlayerNo"));
        Image lock1 = App.Find("PlayerSelection/bg/Player1/Lock").GetComponent<Image>();
        Assert.True(lock1.enabled);

        var selection = App.Script<PlayerSelection>();
        selection.NextButton();
        Assert.Equal("PLAYER 2", App.Text("PlayerSelection/bg/PlayerNo"));
        // Player 2 is locked and costs 100 coins, so unlocking it takes the 500 coins down to 400.
        Assert.Equal("100 To UNLOCK PLAYER", App.Text("PlayerSelection/bg/Text"));
        selection.UnlockPlayer();
        Assert.Equal(1, PlayerPrefs.GetInt("Lock1"));
        Assert.False(lock1.enabled);
        Assert.Equal("400", App.Text("PlayerSelection/bg/Coins/Text"));
        selection.PrevButton();
        Assert.Equal("PLAYER 1", App.Text("PlayerSelection/bg/PlayerNo"));
        Engine.Run(0.2f);
        selection.NextButton();
        // Once unlocked, PLAYER 2 shows no unlock text.
        Assert.Equal("", App.Text("PlayerSelection/bg/Text"));
        // Each slide keeps Start's layout: the craft before at -300, the one after at +300.
        float X(int i) { return selection.Player[i].GetComponent<RectTransform>().anchoredPosition3D.x; }
        Engine.Run(0.2f);
        // Each Engine.Run(0.2f) lets the slide finish. With PLAYER 2 (index 1) selected, index 0
        // sits at -300, index 1 at 0 and index 2 at 300.
        Assert.Equal(new[] { -300f, 0f, 300f }, new[] { X(0), X(1), X(2) });
        selection.NextButton();
        Engine.Run(0.2f);
        selection.NextButton();
        Engine.Run(0.2f);
        // After two more Next presses, index 3 is centred. Index 0 stays at -600 instead of moving
        // to -900, so crafts two or more places behind stop at -600.
        Assert.Equal(new[] { -600f, -600f, -300f, 0f, 300f }, new[] { X(0), X(1), X(2), X(3), X(4) });
        selection.PrevButton();
        Engine.Run(0.2f);
        // One Prev press moves everything back 300, so index 4 goes from 300 to 600.
        Assert.Equal(new[] { -300f, 0f, 300f, 600f }, new[] { X(1), X(2), X(3), X(4) });
        selection.PrevButton();

        selection.Play();
        Engine.Run(0.2f);
        // Play stores the chosen index 1 and loads the game with the Player1 sprite.
        Assert.Equal(1, PlayerPrefs.GetInt("Player"));
        Assert.Equal("Game", App.Scene);
        Assert.Equal("Player1", App.Find("Player1").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void LevelChoice()
    {
        // Level 2 is unlocked, level 1 has two stars, and one level is complete. The WaitPlay
        // coroutine needs the 0.6 seconds to show the Level screen.
        App.Prefs(("UnlockLevel2", "Unlock"), ("Star1", 2), ("TotalLevelCompleted", 1));
        App.Home().StartCoroutine("WaitPlay");
        Engine.Run(0.6f);
        Assert.NotNull(App.Find("Level"));
        Assert.Null(App.Find("Home"));
        Assert.False(App.Find("Level/bg/Level1/lock").GetComponent<Image>().enabled);
        Assert.False(App.Find("Level/bg/Level2/lock").GetComponent<Image>().enabled);
        Assert.True(App.Find("Level/bg/Level3/lock").GetComponent<Image>().enabled);
        Assert.True(App.Find("Level/bg/Level1/star2").GetComponent<Image>().enabled);
        // Two stars switch on star2 but leave star3 off.
        Assert.False(App.Find("Level/bg/Level1/star3").GetComponent<Image>().enabled);

        App.Script<LevelSelection>().PlayButton();
        Engine.Run(0.1f);
        Assert.Equal("Game", App.Scene);
        // With these values, PlayButton starts level 2.
        Assert.Equal("LEVEL 2", App.Text("UI/UpperSide/Level"));
    }

    [Fact]
    public void CoinScreen()
    {
        App.Prefs(("TotalCoins", 250));
        App.Home();
        var coins = App.Script<CoinScreen>();
        // BackButton hides the coin screen and shows PlayerSelection again. The stored 250 coins
        // must appear in the score text.
        coins.BackButton();
        Assert.NotNull(App.Find("PlayerSelection"));
        Assert.False(coins.gameObject.activeSelf);
        Assert.Equal("250", App.Text("Score/Text"));
    }

    [Fact]
    public void Ads()
    {
        App.Prefs();
        App.Home();
        // Home shows the banner when it loads.
        Assert.Contains("banner YOUR_BANNER_AD_UNIT_ID shown\n", App.Out.ToString());
        PlayerPrefs.SetInt("AdsFree", 1);
        Engine.Frame();
        Engine.Frame();
        // Setting AdsFree while the scene runs must hide the banner and then destroy it, in that
        // order, within two frames.
        Assert.EndsWith("banner hidden\nbanner destroyed\n", App.Out.ToString());
    }

    [Fact]
    public void LeaderboardAndStoreLinks()
    {
        App.Prefs();
        App.Start(0);
        var center = App.Script<GameCenter>();
        Assert.False(Social.localUser.authenticated);
        // The first press only signs the user in and shows no leaderboard. The second press opens
        // it.
        center.GameCenteButton();
        Assert.True(Social.localUser.authenticated);
        Assert.DoesNotContain("leaderboard", App.Out.ToString());
        center.GameCenteButton();
        center.HighScore_ReportScore(120);
        center.RateButton();
        center.MoreButton();
        // Output must end with the leaderboard, then the 120 score report, then the rate link,
        // then the developer link.
        Assert.EndsWith("leaderboard\nscore 120 to YOUR_LEADERBOARD_ID\nopen https://play.google.com/store/apps/details?id=com.example.game\n"
            + "open https://play.google.com/store/apps/developer?id=Example+Studio\n", App.Out.ToString());

        // Reloading the scene keeps the sign-in.
        App.Start(0);
        Engine.Frame();
        Assert.True(Social.localUser.authenticated);
    }

    [Fact]
    public void SoundOffMutesMusicAndEffects()
    {
        App.Prefs(("Sound", "Off"));
        App.Home().PlayerButton();
        Engine.Frame();
        AudioSource music = App.Find("BGSound").GetComponent<AudioSource>();
        // With Sound set to Off, the music is muted in the shop and stays muted in the game, and
        // so is the bullet sound.
        Assert.True(music.mute);
        App.Script<PlayerSelection>().Play();
        Engine.Run(0.2f);
        Assert.True(music.mute);
        Assert.True(App.Find("PlayerBulletSound").GetComponent<AudioSource>().mute);
        // Switching Sound back to On must unmute both sources within one frame, without a scene
        // load.
        PlayerPrefs.SetString("Sound", "On");
        Engine.Frame();
        Assert.False(music.mute);
        Assert.False(App.Find("PlayerBulletSound").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void LockedLevelOpensTheBuyDialog()
    {
        App.Prefs(("UnlockLevel4", "Unlock"));
        App.Home().StartCoroutine("WaitPlay");
        Engine.Run(0.6f);
        var levels = App.Script<LevelSelection>();
        // Only level 4 is unlocked, so choosing level 3 opens BuyDialog. The scene stays Home and
        // CurrentLevel stays 1.
        levels.SelectLevel(3);
        Engine.Frame();
        Assert.NotNull(App.Find("Level/BuyDialog"));
        Assert.Equal("Home", App.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));

        // Escape on the Level screen closes it and returns to PlayerSelection.
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.NotNull(App.Find("PlayerSelection"));
        Assert.Null(App.Find("Level"));

        // The unlocked level 4 loads directly, even though the Level screen is already closed.
        levels.SelectLevel(4);
        Engine.Run(0.1f);
        Assert.Equal("LEVEL 4", App.Text("UI/UpperSide/Level"));
    }

    [Fact]
    public void AdsFreeShowsNoAd()
    {
        App.Prefs(("AdsFree", 1));
        App.Home();
        Assert.DoesNotContain("banner", App.Out.ToString());
        // Health is set to 0 so the level ends. Three seconds later the game is stopped with
        // timeScale 0, and AdsFree must have stopped both the banner and the interstitial.
        App.Level(1, 0, ("AdsFree", 1)).playerHealth = 0;
        Engine.Run(3);
        Assert.Equal(0, Time.timeScale);
        Assert.DoesNotContain("interstitial", App.Out.ToString());
    }
}
