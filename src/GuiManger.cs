    /*
     * Runs the game's screens, clock, scoring and saved settings from one MonoBehaviour, with a
     * static instance for shared access. Start chooses the opening screen from a restart flag in
     * PlayerPrefs, then loads stored records and the sound, music and theme choices. UI buttons
     * pass string names to Action_Button, which routes each one to a panel, pause, restart or
     * save-me handler. GameTime ticks once a second and raises speed every minute, or drives speed
     * recovery after a paid continue. SavemePanalShowFun, SaveMePlase, SaveMeButtFun and
     * GameOverFun form the path that ends in either a continue or game over.
     */
    using UnityEngine;
    using System.Collections;
    using UnityEngine.UI;
    using System.Collections.Generic;
public class GuiManger : MonoBehaviour {
    /// <summary>
    /// Assigned in Start after CurrentScreen has run, so code that reads it before then sees null.
    /// </summary>
    public static GuiManger GUIManagerInstance;
    public Material[] MetalBall;
    public GameObject moblieDevice;
    public Text InstructionText;
    public Text InstructionText1;
    public GameObject TostmsgPopup;
    public Text status;
    public int PlayerScore;
    public float PlayerTime;
    public int Total_coin;
    public bool powerClick = false;
    public bool MegnaticPower = false;
    public GameObject currentTitle;
    /// <summary>
    /// Hide-power charges: loaded from "MagicTap", and set to 3 by a bottle pickup when it is 4 or
    /// less. HidePowerTouch disables GameUIPanal once it is below 1.
    /// </summary>
    public int RemainingHidePower = 0;
    public bool isSaveme = false;
    public float PlayerCurentTime=0f;
    public bool IsGameTimePause;
    /// <summary>
    /// Seconds within the current minute, 0 to 59; GameTime adds one per tick and carries into
    /// _mintues at 60.
    /// </summary>
    private float _timeValue = 0;
    /// <summary>
    /// Minute count shown by the timer; GameTime puts it back to 0 right after a tick has displayed
    /// 12.
    /// </summary>
    private float _mintues = 0;
    /// <summary>
    /// Two-digit seconds text rebuilt on each tick; when it equals "30", the once-a-minute speed-up
    /// runs.
    /// </summary>
    public string _sec = null;
    private string _min = null;
    public Transform UpPoint;
    public Transform DownPoint;
    public bool isRestartGame = false;
    public Text ScoreText;
    public Text  TimeText;
    public Text  CoinText;
    public Text  levelupPanal;
    public int levelValue = 0;
    public PhysicMaterial[] ballPhysics;
    public Button Puasebutton;
    public Text SpeedTset;
    public GameObject GameOver_panal;
    /// <summary>
    /// Starts at 1; raised by LevelUpSpeedupFun while below 4, and put back to 1 when a continue is
    /// offered.
    /// </summary>
    public float GameSpeed = 1.0f;
    /// <summary>
    /// Starts at 1000; rises by 5 each level and by 0.5 each RestoreSpeed step, and is reset to
    /// 1000 by the continue offer.
    /// </summary>
    public float BallSpeed = 1000.0f;
    public Text GameOverScoreText;
    public Text GameOverTime;
    public Text GameoverLevelText;
    public GameObject SaveMePanal;
    public GameObject SaveMeButton;
    public GameObject saveMePoppu;
    /// <summary>
    /// Set after a paid continue. While it is true, each timer tick calls GameoverSaveMe instead of
    /// the level speed-up.
    /// </summary>
    public bool isSaveme_Time = false;
    /// <summary>
    /// GameSpeed captured when the continue offer opens; RestoreSpeed climbs back toward it.
    /// </summary>
    public float current_Speed = 0;
    public Text BestScore;
    public Text GameoverHighlevel;
    public Text best_TimeText;
    public Text Total_coinText;
    /// <summary>
    /// Panels by index as the handlers use them: 0 main menu, 1 settings, 2 shop, 3 in-game view, 4
    /// pause, 7 exit confirmation.
    /// </summary>
    public GameObject[] GamePanal;
    public GameObject GameBlocks;
    public GameObject HelpPanal;
    public GameObject ScorePostPanal;
    public GameObject[] SaveMEInternalPanal;
    public GameObject WallBreakerAni;
    public Button SoundButton;
    public Button VibrationButton;
    public Button SettingButton;
    public Button ExitButton;
    public Image PowerPlace;
    public bool IsGameStart=false;
    public GameObject Ball;
    public Slider BallSpeedDebug;
    public Slider GameSpeedDebu;
    public Slider BallGravityDebug;
    public Slider TimeScaleDebug;
    public Toggle BallMetrailCheckBox;
    public GameObject debugpanal;
    public GameObject Aboutuspanal;
    public GameObject BallChoose_panal;
    public Button GameUIPanal;
    public GameObject ObstracalText;
    public GameObject ObstracalTextChild;
    public GameObject ObstracalText100;
    public GameObject ObstracalTextChild100;
    public GameObject ObstracalTapText;
    public GameObject ObstracalTapTextChild;
    public string SpeedSave;
    public Transform camera;
    public GameObject[] OpstcalParticalPrefab;
    public GameObject StartPartical;
    public Transform BlasterParti;
    public GameObject soundOnButt;
    public GameObject soundOffButt;
    public GameObject musicOnButt;
    public GameObject musicOffButt;
    public GameObject BgSound;
    public GameObject AllSound;
    public GameObject ThemesPopup;
    public GameObject ThemsBackSprite;
    public GameObject RadioButday;
    public GameObject RadioButtNight;
    private int high_score = 0;
    private int high_level = 0;
    private int Best_Time = 0;
    /// <summary>
    /// Stored "Allsound" value read at start: 1 turns sound on, any other value turns it off.
    /// </summary>
    private int AllsoundStauts;
    public GameObject logo1;
    public GameObject logo2;
    public GameObject play;
    public GameObject but1;
    public GameObject but2;
    public GameObject but3;
    /// <summary>
    /// Set when settings are opened from the pause screen, so BackSettingFun returns to the game
    /// view instead of the main menu.
    /// </summary>
    private bool isPauseSetting = false;
    /// <summary>
    /// Guard that keeps GameoverSaveMe from starting a second RestoreSpeed chain while one is
    /// running.
    /// </summary>
    private bool isRestoreSpeedRun = false;
    /// <summary>
    /// Set when Escape pauses a running game, so "ExitNoButton" restarts the clock when the player
    /// declines to quit.
    /// </summary>
    public bool IsExitflag = false;
    /// <summary>
    /// True while the continue panel is open; GameOverFun clears it.
    /// </summary>
    public bool isSaveFacebook;
    /// <summary>
    /// CurrentScreen runs before the instance is assigned. AllPrefebValueInstilize runs after it,
    /// because it uses GUIManagerInstance.
    /// </summary>
    void Start () {
        CurrentScreen();
        GUIManagerInstance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        AllPrefebValueInstilize();
    }	
	/// <summary>
	/// Key input is polled in Update, once a frame, so each press of Escape is handled once.
	/// </summary>
	void Update () {
        // During play, Escape opens the exit confirmation and pauses. On the settings panel it
        // acts as Back. On any other screen it does nothing.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
          Debug.Log("ESCAP PRESS");
            if (IsGameStart)
            {
                GamePanal[7].SetActive(true);
                IsExitflag = true;
                pauseAction();
            }
            else if (GamePanal[1].activeSelf)
            {
                BackSettingFun();
            }
        }
    }
    void CurrentScreen()
    {
        // RestartGameFun sets this flag before it reloads the scene. Clearing it here means a
        // later plain reload shows the menu again.
        if (PlayerPrefs.GetInt("IsRestartGame") == 1)
        {
            PlayFun();
            PlayerPrefs.SetInt("IsRestartGame", 0);
        }
        else
        {
            // Turns every panel off and then shows only panel 0. The check inside the loop
            // switches panel 0 back on during the same pass.
            for (int i = 0; i < GamePanal.Length; i++)
            {
                GamePanal[i].SetActive(false);
                if (i == 0)
                {
                    GamePanal[0].SetActive(true);
                }
            }
            StartCoroutine("startGameAni");
        }
    }
    /// <summary>
    /// Staggered menu reveal: logo1 at 0.5 s, logo2 at 1 s, the play button at 2 s, and the three
    /// side buttons at 2.5 s. It is started by name.
    /// </summary>
    IEnumerator startGameAni()
    {
        yield return new WaitForSeconds(0.5f);
        logo1.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        logo2.SetActive(true);
        yield return new WaitForSeconds(1);
        play.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        but1.SetActive(true);
        but2.SetActive(true);
        but3.SetActive(true);
    }
    /// <summary>
    /// Reverses the reveal so that the menu pieces are hidden when the settings panel opens.
    /// </summary>
    void startGameAnihide()
    {
        logo1.SetActive(false);
        logo2.SetActive(false);
        play.SetActive(false);
        but1.SetActive(false);
        but2.SetActive(false);
        but3.SetActive(false);
    }
    void AllPrefebValueInstilize()
    {
        // All four keys must be present. If any one is missing, all four are reset to 0 and the
        // on-screen record texts keep their editor values.
        if (PlayerPrefs.HasKey("HighScore") && PlayerPrefs.HasKey("LevelUp") && PlayerPrefs.HasKey("TotalCoin") && PlayerPrefs.HasKey("BTime"))
        {
            high_score = PlayerPrefs.GetInt("HighScore");
            BestScore.text = high_score.ToString();
            high_level = PlayerPrefs.GetInt("LevelUp");
            GameoverHighlevel.text = high_level.ToString();
            Total_coin = PlayerPrefs.GetInt("TotalCoin");
            CoinText.text = Total_coin.ToString();
            Best_Time = PlayerPrefs.GetInt("BTime");
        }
        else
        {
            PlayerPrefs.SetInt("HighScore", 0);
            PlayerPrefs.SetInt("LevelUp", 0);
            PlayerPrefs.SetInt("TotalCoin", 0);
            PlayerPrefs.SetInt("BTime", 0);
        }
        // The three keys are checked together. When any is missing, the defaults are stored (sound
        // on, day theme, music on), but no sound, music or theme object is toggled.
        if (PlayerPrefs.HasKey("BgSound") && PlayerPrefs.HasKey("Theme") && PlayerPrefs.HasKey("Allsound"))
        {
            AllsoundStauts = PlayerPrefs.GetInt("Allsound");
            if (AllsoundStauts == 1)
            {
                SoundFucOn();
            }
            else
            {
                SoundFucOff();
            }
            if (PlayerPrefs.GetInt("Theme") == 0)
            {
                dayThemeFun();
            }
            else
            {
                nightThemeFun();
            }
            if (PlayerPrefs.GetInt("BgSound") == 1)
            {
                musiccheckFun(true, 1,false);
            }
            else
            {
                musiccheckFun(false, 0,true);
            }
            
        }
        else
        {
            PlayerPrefs.SetInt("BgSound", 1);
            PlayerPrefs.SetInt("Theme", 0);
            PlayerPrefs.SetInt("Allsound", 1);
        }
        // A stored "MagicTap" value restores the charge count and sets powerClick.
        if (PlayerPrefs.HasKey("MagicTap"))
        {
            RemainingHidePower = PlayerPrefs.GetInt("MagicTap");
            GUIManagerInstance.powerClick = true;
        }
    }
    /// <summary>
    /// The checkbox picks ballPhysics[0] when on and ballPhysics[1] when off, so the array needs at
    /// least two entries.
    /// </summary>
    public void Ball_Physics()
    {
        if (BallMetrailCheckBox.isOn)
        {
            Debug.Log("Check");
            Ball.collider.material = ballPhysics[0];
        }
        else
        {
            Debug.Log("uncheck");
            Ball.collider.material = ballPhysics[1];
        }
    }
    /// <summary>
    /// Dispatches a button's string to its handler; an unmatched string does nothing. Case names
    /// must match the strings set on the buttons exactly.
    /// </summary>
    public void Action_Button(string Msg)
    {
        switch (Msg)
        {
        case "Pause_Butt":
                PauseFun();
                break;
            case "Buttonsound":
                // Plays clip 7 from the shared sound manager as the generic button click.
                SfsManager.SfsManagerInstance.sfsmanager.clip = SfsManager.SfsManagerInstance.OpstcalSound[7];
                SfsManager.SfsManagerInstance.sfsmanager.audio.Play();
                break;
            case "Resume_Butt":
                ResumeFun();
                break;
            case "Restart_Butt":
                RestartGameFun();
                break;
            case "HidePowerTouch":
                HidePowerTouch();
                break;
            case "Restart_GameOver":
                RestartGameFun();
                break;
            case "Close_GameOVer":
                Debug.Log("Close_GAmeove");
                GameoverCloseFun();
                break;
            case "HomeButt":
                // Reloads the current scene without the restart flag, so CurrentScreen shows the
                // main menu.
                Application.LoadLevel(Application.loadedLevel);
                
                break;
            case "SaveMeButton":
                SaveMeButtFun();
                break;
            case "PowerMeg":
                // Stopping the coroutine by name before starting it restarts the 10 second window
                // instead of running two timers.
                StopCoroutine("MegnaticPowerFalse");
                StartCoroutine("MegnaticPowerFalse");
                break;
            case "BallPhysics":
                Ball_Physics();
                break;
            case "BallSpeed":
                BallSpeed = BallSpeedDebug.value;
                break;
            case "GameSpeed":
                GameSpeed = GameSpeedDebu.value;
                break;
            case "BallGravity":
                // Only the Y component is set from the slider, so gravity has no sideways part.
                Physics.gravity = new Vector3(0, BallGravityDebug.value, 0);
                break;
            case "Timescale":
                Time.timeScale = TimeScaleDebug.value;
                break;
            case "PanalClose":
                // Closing the debug panel unfreezes the ball and restarts the clock, undoing
                // "DebugShow".
                debugpanal.SetActive(false);
                Ball.rigidbody.isKinematic = false;
                IsGameStart = true;
                startTime();
                break;
            case "DebugShow":
            Ball.rigidbody.isKinematic = true;
                IsGameStart=false;
                debugpanal.SetActive(true);
                break;
            case "PlayButton":
                PlayFun();
                break;
            case "SettingButton":
                SettingFun();
                break;
            case "ShopButton":
                GamePanal[2].SetActive(true);
                break;
            case "ShopCloseButton":
                // The shop and the other popups close through PopBackPanal, so their exit
                // animation plays before they are hidden.
                StartCoroutine( PopBackPanal(GamePanal[2]));
                break;
            case "ExitButton":
                GamePanal[7].SetActive(true);
                break;
            case "ExitYesButton":
                Application.Quit();
                break;
            case "ExitNoButton":
                // IsExitflag is set only by an Escape press during play. A "No" from the menu's
                // Exit button just closes the dialog.
                if (IsExitflag)
                {
                    startTime();
                }
                StartCoroutine(PopBackPanal(GamePanal[7]));
                break;
            // "SoundButtonOn" is the button shown while sound is on, so pressing it turns sound
            // off. The music pair below works the same way.
            case "SoundButtonOn":
                SoundFucOff();
                Debug.Log("soundON");
                break;
            case "SoundButtonOff":
                SoundFucOn();
                Debug.Log("soundOff");
                break;
            case "MusicOn":
                Debug.Log("MusicOn");
                musiccheckFun(false, 0,true);
                break;
            case "musicOff":
                Debug.Log("Musicoff");
                musiccheckFun(true, 1,false);
                break;
            case "SettingBackButton":
                BackSettingFun();
            break;
            case "HelpButton":
            HelpPanal.SetActive(true);
                break;
            case "AboutsUs":
                Aboutuspanal.SetActive(true);
                break;
            case "AboutsUsClose":
            StartCoroutine(PopBackPanal(Aboutuspanal));
                break;
            case "HelpBackButton":
            StartCoroutine(PopBackPanal(HelpPanal));
                break;
            case "SaveMeMsgClose":
                StartCoroutine(PopBackPanal(SaveMePanal));
                // The 0.8 s delay outlasts PopBackPanal's 0.5 s close animation, so the follow-up
                // panel or game over appears after the old panel is gone.
                Invoke("SaveMeMsgCloseFun",0.8f);
            break;
            case "GameOverShare":
                ScorePostPanal.SetActive(true);
                break;
            case "GameOverShareClose":
                StartCoroutine(PopBackPanal(ScorePostPanal));
                break;
            case "ThemeButton":
                ThemesPopup.SetActive(true);
                break;
            case "ThemePopupClose":
                StartCoroutine(PopBackPanal(ThemesPopup));
                break;
            case "DayTheme":
                PlayerPrefs.SetInt("Theme", 0);
                dayThemeFun();
                break;
            case "NightTheme":
                PlayerPrefs.SetInt("Theme", 1);
                nightThemeFun();
                break;
            case "Pasusesound":
                // Opening settings from pause hides the ball, blocks, game view and pause panel.
                // isPauseSetting makes Back restore them.
                isPauseSetting = true;
                PauseSettingFun(false, true);
                break;
        }
    }
    /// <summary>
    /// Uses the same 50 coin price as SaveMeButtFun. With enough coins the continue offer reopens;
    /// without them the run ends.
    /// </summary>
    void SaveMeMsgCloseFun()
    {
        if(Total_coin >= 50)
        {
          SavemePanalShowFun();
          Total_coinText.text = Total_coin.ToString();
          CoinText.text = Total_coin.ToString();
        }
        else
        {
            GameOverFun();
        }
    }
    /// <summary>
    /// Called as (false, true) to leave the game for settings and (true, false) to come back. The
    /// first flag drives the game objects, the second the settings panel.
    /// </summary>
    public void PauseSettingFun(bool hide,bool show)
    {
        Ball.SetActive(hide);
        GameBlocks.SetActive(hide);
        GamePanal[3].SetActive(hide);
        GamePanal[4].SetActive(hide);
        GamePanal[1].SetActive(show);
    }
    void dayThemeFun()
    {
        RadioButday.SetActive(true);
        RadioButtNight.SetActive(false);
        themeChange(true);
    }
    void nightThemeFun()
    {
        RadioButday.SetActive(false);
        RadioButtNight.SetActive(true);
        themeChange(false);
    }
    void themeChange(bool isActiveBg)
    {
        ThemsBackSprite.SetActive(isActiveBg);
    }
    /// <summary>
    /// Requires the popup's first child to have an Animator with an "isBack" bool. The popup is
    /// deactivated after 0.5 s so the exit animation can play. The bool is not set back here.
    /// </summary>
    IEnumerator PopBackPanal(GameObject PopupPanal)
    {
        PopupPanal.transform.GetChild(0).GetComponent<Animator>().SetBool("isBack", true);
        yield return new WaitForSeconds(0.5f);
        PopupPanal.SetActive(false);
    }
    void BackSettingFun()
    {
        if (isPauseSetting)
        {
            PauseSettingFun(true,false);
        }
        else
        {
            GamePanal[0].SetActive(true);
            GamePanal[1].SetActive(false);
            StartCoroutine("startGameAni");
        }
    }
    /// <summary>
    /// In each call here ButtonValue is the opposite of soundStatus, so exactly one of the on/off
    /// buttons is visible. The choice is saved as 1 or 0.
    /// </summary>
    void soundCheckFun(bool soundStatus, int value, bool ButtonValue)
    {
        AllSound.SetActive(soundStatus);
        PlayerPrefs.SetInt("Allsound", value);
        soundOffButt.SetActive(ButtonValue);
        soundOnButt.SetActive(soundStatus);
    }
    void musiccheckFun(bool soundStatus, int value, bool ButtonValue)
    {
        BgSound.SetActive(soundStatus);
        PlayerPrefs.SetInt("BgSound", value);
        musicOffButt.SetActive(ButtonValue);
        musicOnButt.SetActive(soundStatus);
    }
    void SoundFucOff()
    {
        soundCheckFun(false, 0,true);
    }
    void SoundFucOn()
    {
        soundCheckFun(true, 1, false);
    }
    void SettingFun()
    {
        GamePanal[0].SetActive(false);
        GamePanal[1].SetActive(true);
        startGameAnihide();
    }
    /// <summary>
    /// A missing "FistTime" key marks the first play: it is set to 1 and the instructions run
    /// before the game starts. The value 1 later triggers the one-time tap hint on the first bottle
    /// pickup, which moves it to 2.
    /// </summary>
    void PlayFun()
    {
        if (!PlayerPrefs.HasKey("FistTime"))
        {
            PlayerPrefs.SetInt("FistTime", 1);
            GamePanal[0].SetActive(false);
            GamePanal[3].SetActive(true);
            
            StartCoroutine(StartAnimationInstruction());
        }
        else
        {
            GamePanal[0].SetActive(false);
            GamePanal[3].SetActive(true);
            GameBlocks.SetActive(true);
            StartCoroutine(StartGame());
            StartCoroutine("GameTime");
        }
    }
    /// <summary>
    /// The instructions last 6.2 s in total (4.2 s of device animation, then 2 s of the second
    /// text) before the blocks, ball and clock start.
    /// </summary>
    IEnumerator StartAnimationInstruction()
    {
        InstructionText.gameObject.SetActive(true);
        moblieDevice.SetActive(true);
        yield return new WaitForSeconds(4.2f);
        moblieDevice.SetActive(false);
        InstructionText.gameObject.SetActive(false);
        InstructionText1.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        InstructionText1.gameObject.SetActive(false);
        GameBlocks.SetActive(true);
        StartCoroutine(StartGame());
        StartCoroutine("GameTime");        
    }
    /// <summary>
    /// The ball appears after 0.5 s. Play input and the pause button are enabled 1 s after that,
    /// 1.5 s in all.
    /// </summary>
    IEnumerator StartGame()
    {
        GamePanal[3].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Ball.SetActive(true);
         Ball.rigidbody.useGravity = true;
        yield return new WaitForSeconds(1);
        StartPartical.SetActive(true);
        IsGameStart = true;
        Puasebutton.interactable = true;
    }
    /// <summary>
    /// Resumes ball physics and the clock. The running GameTime chain is stopped first, so only one
    /// chain counts.
    /// </summary>
    public void startTime()
    {
        Ball.rigidbody.useGravity = true;
        Ball.rigidbody.isKinematic = false;
        IsGameTimePause = false;
        IsGameStart = true;
        StopCoroutine("GameTime");
        StartCoroutine("GameTime");
    }
    /// <summary>
    /// Self-rescheduling one-second tick: each pass starts a new copy of itself, so the chain ends
    /// only when IsGameTimePause is true at the moment a tick runs. It is started by name so that
    /// startTime can stop it.
    /// </summary>
    IEnumerator GameTime()
    {
        // Example: at 29 s the tick makes _sec "30" and the level speed-up runs. At 59 s the tick
        // rolls over to 0 and shows "01:00". After a tick shows 12 minutes, the count goes back to
        // 00.
        yield return new WaitForSeconds(1);
        if (!IsGameTimePause)
        {
            // _timeValue counts seconds within the minute; at 60 the minute rolls over before the
            // time is shown.
            _timeValue++;
            if (_timeValue == 60) 
            {
                _timeValue = 0;
                _mintues++;
            }
            if (_timeValue < 10)
            {
                _sec = "0" + _timeValue;
            }
            else
            {
                 _sec = _timeValue.ToString();
            }
            if (_mintues < 10)
            {
                _min = "0" + _mintues;
            }
            else {
                _min =_mintues.ToString();
            }
            if (isSaveme_Time)
            {
                GameoverSaveMe();
            }
            else if (_sec == "30")
            {
                LevelUpSpeedupFun();
            }
            TimeText.text=_min + ":" + _sec;
            
            if(_mintues == 12)
            {
                _mintues = 0;
            }
            StartCoroutine("GameTime");
        }
    }
    /// <summary>
    /// GameSpeed rises by 0.1 per level up to about 1.4, and by 0.02 per level after that. Growth
    /// stops once it reaches 4, and no level is counted then. Each level also adds 5 to BallSpeed
    /// and removes 0.01 bounciness.
    /// </summary>
    void LevelUpSpeedupFun()
    {
        if (GameSpeed < 4)
        {
            Debug.Log("speedUp");
            if (GameSpeed > 1.4f)
            {
                GameSpeed += 0.02f;
            }
            
            else
            {
                GameSpeed += 0.1f;
            }

            SpeedTset.text = GameSpeed.ToString();
            BallSpeed += 5.0f;
            Physics.gravity.Set(0, -0.2f, 0);
            Debug.Log("ballGravity" + Ball.collider.material.bounciness);
            Ball.GetComponent<Collider>().material.bounciness -= 0.01f;
            StartCoroutine("LevelUpDisable");
        }
    }
    /// <summary>
    /// Started by name; each call adds a level and shows "Level Up n" for one second.
    /// </summary>
    IEnumerator LevelUpDisable()
    {
        levelValue++;
        levelupPanal.text = "Level Up " + levelValue.ToString();
        levelupPanal.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        levelupPanal.gameObject.SetActive(false);
    }
    void cantinueFun()
    {
        levelupPanal.gameObject.SetActive(false);
        startTime();
    }
    /// <summary>
    /// Every 10 s, speed rises by 0.01, ball speed by 0.5 and bounciness falls by 0.001, until
    /// speed reaches current_Speed. Example: a target of 1.6 from the reset value 1 takes 60 steps,
    /// about 600 s, and leaves bounciness near 0.54.
    /// </summary>
    IEnumerator RestoreSpeed()
    {
        yield return new WaitForSeconds(10);
            if (GameSpeed < current_Speed)
            {
                Debug.Log("s");
                GameSpeed += 0.01f;
                BallSpeed += 0.5f;
                Physics.gravity.Set(0, -0.02f, 0);
            Debug.Log("ballGravity" + Ball.collider.material.bounciness);
            Ball.GetComponent<Collider>().material.bounciness -= 0.001f;
                SpeedTset.text = GameSpeed.ToString();
                StartCoroutine(RestoreSpeed());
            }
            else
            {
                isSaveme_Time = false;
                isRestoreSpeedRun = false;
            }
    }
    /// <summary>
    /// Called on every timer tick while isSaveme_Time is set. While speed is still below the saved
    /// value, one RestoreSpeed chain is started; isRestoreSpeedRun keeps a second one from starting.
    /// </summary>
    void GameoverSaveMe()
    {
        Debug.Log(SpeedSave);
        if (GameSpeed < current_Speed)
        {
            if (!isRestoreSpeedRun)
            {
                isRestoreSpeedRun = true;
                StartCoroutine(RestoreSpeed());
            }
        }
        else
        {
            isSaveme_Time = false;
        }
    }
    /// <summary>
    /// Having charges does not use one here; it only sets powerClick. With no charges left, the
    /// button is switched off.
    /// </summary>
    void HidePowerTouch()
    {
        Debug.Log("click");
        if (RemainingHidePower < 1)
        {
            GameUIPanal.interactable = false;
        }
        else
        {
            if (!powerClick)
            {
                powerClick = true;
            }
        }
    }
    void Metatic_Ball()
    {
        BallChoose_panal.SetActive(false);
        Ball.SetActive(true);
        IsGameStart = true;
    }
    void BouncyFun()
    {
        BallChoose_panal.SetActive(false);
        Ball.SetActive(true);
      IsGameStart = true;
    }
    void ResumeFun()
    {
        GamePanal[4].SetActive(false);
        startTime();
    }
    
    void GameoverCloseFun()
    {
        GUIManagerInstance.IsGameStart = false;
        GameOver_panal.SetActive(false);
    }
    /// <summary>
    /// Freezes the ball in place. IsGameTimePause stops the GameTime chain at its next tick, and
    /// startTime restarts it.
    /// </summary>
    public void pauseAction()
    {
        Ball.rigidbody.useGravity = false;
        Ball.rigidbody.isKinematic = true;
        IsGameStart = false;
        IsGameTimePause = true;
    }
    void PauseFun()
    {
        GamePanal[4].SetActive(true);
        pauseAction();
    }
    /// <summary>
    /// The restart flag makes CurrentScreen skip the menu and start play at once after scene 0
    /// reloads.
    /// </summary>
    void RestartGameFun()
    {
        PlayerPrefs.SetInt("IsRestartGame", 1);
        Application.LoadLevel(0);
    }
    /// <summary>
    /// Magnetic power lasts 10 seconds from the last pickup; each pickup restarts the timer.
    /// </summary>
    IEnumerator MegnaticPowerFalse()
    {
        Debug.Log("megnatic power call");
        yield return new WaitForSeconds(10);
        Debug.Log("megnatic power off");
        MegnaticPower = false;
    }
    /// <summary>
    /// Entry to the continue offer: saves the current speed, resets speed, ball speed, gravity and
    /// bounciness to their starting values, and starts the 5 second countdown that ends in game
    /// over unless the player pays.
    /// </summary>
    public void SavemePanalShowFun()
    {
        SaveMEInternalPanal[0].SetActive(true);
        SaveMEInternalPanal[1].SetActive(false);
        
        StartCoroutine("SaveMePlase");
        // current_Speed must be read before GameSpeed is reset below, because RestoreSpeed climbs
        // back up to this value.
        current_Speed = GUIManagerInstance.GameSpeed;
        GameSpeed = 1;
        BallSpeed = 1000;
        Physics.gravity = new Vector3(0, -9, 0);
        Ball.GetComponent<Collider>().material.bounciness = 0.6f;
    }
    /// <summary>
    /// Paying 50 coins (for example 120 leaves 70) resumes play. Without enough coins, the second
    /// internal panel is shown instead. Either way the 5 s countdown is stopped by name.
    /// </summary>
    void SaveMeButtFun()
    {
        if (Total_coin >= 50)
        {
            Total_coin -= 50;
            Total_coinText.text = Total_coin.ToString();
            CoinText.text = Total_coin.ToString();
            StartCoroutine(savemeMessage(true));
        }
        else
        {
            SaveMEInternalPanal[1].SetActive(true);
            SaveMEInternalPanal[0].SetActive(false);
        }
        StopCoroutine("SaveMePlase");
    }
    /// <summary>
    /// Clearing isSaveme lets the later GameOverFun save the records. The ball is frozen and the
    /// clock paused while the offer is shown. The 5 s wait ends in game over unless SaveMeButtFun
    /// stops this coroutine first.
    /// </summary>
    IEnumerator SaveMePlase()
    {
        isSaveme = false;
        IsGameTimePause = false;
        Ball.GetComponent<Rigidbody>().useGravity = false;
        Ball.GetComponent<Rigidbody>().isKinematic = true;
        IsGameStart = false;
        IsGameTimePause = true;
        Total_coinText.text = Total_coin.ToString();
        SaveMePanal.SetActive(true);
        isSaveFacebook = true;
        yield return new WaitForSeconds(5);
        GameOverFun();
    }
    /// <summary>
    /// Scores, level, time and coins are written to PlayerPrefs only when isSaveme is false.
    /// Collected coins are stored only here. Example: score 42 against a saved 30 writes 42 as the
    /// new high score.
    /// </summary>
    void GameOverFun()
    {
        GameOverScoreText.text = PlayerScore.ToString();
        GameOverTime.text = TimeText.text;
        GameoverHighlevel.text = high_level.ToString();
        if (!isSaveme)
        {
            if (PlayerScore > high_score)
            {
                BestScore.text = PlayerScore.ToString();
                PlayerPrefs.SetInt("HighScore", PlayerScore);
            }

            if (levelValue > high_level)
            {
                GameoverHighlevel.text = levelValue.ToString();
                PlayerPrefs.SetInt("LevelUp", levelValue);
            }
            if (PlayerTime > Best_Time)
            {
                best_TimeText.text = PlayerTime.ToString();
                // Best time is stored as whole seconds; the fraction is dropped.
                PlayerPrefs.SetInt("BTime", (int)PlayerTime);
            }
            PlayerPrefs.SetInt("TotalCoin", Total_coin);
            SaveMePanal.SetActive(false);
            isSaveFacebook = false;
            GameOver_panal.SetActive(true);
            AdsManager.AdManagerInstance.ShowInterstitial();
        }
        
    }
    /// <summary>
    /// After a 0.01 s wait, this restores physics and moves the camera to the ball's height. It
    /// sets isSaveme_Time so the timer starts RestoreSpeed, then restarts the clock.
    /// </summary>
    IEnumerator savemeMessage(bool isSaveText)
    {
        yield return new WaitForSeconds(0.01f);
        if (isSaveText)
        {
            isSaveme = true;
            Ball.transform.rigidbody.useGravity = true;
            Ball.transform.rigidbody.isKinematic = false;
            camera.position = new Vector3(camera.position.x, Ball.transform.position.y, camera.position.z);
            IsGameStart = true;
            isSaveme_Time = true;
            startTime();
            SaveMePanal.SetActive(false);
        }
    }
    /// <summary>
    /// Handles a pickup given by its name and object. Ruby adds 3 points, diamond adds 5, a coin
    /// adds 1 coin, and the bottle and magnet grant powers. Each case plays the particle and sound
    /// matching its index through Opstacalmatch.
    /// </summary>
    public void MatchOpstrcal(string opstracal,GameObject col)
    {
        switch (opstracal)
        {
            case "OpsRuby":
                PlayerScore+=3;
                ScoreText.text = PlayerScore.ToString();
                ObstracalText.transform.position = col.transform.position;
                ObstracalTextChild.animation.Play();
                Opstacalmatch(0, col,1);
                break;
            case "OpstDmd":
                PlayerScore+=5;
                ScoreText.text = PlayerScore.ToString();
                ObstracalText100.transform.position = col.transform.position;
                ObstracalTextChild100.animation.Play();
                Opstacalmatch(1, col,0);
                break;
            case "Coin":
                  Total_coin+=1;
                  CoinText.text= Total_coin.ToString();
            Opstacalmatch(2, col, 2);
                  break;
            case "BottelPow":
                Debug.Log("BottelpowerTouch");
                // A charge count above 4 is kept; 4 or less becomes 3.
                if (RemainingHidePower > 4)
                {
                }
                else
                {
                    RemainingHidePower = 3;
                }
                GameUIPanal.interactable = true;
                col.GetComponent<opstcalMove>().flag1 = true;
                col.GetComponent<Animator>().SetBool("powAni", true);
                if (PlayerPrefs.GetInt("FistTime") == 1)
                {
                    // First bottle ever: slow motion at 0.2 while the tap hint plays. The 0.5 s
                    // wait in timeover runs in scaled time, so it lasts about 2.5 real seconds.
                    Time.timeScale = 0.2f;
                    ObstracalTapText.transform.position = new Vector3(0, col.transform.position.y, col.transform.position.z);
                    ObstracalTapTextChild.animation.Play();
                    PlayerPrefs.SetInt("FistTime", 2);
                    StartCoroutine("timeover");
                }
            Opstacalmatch(3,col,3);
                break;
            case "MegPow":
                GUIManagerInstance.MegnaticPower = true;
                // Goes through Action_Button so the magnet's 10 second timer restarts on each
                // pickup.
                GUIManagerInstance.Action_Button("PowerMeg");
                col.GetComponent<opstcalMove>().flag1 = true;
                col.GetComponent<Animator>().SetBool("powAni", true);
            Opstacalmatch(3,col,4);
                col.transform.gameObject.SetActive(false);
                break;
        }
    }
    IEnumerator timeover()
    {
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 1;
    }
    /// <summary>
    /// The particle object is turned off before it moves and back on after, so its effect restarts
    /// at the pickup's position. Needs at least four particle entries, and sound indices 0 to 4
    /// plus 7.
    /// </summary>
    void Opstacalmatch(int parIndex,GameObject col,int soundIndex)
    {
        OpstcalParticalPrefab[parIndex].SetActive(false);
        OpstcalParticalPrefab[parIndex].transform.position = col.transform.position;
        OpstcalParticalPrefab[parIndex].SetActive(true);
        col.transform.gameObject.SetActive(false);
        SfsManager.SfsManagerInstance.sfsmanager.clip = SfsManager.SfsManagerInstance.OpstcalSound[soundIndex];
        SfsManager.SfsManagerInstance.sfsmanager.audio.Play();
    }
    //---------Tost----------//
    public void TostMsg(string msg)
    {
        // Shows the message and starts a 3 s timer by name. Each call starts its own timer, and
        // the first one to finish hides the popup.
        TostmsgPopup.SetActive(true);
        status.text = msg;
        StartCoroutine("TostClosed");
    }
    IEnumerator TostClosed()
    {
        yield return new WaitForSeconds(3);
        TostmsgPopup.SetActive(false);
    }
}
