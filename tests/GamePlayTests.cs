using System;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static GameManager.MainStates;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the GamePlay scene as the example host builds it, typing its lines through
/// Host.Do, from PlayerPrefs of its own.
/// </summary>
public class GamePlayTests : IDisposable
{
    /// <summary>
    /// GetTempFileName creates an empty file; Start overwrites it with the test's prefs and Dispose
    /// removes it.
    /// </summary>
    readonly string prefsFile = Path.GetTempFileName();
    readonly StringWriter log = new StringWriter();

    public GamePlayTests()
    {
        // Redirects all console output, so Host.Status lines, unknown-command messages and every
        // Debug.Log land in this test's log.
        Console.SetOut(log);
        // Static fields outlive Engine.LoadScene, which only rebuilds objects, so a value left by
        // an earlier test would carry into this one.
        GUIManager.islevelselection = false;
        GUIManager.isadmrevideo = false;
        RewardedVideo_Admob.rewardBasedEventHandlersSet = false;
        // A fresh ad object drops event handlers subscribed by earlier tests' scenes, which would
        // otherwise still run when an ad is shown.
        RewardedVideoAd.Instance = new RewardedVideoAd();
    }

    public void Dispose()
    {
        File.Delete(prefsFile);
    }

    /// <summary>
    /// Starts as at launch from savedPrefs, a text of key=value lines that PlayerPrefs.Open parses
    /// with int.Parse; the default empty text yields no lines and so no saved progress.
    /// </summary>
    GUIManager Start(string savedPrefs = "")
    {
        File.WriteAllText(prefsFile, savedPrefs);
        // Application.Quit sets Engine.quit, and while it is set Host.Do runs no frames, so a test
        // that quit earlier must not block this one.
        Engine.quit = false;
        Host.Start(prefsFile);
        return GUIManager.Instance;
    }

    static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Host.Do(line);
    }

    /// <summary>
    /// Counts occurrences of call in the log: a log containing it twice splits into three pieces,
    /// giving 2.
    /// </summary>
    int Count(string call)
    {
        return log.ToString().Split(call).Length - 1;
    }

    static GameManager.MainStates State
    {
        get { return GameManager.Instance.mainstate; }
    }

    /// <summary>
    /// Reads the field named "level" + level + "lock" by reflection; Host.BuildGamePlay fills each
    /// public GameObject field of GUIManager with a blank object of the field's own name.
    /// </summary>
    static GameObject LevelLock(int level)
    {
        return (GameObject)typeof(GUIManager).GetField("level" + level + "lock").GetValue(GUIManager.Instance);
    }

    static bool ControllerOn(GameObject car)
    {
        return car.GetComponent<RCC_CarControllerV3>().enabled;
    }

    [Fact]
    public void Opening_with_new_prefs_shows_the_car_menu_and_every_lock()
    {
        GUIManager gui = Start();
        Do("wait 1");
        Assert.Equal(MENU, State);
        Assert.True(gui.jeepmenu.activeSelf && gui.mainMenuObj.activeSelf && gui.grageCarsArray[0].activeSelf);
        Assert.False(gui.levelpannel.activeSelf);
        Assert.All(Enumerable.Range(2, 14), level => Assert.True(LevelLock(level).activeSelf));
        Assert.True(gui.lock2.activeSelf && gui.lock3.activeSelf && gui.lock4.activeSelf && gui.lock5.activeSelf);
        Assert.Equal("0 $", ScoreManager.Instance.totalslevel.text);
    }

    [Fact]
    public void Opening_with_saved_progress_hides_the_locks_up_to_LevelLOcked_and_LockLevel()
    {
        // Saved LevelLOcked=4 should hide the locks of levels 2 to 4 and show 5 to 15; LockLevel=3
        // should hide lock2 and lock3 only.
        GUIManager gui = Start("LevelLOcked=4\nLockLevel=3\ntotalscore=900\n");
        Do("wait 1");
        Assert.All(Enumerable.Range(2, 14), level => Assert.Equal(level > 4, LevelLock(level).activeSelf));
        Assert.Equal(new[] { false, false, true, true }, new[] { gui.lock2, gui.lock3, gui.lock4, gui.lock5 }.Select(l => l.activeSelf));
        Assert.Equal(new[] { true, true, false, false }, gui.playlock.Select(p => p.activeSelf));
        Assert.Equal("900 $", ScoreManager.Instance.totalslevel.text);
    }

    [Fact]
    public void Next_and_Previous_move_between_cars_1_and_5()
    {
        GUIManager gui = Start();
        // Five presses from car 1 check that the selection stops at car 5 rather than wrapping or
        // failing.
        Do("Next", "Next", "Next", "Next", "Next");
        Assert.Equal(new[] { false, false, false, false, true }, gui.grageCarsArray.Select(c => c.activeSelf));
        Assert.True(gui.selection[4].activeSelf && gui.playselection[4].activeSelf && gui.previousButton.activeSelf);
        Assert.False(gui.nextButton.activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("SelectedPlayerCar"));
        Do("Previous", "Previous", "Previous", "Previous", "Previous");
        Assert.Equal(new[] { true, false, false, false, false }, gui.grageCarsArray.Select(c => c.activeSelf));
        Assert.True(gui.selection[0].activeSelf && gui.nextButton.activeSelf);
        Assert.False(gui.previousButton.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedPlayerCar"));
    }

    [Fact]
    public void Buying_a_car_takes_its_price_and_without_enough_money_takes_nothing()
    {
        // 4500 buys car 2 at 4000 and leaves 500, which is then too little for car 3 at 5000, so
        // the second press shows notenoughpoints and takes nothing.
        GUIManager gui = Start("totalscore=4500\n");
        Do("jeep2lock");
        Assert.Equal(500, ScoreManager.Instance.totalscore);
        Assert.Equal(500, PlayerPrefs.GetInt("totalscore"));
        Assert.Equal(2, PlayerPrefs.GetInt("LockLevel"));
        Assert.False(gui.lock2.activeSelf);
        Assert.True(gui.playlock[0].activeSelf);
        Do("jeep3lock");
        Assert.True(gui.notenoughpoints.activeSelf && gui.lock3.activeSelf);
        Assert.Equal(500, ScoreManager.Instance.totalscore);
        Do("ok");
        Assert.False(gui.notenoughpoints.activeSelf);
    }

    [Fact]
    public void Price_checks_at_their_edges()
    {
        // jeep2lock takes a total equal to its price; the other cars need more than theirs.
        foreach (var (car, price, money, bought) in new[] {
            ("jeep2lock", 4000, 3999, false), ("jeep2lock", 4000, 4000, true), ("jeep3lock", 5000, 5000, false), ("jeep3lock", 5000, 5001, true),
            ("jeep4lock", 6000, 6000, false), ("jeep4lock", 6000, 6001, true), ("jeep5lock", 7000, 7000, false), ("jeep5lock", 7000, 7001, true) })
        {
            // Each case starts a new scene from its own prefs; without a trailing newline the
            // single line still parses.
            GUIManager gui = Start("totalscore=" + money);
            Do(car);
            Assert.Equal(bought ? money - price : money, ScoreManager.Instance.totalscore);
            Assert.Equal(!bought, gui.notenoughpoints.activeSelf);
            // Buying sets LockLevel to the car's number, which is price/1000 - 2: 4000 gives 2 and
            // 7000 gives 5; an unbought car leaves the key absent, read here as 1.
            Assert.Equal(bought ? price / 1000 - 2 : 1, PlayerPrefs.GetInt("LockLevel", 1));
        }
    }

    [Fact]
    public void Menu_buttons_show_and_hide_their_panels()
    {
        GUIManager gui = Start();
        Do("levelpannels");
        Assert.True(gui.levelpannel.activeSelf);
        Assert.False(gui.jeepmenu.activeSelf);
        Do("levebackToselection");
        Assert.False(gui.levelpannel.activeSelf);
        Assert.True(gui.jeepmenu.activeSelf);
        Do("OnPlay");
        Assert.Equal(LEVELS, State);
        Assert.True(gui.levelsObj.activeSelf);
        Assert.False(gui.mainMenuObj.activeSelf);
        Do("OnHowToPlay");
        Assert.Equal(HOWTOPLAY, State);
        Assert.True(gui.howToPlayObj.activeSelf);
        Assert.False(gui.levelsObj.activeSelf);
        Do("selectionbacktomenue");
        Assert.Equal(MENU, State);
        Assert.True(gui.mainMenuObj.activeSelf);
        Assert.False(gui.jeepmenu.activeSelf || gui.howToPlayObj.activeSelf);
        gui.internetnotworking.SetActive(true);
        Do("oknetwoking");
        Assert.False(gui.internetnotworking.activeSelf);
    }

    [Fact]
    public void Escape_from_levels_or_how_to_play_goes_back_to_the_menu()
    {
        Start();
        foreach (string button in new[] { "OnPlay", "OnHowToPlay" })
        {
            Do(button, "Escape");
            Assert.Equal(MENU, State);
            Assert.True(GUIManager.Instance.mainMenuObj.activeSelf);
        }
    }

    [Fact]
    public void A_level_starts_after_the_loading_screen_and_counts_down()
    {
        GUIManager gui = Start();
        Do("level1");
        Assert.Equal(1, Count("AdsManager.ShowInterstitial"));
        Assert.True(gui.isloading.activeSelf);
        Do("wait 5");
        Assert.Equal(GAME, State);
        Assert.False(gui.isloading.activeSelf || gui.GamePlayObjects.activeSelf);
        Assert.True(gui.levelsArrayo[0].activeSelf && gui.gameHUDObj.activeSelf && ControllerOn(gui.playselection[0]));
        Assert.Equal("water", RenderSettings.skybox.name);
        Assert.Equal(new[] { true, false, false }, gui.allcames.Select(c => c.activeSelf));
        Assert.True(SoundManager.Instance.s1[2].isPlaying);
        Assert.Equal("03", gui.starttime.text);
        Do("wait 1");
        Assert.Equal("02", gui.starttime.text);
        Assert.Equal("04:58", gui.timer.text);
        // Host.Do rounds 1.5 seconds at 30 frames a second to 45 frames.
        Do("wait 1.5");
        Assert.Equal("GO", gui.starttime.text);
        Do("wait 1");
        Assert.Equal("", gui.starttime.text);
        Assert.True(gui.GamePlayObjects.activeSelf && gui.opponentcars.All(o => o.activeSelf));
    }

    [Fact]
    public void No_interstitial_when_removeads_is_set()
    {
        Start();
        PlayerPrefs.SetInt("removeads", 1);
        Do("level1");
        Assert.Equal(0, Count("AdsManager.ShowInterstitial"));
    }

    [Fact]
    public void Each_level_sets_its_time_limit_skybox_and_objects()
    {
        // Limits in seconds for levels 1 to 15, indexed by level - 1.
        int[] limits = { 300, 300, 200, 250, 250, 300, 250, 250, 300, 250, 250, 250, 250, 250, 250 };
        for (int level = 1; level <= 15; level++)
        {
            GUIManager gui = Start();
            Do("level" + level, "wait 5");
            // After the loading wait the clock may already have ticked, so the limit or one second
            // less is accepted.
            Assert.InRange(gui.time, limits[level - 1] - 1, limits[level - 1]);
            // Integer division picks the skybox in groups of five: level 7 gives 6 / 5 = 1, so
            // "flame".
            Assert.Equal(new[] { "water", "flame", "mountain" }[(level - 1) / 5], RenderSettings.skybox.name);
            Assert.True(gui.levelsArrayo[level - 1].activeSelf);
            Assert.Equal(level <= 8, gui.level1to8.activeSelf);
        }
    }

    [Fact]
    public void When_time_runs_out_the_game_is_over_and_frozen()
    {
        GUIManager gui = Start();
        // Level 3 allows 200 seconds; 5 seconds of loading plus 201 more run it past the limit.
        Do("level3", "wait 5", "wait 201");
        Assert.Equal(GAMEOVER, State);
        Assert.True(gui.gameOverObj.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(SoundManager.Instance.s1[0].mute);
        Assert.Equal(1, Count("AdsManager.ShowHeyzappAdmobUnityApplovinStartapp"));
    }

    [Fact]
    public void Game_over_ads_show_once_until_the_player_continues()
    {
        Start();
        // The second Gameover press must not show the ad again; after contin a new game over shows
        // it once more, making 2.
        Do("level1", "wait 5", "Gameover", "Gameover");
        Assert.Equal(1, Count("AdsManager.ShowHeyzappAdmobUnityApplovinStartapp"));
        Do("contin", "wait 5", "Gameover");
        Assert.Equal(2, Count("AdsManager.ShowHeyzappAdmobUnityApplovinStartapp"));
    }

    [Fact]
    public void Pause_and_resume_by_button_and_by_Escape()
    {
        GUIManager gui = Start();
        Do("level1", "wait 5");
        foreach (var (pause, resume) in new[] { ("OnPause", "OnResume"), ("Escape", "Escape") })
        {
            // 0.1 seconds rounds to 3 frames, enough for the pause to take effect before gui.time
            // is read.
            Do(pause, "wait 0.1");
            float held = gui.time;
            Assert.Equal(PAUSE, State);
            Assert.True(gui.pauseObj.activeSelf && SoundManager.Instance.s1[2].mute);
            Assert.Equal(0, Time.timeScale);
            // With timeScale 0, Engine.Frame sets Time.deltaTime to 0, so game time and Invoke
            // timers stand still for this second.
            Do("wait 1");
            Assert.Equal(held, gui.time);
            Do(resume, "wait 0.1");
            Assert.Equal(GAME, State);
            Assert.True(gui.gameHUDObj.activeSelf);
            Assert.False(SoundManager.Instance.s1[2].mute);
            Assert.Equal(1, Time.timeScale);
        }
    }

    [Fact]
    public void Continue_after_game_over_puts_the_car_back_and_returns_to_the_game()
    {
        GUIManager gui = Start();
        // Engine.Frame clears Input.pressed after each frame, so Escape here and in the pause test
        // counts as one press.
        Do("level1", "wait 8", "Gameover");
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        // Moves the tagged car away so that contin can be seen putting it back at
        // GUIManager.carpo.
        car.transform.position.x = 5;
        Do("contin");
        Assert.Equal(GUIManager.carpo, car.transform.position);
        Assert.True(gui.isloading.activeSelf);
        Assert.All(gui.opponentcars, o => Assert.False(o.activeSelf));
        Do("wait 5");
        Assert.Equal(GAME, State);
        Assert.True(gui.opponentcars.All(o => o.activeSelf));
        Assert.False(gui.isloading.activeSelf || SoundManager.Instance.s1[0].mute);
    }

    [Fact]
    public void Level_complete_adds_the_bonus_saves_the_total_and_unlocks_the_next_level()
    {
        GUIManager gui = Start("totalscore=100\n");
        Do("level1", "wait 5", "levelcomplwtwspeeb");
        Assert.True(gui.camcomplete.activeSelf && gui.camcomplete5.activeSelf);
        Assert.False(gui.allcames.Any(c => c.activeSelf) || gui.GamePlayObjects.activeSelf);
        Do("wait 2");
        Assert.Equal(LEVELCOMPLETE, State);
        Assert.True(gui.levelCompleteObj.activeSelf);
        Assert.False(ControllerOn(gui.playselection[0]));
        Assert.Equal(0, Time.timeScale);
        // Starting from 100, the asserted total of 400 shows a bonus of 300 from level 1, also
        // saved to the prefs file.
        Assert.Equal(400, ScoreManager.Instance.totalscore);
        Assert.Equal("300", ScoreManager.Instance.Bestscore.text);
        Assert.Contains("totalscore=400", File.ReadAllLines(prefsFile));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelLOcked"));
    }

    [Fact]
    public void Replaying_an_early_level_keeps_the_higher_best_score_and_the_open_levels()
    {
        Start("scorepref=500\nLevelLOcked=5\n");
        Do("level1", "wait 5", "levelcomplwtwspeeb", "wait 2");
        // Saved scorepref 500 is above this run's 300, and LevelLOcked 5 is above the 2 this level
        // would unlock; neither may drop.
        Assert.Equal("500", ScoreManager.Instance.Bestscore.text);
        Assert.Equal(500, PlayerPrefs.GetInt("scorepref"));
        Assert.Equal(5, PlayerPrefs.GetInt("LevelLOcked"));
    }

    [Fact]
    public void Completing_level_15_reloads_the_scene_into_the_level_panel()
    {
        // The returned GUIManager belongs to the first scene; after the reload GUIManager.Instance
        // must be a different object.
        GUIManager before = Start();
        Do("level15", "wait 5", "levelcomplwtwspeeb", "wait 2");
        Assert.NotSame(before, GUIManager.Instance);
        Assert.Equal(LEVELS, State);
        Assert.True(GUIManager.Instance.levelpannel.activeSelf);
    }

    [Fact]
    public void Next_level_reopens_the_level_panel_with_the_new_level_unlocked()
    {
        Start();
        Do("level1", "wait 5", "levelcomplwtwspeeb", "wait 2", "NextLevelplay");
        GUIManager gui = GUIManager.Instance;
        Assert.Equal(LEVELS, State);
        Assert.True(gui.levelpannel.activeSelf && gui.levelsObj.activeSelf && LevelLock(3).activeSelf);
        Assert.False(LevelLock(2).activeSelf);
        Assert.Equal("300 $", ScoreManager.Instance.totalslevel.text);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Restart_starts_the_same_level_again_with_the_same_car()
    {
        GUIManager before = Start();
        // Four Next presses select car 5 (index 4), and level 3 has a 200 second limit; both must
        // survive the reload that OnRestart asks for.
        Do("Next", "Next", "Next", "Next", "level3", "wait 5", "OnPause", "OnRestart", "wait 0.5");
        GUIManager gui = GUIManager.Instance;
        Assert.NotSame(before, gui);
        Assert.True(gui.isloading.activeSelf && gui.grageCarsArray[4].activeSelf);
        Do("wait 5");
        Assert.Equal(GAME, State);
        Assert.Equal(3, gui.levels);
        Assert.InRange(gui.time, 199, 200);
        Assert.True(ControllerOn(gui.playselection[4]));
    }

    [Fact]
    public void OnMenu_reloads_the_scene_into_the_car_menu_after_the_loading_screen()
    {
        GUIManager gui = Start();
        // Counted twice: once for level1 and once for OnMenu.
        Do("level1", "wait 5", "OnPause", "OnMenu");
        Assert.True(gui.isloading.activeSelf);
        Assert.Equal(2, Count("AdsManager.ShowInterstitial"));
        Do("wait 4");
        Assert.NotSame(gui, GUIManager.Instance);
        Assert.Equal(MENU, State);
        Assert.True(GUIManager.Instance.jeepmenu.activeSelf && GUIManager.Instance.mainMenuObj.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Quit_panel_No_goes_back_and_Yes_ends_the_run_with_progress_saved()
    {
        GUIManager gui = Start();
        Do("Next", "Escape");
        Assert.Equal(QUIT, State);
        Assert.True(gui.quitObj.activeSelf);
        Assert.Equal(1, Count("AdsManager.ShowStartappSplash"));
        Do("No");
        Assert.Equal(MENU, State);
        // Engine.quit is set only by Application.Quit, which also writes the prefs file, so the
        // restart below reads the car chosen by the single Next.
        Do("Escape", "Yes");
        Assert.True(Engine.quit);
        Engine.quit = false;
        // Starting again rereads the same file, as a second launch of the game would.
        Host.Start(prefsFile);
        Do("wait 0.1");
        Assert.Equal(2, GUIManager.Instance.JeepButtonCounter);
        Assert.True(GUIManager.Instance.grageCarsArray[1].activeSelf);
    }

    [Fact]
    public void Store_links_reach_OpenURL()
    {
        Start();
        Do("Rate", "Add11", "Add22");
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=com.example.developer", log.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game1", log.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game2", log.ToString());
    }

    [Fact]
    public void Scoreads_adds_300_to_the_run_and_the_rewarded_buttons_set_isadmrevideo()
    {
        Start();
        // Scoreads during the run raises the completed total to 600, 300 above the 300 a plain
        // level 1 gives.
        Do("level1", "wait 5", "Scoreads", "levelcomplwtwspeeb", "wait 2");
        Assert.Equal(600, ScoreManager.Instance.totalscore);
        Do("REwardedvideo");
        Assert.True(GUIManager.isadmrevideo);
        GUIManager.isadmrevideo = false;
        Do("Rewardedvideopp");
        Assert.True(GUIManager.isadmrevideo);
    }

    [Fact]
    public void Rewarded_video_loads_shows_and_rewards_and_its_handlers_are_set_once_a_run()
    {
        Start();
        Text info = Host.rewardedVideo.infoText;
        Assert.Equal("Instance Created", info.text);
        Do("Reward_Video_Load");
        Assert.Equal("Loaded", info.text);
        Do("Reward_Video_Show");
        Assert.Equal("Closed", info.text);
        Assert.True(log.ToString().IndexOf("OnAdRewarded") < log.ToString().IndexOf("OnAdClosed"));
        // ResetScene rebuilds the scene, giving a new infoText whose text starts empty.
        Do("ResetScene");
        Assert.NotSame(info, Host.rewardedVideo.infoText);
        Assert.Equal("", Host.rewardedVideo.infoText.text);
    }

    [Fact]
    public void Rewarded_video_show_with_nothing_loaded_changes_nothing()
    {
        Start();
        // RewardedVideoAd.Show returns at once when no ad is loaded, so no event is raised or
        // logged.
        Do("Reward_Video_Show");
        Assert.Equal("Instance Created", Host.rewardedVideo.infoText.text);
        Assert.DoesNotContain("OnAdOpening", log.ToString());
    }
}
