/*
 * Drives the example's scene through Program.Command and checks the game's state on the engine's
 * frame clock of 0.02 s per frame. The constructor gives every test a freshly built scene, empty
 * PlayerPrefs and Time.timeScale 1, because all of these are static and shared, which is also why
 * the tests run one at a time. Run captures what the commands print, so sounds and ad requests are
 * asserted as text. Most timings are bracketed between two waits, e.g. still shown after 0.4 s and
 * gone after 0.5 s.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a first run of the example's scene and sends commands as the example does.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Not cached: BottleRefillsToThreeUnlessAboveFourAndSlowsTimeOnce loads the scene a second
    /// time, and each build creates a new GuiManger.
    /// </summary>
    GuiManger gui
    {
        get { return GuiManger.GUIManagerInstance; }
    }

    /// <summary>
    /// Clearing the prefs first makes each load a first run. Engine.Load drops the objects,
    /// routines and unstarted behaviours of the previous test; Engine.time keeps running, which
    /// does not matter because due times are relative to it.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Engine.Load(Program.BuildScene);
    }

    /// <summary>
    /// Console.Out is restored in finally so that a throwing command does not leave the output
    /// redirected; the result holds every AudioSource.Play and Debug.Log line the commands printed.
    /// </summary>
    static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Program.Command(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    // First run: the clock starts at 6.2 s and shows 00:01 at 7.2 s; play is on at 7.7 s.
    void Play()
    {
        // PlayButton's frame plus 400 waited frames end about 8.02 s after the press.
        Run("PlayButton", "wait 8");
    }

    void GameOver()
    {
        // The game-over panel appears 5 s after a fall, so this wait ends on it at 5.02 s.
        Run("fall", "wait 5");
    }

    [Fact]
    public void MenuAtStart()
    {
        // Every GamePanal is built hidden, so the menu was turned on during the load itself,
        // before any frame.
        Assert.Equal(new[] { true, false, false, false, false, false, false, false }, gui.GamePanal.Select(p => p.activeSelf));
        // No frame has run yet, so these waits count from the load: logo1 appears between 0.4 and
        // 0.5 s, logo2 by 1.0 s, play by 2.0 s and the three buttons by 2.5 s.
        Run("wait 0.4");
        Assert.False(gui.logo1.activeSelf);
        Run("wait 0.1");
        Assert.True(gui.logo1.activeSelf);
        Assert.False(gui.logo2.activeSelf);
        Run("wait 0.5");
        Assert.True(gui.logo2.activeSelf);
        Run("wait 1");
        Assert.True(gui.play.activeSelf);
        Assert.False(gui.but3.activeSelf);
        Run("wait 0.5");
        Assert.True(gui.but1.activeSelf && gui.but2.activeSelf && gui.but3.activeSelf);
        // A first run writes every key, with only BgSound and Allsound set to 1.
        string[] keys = { "HighScore", "LevelUp", "TotalCoin", "BTime", "BgSound", "Theme", "Allsound" };
        Assert.True(keys.All(PlayerPrefs.HasKey));
        Assert.Equal(new[] { 0, 0, 0, 0, 1, 0, 1 }, keys.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void PlayShowsInstructionsFirstThenStartsAtOnce()
    {
        // The press frame plus 205 more make about 4.12 s: the menu is gone and the instructions
        // show, and 0.1 s later the second instruction text replaces them.
        Run("PlayButton", "wait 4.1");
        Assert.False(gui.GamePanal[0].activeSelf);
        Assert.True(gui.GamePanal[3].activeSelf && gui.InstructionText.gameObject.activeSelf && gui.moblieDevice.activeSelf);
        Run("wait 0.1");
        Assert.False(gui.InstructionText.gameObject.activeSelf || gui.moblieDevice.activeSelf);
        Assert.True(gui.InstructionText1.gameObject.activeSelf);
        // At 6.22 s the blocks are up without the ball, at 6.72 s the ball shows, and only at 7.72
        // s does play start with the pause button enabled and the clock at 00:01.
        Run("wait 2");
        Assert.True(gui.GameBlocks.activeSelf);
        Assert.False(gui.Ball.activeSelf);
        Run("wait 0.5");
        Assert.True(gui.Ball.activeSelf);
        Assert.False(gui.IsGameStart || gui.Puasebutton.interactable || gui.StartPartical.activeSelf);
        Run("wait 1");
        Assert.True(gui.IsGameStart && gui.Puasebutton.interactable && gui.StartPartical.activeSelf);
        Assert.Equal("00:01", gui.TimeText.text);

        // A second Play in the same run skips the instructions: blocks at once, the ball after 0.5
        // s and 00:01 about a second after the press.
        Run("HomeButt", "PlayButton");
        Assert.True(gui.GameBlocks.activeSelf);
        Assert.False(gui.Ball.activeSelf);
        Run("wait 0.5");
        Assert.True(gui.Ball.activeSelf);
        Run("wait 0.5");
        Assert.Equal("00:01", gui.TimeText.text);
    }

    [Fact]
    public void ClockCountsAndLevelsUpAtThirty()
    {
        // HomeButt ends the first run, so the timings checked here come from the second, whose
        // clock starts at the press: 00:09 after about 9.02 s.
        Run("PlayButton", "wait 7", "HomeButt", "PlayButton", "wait 9");
        Assert.Equal("00:09", gui.TimeText.text);
        Run("wait 20");
        Assert.Equal("00:29", gui.TimeText.text);
        Assert.False(gui.levelupPanal.gameObject.activeSelf);
        // Crossing 00:30 raises the level once: GameSpeed goes from 1 to 1.1, BallSpeed from 1000
        // to 1005 and bounciness from 0.6 to 0.59, and the level-up text is hidden again within 1
        // s.
        Run("wait 1");
        Assert.Equal("00:30", gui.TimeText.text);
        Assert.True(gui.levelupPanal.gameObject.activeSelf);
        Assert.Equal("Level Up 1", gui.levelupPanal.text);
        Assert.Equal(1.1f, gui.GameSpeed, 4);
        Assert.Equal("1.1", gui.SpeedTset.text);
        Assert.Equal(1005f, gui.BallSpeed);
        Assert.Equal(0.59f, gui.Ball.collider.material.bounciness, 4);
        Run("wait 1");
        Assert.False(gui.levelupPanal.gameObject.activeSelf);
        Run("wait 28");
        Assert.Equal("00:59", gui.TimeText.text);
        Run("wait 1");
        Assert.Equal("01:00", gui.TimeText.text);
        Run("wait 1");
        Assert.Equal("01:01", gui.TimeText.text);
    }

    [Fact]
    public void LevelUpStepsAreTenthsUpToOnePointFourThenFiftiethsAndNoneFromFour()
    {
        Play();
        // Each debug value is applied by the button sent after it. From 1.4 the level-up at 00:30
        // adds a tenth for 1.5, from 1.41 the next 60 s add 0.02 for 1.43, and at 4 nothing
        // changes. Two level-ups in all give levelValue 2 and BallSpeed 1000 + 2 × 5 = 1010.
        Run("set GameSpeedDebu 1.4", "GameSpeed", "wait 29");
        Assert.Equal(1.5f, gui.GameSpeed, 4);
        Run("set GameSpeedDebu 1.41", "GameSpeed", "wait 60");
        Assert.Equal(1.43f, gui.GameSpeed, 4);
        Run("set GameSpeedDebu 4", "GameSpeed", "wait 60");
        Assert.Equal(4f, gui.GameSpeed);
        Assert.Equal(2, gui.levelValue);
        Assert.Equal(1010f, gui.BallSpeed);
    }

    [Fact]
    public void PauseFreezesAndResumeGoesOn()
    {
        Play();
        // Pausing makes the ball kinematic without gravity and holds the clock at 00:01 through 5
        // s; after Resume, 10 s take it to 00:11.
        Run("Pause_Butt");
        Assert.True(gui.GamePanal[4].activeSelf);
        Assert.True(gui.Ball.rigidbody.isKinematic);
        Assert.False(gui.Ball.rigidbody.useGravity);
        Run("wait 5");
        Assert.Equal("00:01", gui.TimeText.text);
        Run("Resume_Butt", "wait 10");
        Assert.False(gui.GamePanal[4].activeSelf);
        Assert.False(gui.Ball.rigidbody.isKinematic);
        Assert.True(gui.Ball.rigidbody.useGravity);
        Assert.Equal("00:11", gui.TimeText.text);
    }

    [Fact]
    public void OneClockChainAfterQuickResumeOrDebugClose()
    {
        Play();
        // Resuming at once or closing the debug panel must not start a second clock: 10 s must add
        // exactly 10 to the display.
        Run("Pause_Butt", "Resume_Butt", "wait 10");
        Assert.Equal("00:11", gui.TimeText.text);
        Run("DebugShow", "PanalClose", "wait 10");
        Assert.Equal("00:21", gui.TimeText.text);
    }

    [Fact]
    public void SettingsSwitchSoundAndMusicAndKeepThem()
    {
        // Sound and music off swap each on-control for its off-control, and that state survives
        // the way back, with its 2.5 s menu intro, and two HomeButt presses; turning both on
        // restores everything.
        Run("SettingButton");
        Assert.True(gui.GamePanal[1].activeSelf);
        Assert.False(gui.GamePanal[0].activeSelf);
        Run("SoundButtonOn", "MusicOn");
        Assert.False(gui.AllSound.activeSelf || gui.soundOnButt.activeSelf || gui.BgSound.activeSelf || gui.musicOnButt.activeSelf);
        Assert.True(gui.soundOffButt.activeSelf && gui.musicOffButt.activeSelf);
        Run("SettingBackButton", "wait 2.5");
        Assert.True(gui.GamePanal[0].activeSelf && gui.but3.activeSelf);
        Assert.False(gui.GamePanal[1].activeSelf);
        Run("HomeButt", "HomeButt");
        Assert.False(gui.AllSound.activeSelf || gui.BgSound.activeSelf);
        Assert.True(gui.soundOffButt.activeSelf && gui.musicOffButt.activeSelf);
        Run("SoundButtonOff", "musicOff", "HomeButt");
        Assert.True(gui.AllSound.activeSelf && gui.BgSound.activeSelf && gui.soundOnButt.activeSelf && gui.musicOnButt.activeSelf);
    }

    [Fact]
    public void SettingsDuringPauseReturnToTheGame()
    {
        Play();
        // Opening settings from the pause hides the whole game, and SettingBackButton then returns
        // to the paused game, not to the menu.
        Run("Pause_Butt", "Pasusesound");
        Assert.False(gui.Ball.activeSelf || gui.GameBlocks.activeSelf || gui.GamePanal[3].activeSelf || gui.GamePanal[4].activeSelf);
        Assert.True(gui.GamePanal[1].activeSelf);
        Run("SettingBackButton");
        Assert.True(gui.Ball.activeSelf && gui.GameBlocks.activeSelf && gui.GamePanal[3].activeSelf && gui.GamePanal[4].activeSelf);
        Assert.False(gui.GamePanal[1].activeSelf || gui.GamePanal[0].activeSelf);
    }

    [Fact]
    public void ThemesSwitchAndAreKept()
    {
        // Night shows its radio mark and hides the day mark and the background sprite, and keeps
        // through HomeButt. Day then close sets isBack on the popup's Animator child from
        // BuildScene; the popup hides between 0.4 and 0.5 s, and Theme is stored as 0.
        Run("ThemeButton", "NightTheme");
        Assert.True(gui.ThemesPopup.activeSelf && gui.RadioButtNight.activeSelf);
        Assert.False(gui.RadioButday.activeSelf || gui.ThemsBackSprite.activeSelf);
        Run("HomeButt");
        Assert.True(gui.RadioButtNight.activeSelf);
        Assert.False(gui.ThemsBackSprite.activeSelf);
        Run("ThemeButton", "DayTheme", "ThemePopupClose");
        Assert.True(gui.RadioButday.activeSelf && gui.ThemsBackSprite.activeSelf);
        Assert.False(gui.RadioButtNight.activeSelf);
        Assert.True(gui.ThemesPopup.transform.GetChild(0).GetComponent<Animator>().GetBool("isBack"));
        Run("wait 0.4");
        Assert.True(gui.ThemesPopup.activeSelf);
        Run("wait 0.1");
        Assert.False(gui.ThemesPopup.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Theme"));
    }

    [Fact]
    public void InfoPanelsOpenAndCloseAfterHalfASecond()
    {
        // Each tuple holds the open button, the close button and the panel; every panel is still
        // up 0.4 s after its close and gone by 0.5 s.
        foreach (var panal in new[] { Tuple.Create("ShopButton", "ShopCloseButton", gui.GamePanal[2]), Tuple.Create("HelpButton", "HelpBackButton", gui.HelpPanal),
            Tuple.Create("AboutsUs", "AboutsUsClose", gui.Aboutuspanal), Tuple.Create("GameOverShare", "GameOverShareClose", gui.ScorePostPanal) })
        {
            Run(panal.Item1);
            Assert.True(panal.Item3.activeSelf);
            Run(panal.Item2, "wait 0.4");
            Assert.True(panal.Item3.activeSelf);
            Run("wait 0.1");
            Assert.False(panal.Item3.activeSelf);
        }
    }

    [Fact]
    public void ExitPromptNoClosesYesQuits()
    {
        Run("ExitButton");
        Assert.True(gui.GamePanal[7].activeSelf);
        Run("ExitNoButton", "wait 0.5");
        Assert.False(gui.GamePanal[7].activeSelf);
        // Engine.quit is set only by Application.Quit, so this shows that the yes button reaches
        // it.
        Run("ExitButton", "ExitYesButton");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void BackKeyOpensExitDuringPlayAndLeavesSettings()
    {
        Play();
        // Escape during play opens the exit prompt and pauses: the clock stays at 00:01 for 3 s,
        // and after ExitNoButton 3 s more bring it to 00:04.
        Run("escape");
        Assert.True(gui.GamePanal[7].activeSelf);
        Assert.True(gui.Ball.rigidbody.isKinematic && gui.IsGameTimePause);
        Run("wait 3");
        Assert.Equal("00:01", gui.TimeText.text);
        Run("ExitNoButton", "wait 3");
        Assert.Equal("00:04", gui.TimeText.text);
        Assert.False(gui.GamePanal[7].activeSelf);

        // In settings the same key goes back to the menu instead.
        Run("HomeButt", "SettingButton", "escape");
        Assert.True(gui.GamePanal[0].activeSelf);
        Assert.False(gui.GamePanal[1].activeSelf);
    }

    [Fact]
    public void HomeShowsTheMenuWithSavedResults()
    {
        Play();
        // OpstDmd scores 5 and Coin adds one coin; after game over, the menu shows them as best
        // score and coins, with level 0 because no level-up happened.
        Run("hit OpstDmd", "hit Coin");
        GameOver();
        Run("HomeButt");
        Assert.True(gui.GamePanal[0].activeSelf);
        Assert.False(gui.GamePanal[3].activeSelf || gui.GameOver_panal.activeSelf);
        Assert.Equal("5", gui.BestScore.text);
        Assert.Equal("0", gui.GameoverHighlevel.text);
        Assert.Equal("1", gui.CoinText.text);
    }

    [Fact]
    public void RestartPlaysAtOnceAndClearsItsFlag()
    {
        Play();
        // Restarting from the pause skips the menu, and IsRestartGame is already back to 0 when
        // its frame ends; after game over, Restart_GameOver brings the blocks back, and HomeButt
        // hides them again.
        Run("Pause_Butt", "Restart_Butt");
        Assert.False(gui.GamePanal[0].activeSelf || gui.GamePanal[4].activeSelf);
        Assert.True(gui.GamePanal[3].activeSelf && gui.GameBlocks.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("IsRestartGame"));
        Run("wait 0.5");
        Assert.True(gui.Ball.activeSelf);
        GameOver();
        Run("Restart_GameOver");
        Assert.True(gui.GameBlocks.activeSelf);
        Assert.False(gui.GameOver_panal.activeSelf);
        Run("HomeButt");
        Assert.True(gui.GamePanal[0].activeSelf);
        Assert.False(gui.GameBlocks.activeSelf);
    }

    [Fact]
    public void HitsScoreCoinAndPowers()
    {
        Play();
        // Moving the ball to y -12 lets the test see the score text and the particle placed at the
        // hit point.
        gui.Ball.transform.position = new Vector3(0, -12, 0);
        // OpsRuby scores 3 with clip 1 and particle 0; OpstDmd adds 5 for 8 with clip 0 and
        // particle 1; Coin adds one coin with clip 2 and particle 2.
        string output = Run("hit OpsRuby");
        Assert.Equal("3", gui.ScoreText.text);
        Assert.Equal(-12, gui.ObstracalText.transform.position.y);
        Assert.True(gui.ObstracalTextChild.animation.isPlaying);
        Assert.True(gui.OpstcalParticalPrefab[0].activeSelf);
        Assert.Equal(-12, gui.OpstcalParticalPrefab[0].transform.position.y);
        Assert.Contains("OpstcalSound[1]", output);
        // Last finds the newest object of that name, the one Command just made; a matched obstacle
        // ends up inactive.
        Assert.False(Engine.objects.Last(o => o.name == "OpsRuby").activeSelf);
        output = Run("hit OpstDmd");
        Assert.Equal("8", gui.ScoreText.text);
        Assert.True(gui.ObstracalTextChild100.animation.isPlaying && gui.OpstcalParticalPrefab[1].activeSelf);
        Assert.Contains("OpstcalSound[0]", output);
        output = Run("hit Coin");
        Assert.Equal("1", gui.CoinText.text);
        Assert.True(gui.OpstcalParticalPrefab[2].activeSelf);
        Assert.Contains("OpstcalSound[2]", output);
        // The bottle leaves three charges and makes GameUIPanal interactable; bottle and magnet
        // each set flag1 and powAni, use clips 3 and 4, and end up inactive.
        output = Run("HidePowerTouch", "hit BottelPow");
        GameObject bottle = Engine.objects.Last(o => o.name == "BottelPow");
        Assert.Equal(3, gui.RemainingHidePower);
        Assert.True(gui.GameUIPanal.interactable && bottle.GetComponent<opstcalMove>().flag1 && bottle.GetComponent<Animator>().GetBool("powAni"));
        Assert.True(gui.OpstcalParticalPrefab[3].activeSelf);
        Assert.Contains("OpstcalSound[3]", output);
        Assert.False(bottle.activeSelf);
        output = Run("hit MegPow");
        GameObject magnet = Engine.objects.Last(o => o.name == "MegPow");
        Assert.True(gui.MegnaticPower && magnet.GetComponent<opstcalMove>().flag1 && magnet.GetComponent<Animator>().GetBool("powAni"));
        Assert.Contains("OpstcalSound[4]", output);
        Assert.False(magnet.activeSelf);
    }

    [Fact]
    public void BottleRefillsToThreeUnlessAboveFourAndSlowsTimeOnce()
    {
        // Set before a second load so the new scene starts with 5 charges; the bottle keeps 5
        // rather than refilling to 3.
        PlayerPrefs.SetInt("MagicTap", 5);
        Engine.Load(Program.BuildScene);
        Play();
        Run("hit BottelPow");
        Assert.Equal(5, gui.RemainingHidePower);
        // The slow motion ends after 0.5 s of game time. At 0.02 × 0.2 = 0.004 s per frame that is
        // 125 frames: time is still slowed after 121 frames, 2.42 s of waiting, and back to 1
        // after 126. A second bottle no longer slows time.
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(gui.ObstracalTapTextChild.animation.isPlaying);
        Run("wait 2.4");
        Assert.Equal(0.2f, Time.timeScale);
        Run("wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Run("hit BottelPow");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void MagneticPowerLastsTenSecondsFromTheLastPickup()
    {
        Play();
        // The second pickup restarts the 10 s: the power is still on at 12 s, 6 s after it, and
        // off by 16 s.
        Run("hit MegPow", "wait 6", "hit MegPow", "wait 6");
        Assert.True(gui.MegnaticPower);
        Run("wait 4");
        Assert.False(gui.MegnaticPower);
    }

    [Fact]
    public void MagicTapNeedsCharges()
    {
        Play();
        // Without charges the tap leaves GameUIPanal non-interactable and powerClick false; after
        // a bottle it sets both.
        Run("HidePowerTouch");
        Assert.False(gui.GameUIPanal.interactable);
        Assert.False(gui.powerClick);
        Run("hit BottelPow", "HidePowerTouch");
        Assert.True(gui.GameUIPanal.interactable);
        Assert.True(gui.powerClick);
    }

    [Fact]
    public void FallOffersAContinueThenEndsTheGame()
    {
        Play();
        // A fall keeps the speed in current_Speed and puts GameSpeed, BallSpeed and bounciness
        // back to 1, 1000 and 0.6, then pauses on the save-me panel's first view. Game over
        // follows at 5.02 s, not at 4.92 s, with the clock held at 00:01.
        Run("set GameSpeedDebu 1.5", "GameSpeed", "fall");
        Assert.Equal(1.5f, gui.current_Speed);
        Assert.Equal(1f, gui.GameSpeed);
        Assert.Equal(1000f, gui.BallSpeed);
        Assert.Equal(0.6f, gui.Ball.collider.material.bounciness);
        Assert.True(gui.SaveMePanal.activeSelf && gui.SaveMEInternalPanal[0].activeSelf);
        Assert.False(gui.SaveMEInternalPanal[1].activeSelf);
        Assert.True(gui.Ball.rigidbody.isKinematic && gui.IsGameTimePause);
        Run("wait 4.9");
        Assert.False(gui.GameOver_panal.activeSelf);
        Run("wait 0.1");
        Assert.True(gui.GameOver_panal.activeSelf);
        Assert.Equal("00:01", gui.TimeText.text);
    }

    [Fact]
    public void ContinueIsPaidWithFiftyCoinsAndRefusedBelow()
    {
        Play();
        // 49 coins are one short: SaveMeButton shows the second view and holds off game over even
        // after 6 s. Once that message is closed, the game ends between 0.72 and 0.82 s.
        Run(Enumerable.Repeat("hit Coin", 49).ToArray());
        Run("fall", "SaveMeButton", "wait 6");
        Assert.True(gui.SaveMEInternalPanal[1].activeSelf);
        Assert.False(gui.SaveMEInternalPanal[0].activeSelf || gui.GameOver_panal.activeSelf);
        Run("SaveMeMsgClose", "wait 0.7");
        Assert.False(gui.SaveMePanal.activeSelf || gui.GameOver_panal.activeSelf);
        Run("wait 0.1");
        Assert.True(gui.GameOver_panal.activeSelf);

        // The second run's coin makes 50, and paying leaves 0. The camera follows the ball to y
        // -40, play resumes at once, and the clock, held at 00:01 during the fall, reads 00:07 6 s
        // later.
        Run("HomeButt", "PlayButton", "wait 1", "hit Coin", "set GameSpeedDebu 1.5", "GameSpeed", "fall");
        gui.Ball.transform.position = new Vector3(0, -40, 0);
        Run("SaveMeButton");
        Assert.Equal(0, gui.Total_coin);
        Assert.Equal("0", gui.CoinText.text);
        Assert.Equal("0", gui.Total_coinText.text);
        Assert.False(gui.SaveMePanal.activeSelf || gui.Ball.rigidbody.isKinematic);
        Assert.Equal(-40, gui.camera.position.y);
        Assert.True(gui.IsGameStart && gui.isSaveme);
        Run("wait 6");
        Assert.False(gui.GameOver_panal.activeSelf);
        Assert.Equal("00:07", gui.TimeText.text);
        Run("wait 6");
        // From the reset value of 1 the speed then climbs to 1.01 and 1.02.
        Assert.Equal(1.01f, gui.GameSpeed, 4);
        Run("wait 10");
        Assert.Equal(1.02f, gui.GameSpeed, 4);
    }

    [Fact]
    public void GameOverShowsResultsAndKeepsOnlyBetterBests()
    {
        Play();
        // PlayerTime is set to 31 directly, and wait 30 crosses 00:30 for level 1. The results
        // show score 5, time 00:31 and level 1, request an interstitial, and store 5, 1 and 31 as
        // the bests.
        gui.PlayerTime = 31;
        Run("hit OpstDmd", "wait 30");
        string output = Run("fall", "wait 5");
        Assert.True(gui.GameOver_panal.activeSelf);
        Assert.Equal("5", gui.GameOverScoreText.text);
        Assert.Equal("00:31", gui.GameOverTime.text);
        Assert.Equal("1", gui.GameoverHighlevel.text);
        Assert.Contains("interstitial", output);
        Assert.Equal("31", gui.best_TimeText.text);
        Assert.Equal(new[] { 5, 1, 31 }, new[] { PlayerPrefs.GetInt("HighScore"), PlayerPrefs.GetInt("LevelUp"), PlayerPrefs.GetInt("BTime") });
        Run("Close_GameOVer");
        Assert.False(gui.GameOver_panal.activeSelf);

        // A worse second run, with score 3 and PlayerTime 5, leaves every best as it was, while
        // TotalCoin gains its one coin.
        Run("HomeButt", "PlayButton", "wait 1", "hit OpsRuby", "hit Coin");
        gui.PlayerTime = 5;
        GameOver();
        Assert.Equal("5", gui.BestScore.text);
        Assert.Equal("1", gui.GameoverHighlevel.text);
        Assert.Equal(new[] { 5, 1, 1, 31 }, new[] { PlayerPrefs.GetInt("HighScore"), PlayerPrefs.GetInt("LevelUp"), PlayerPrefs.GetInt("TotalCoin"), PlayerPrefs.GetInt("BTime") });
    }

    [Fact]
    public void ButtonSoundPlaysTheClick()
    {
        Assert.Contains("AudioSource plays OpstcalSound[7]", Run("Buttonsound"));
    }

    [Fact]
    public void DebugPanelSetsTheGame()
    {
        Play();
        // Opening the debug panel pauses play; each set is applied by the button after it, and the
        // checkbox picks ballPhysics[0] when on and ballPhysics[1] when off.
        Run("DebugShow");
        Assert.True(gui.debugpanal.activeSelf && gui.Ball.rigidbody.isKinematic);
        Assert.False(gui.IsGameStart);
        Run("set BallSpeedDebug 1500", "BallSpeed", "set GameSpeedDebu 2", "GameSpeed", "set BallGravityDebug -5", "BallGravity", "set BallMetrailCheckBox true", "BallPhysics");
        Assert.Equal(new[] { 1500f, 2f, -5f }, new[] { gui.BallSpeed, gui.GameSpeed, Physics.gravity.y });
        Assert.Same(gui.ballPhysics[0], gui.Ball.collider.material);
        Run("set BallMetrailCheckBox false", "BallPhysics", "set TimeScaleDebug 0.5", "Timescale");
        Assert.Same(gui.ballPhysics[1], gui.Ball.collider.material);
        Assert.Equal(0.5f, Time.timeScale);
        Run("set TimeScaleDebug 1", "Timescale", "PanalClose");
        // The seconds after the colon must gain exactly 2 in 2 s once the time scale is back at 1.
        int seconds = int.Parse(gui.TimeText.text.Substring(3));
        Run("wait 2");
        Assert.False(gui.debugpanal.activeSelf || gui.Ball.rigidbody.isKinematic);
        Assert.True(gui.IsGameStart);
        Assert.Equal(seconds + 2, int.Parse(gui.TimeText.text.Substring(3)));
    }

    [Fact]
    public void ToastShowsForThreeSeconds()
    {
        // The toast frame plus 145 frames make 2.92 s, with the popup still showing; 5 frames more
        // make 3.02 s, and it is gone.
        Run("toast Saved", "wait 2.9");
        Assert.True(gui.TostmsgPopup.activeSelf);
        Assert.Equal("Saved", gui.status.text);
        Run("wait 0.1");
        Assert.False(gui.TostmsgPopup.activeSelf);
    }
}
