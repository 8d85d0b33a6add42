/*
 * Handles player input and in-game events for the game scene: the Escape key, pause, resume, exit
 * and restart buttons, sound toggles, score popups, level and boss completion, and boost use. It
 * reads and writes shared static state in GameInfo, PlayerProgression and GameManager, and it sets
 * Time.timeScale. A scene change closes the CurtainPanel first and then calls LoadMenu or Restart
 * through Invoke 0.75 seconds later, so the curtain can finish moving before the load. Awake
 * disables both button flags, and GameInit.EnableButtons turns them back on one second after the
 * scene starts.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using System.Linq;


public class GameEvents : MonoBehaviour
{

    private static GameEvents _instance = null;

    /// <summary>
    /// Looks up the scene's GameEvents with FindObjectOfType on first use and caches it. If none
    /// exists it returns null and searches again on the next access.
    /// </summary>
    public static GameEvents instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameEvents>();
            }
            return _instance;
        }
    }

    
    public static bool IsDragging
    {
        get;
        set;
    }

    public static bool IsScrolling
    {
        get;
        set;
    }

    /// <summary>
    /// Update reads this flag to decide whether Escape is handled. It starts true in Awake and is
    /// set again during every scene transition, so a key press during the curtain animation cannot
    /// start a second transition.
    /// </summary>
    public bool BackButtonDisabled
    {
        get;
        set;
    }

    public bool GUIButtonsDisabled
    {
        get;
        set;
    }
    
    public static Vector3 MouseWP;
    public static Vector3 OldMouseWP; 

    private Collider2D onPressCollider;
    private Collider2D onReleaseCollider;

    private GameObject _pressedButton;
    public GameObject PressedButton
    {
        get
        {
            return _pressedButton;
        }
        set
        {
            _pressedButton = value;
        }
    }

    /// <summary>
    /// Both flags stay on until GameInit.EnableButtons clears them, which stops input from acting
    /// while the opening curtain is still moving.
    /// </summary>
    void Awake()
    {
        BackButtonDisabled = true;
        GUIButtonsDisabled = true;
    }
    /// <summary>
    /// GetKeyUp fires once for each release of the key. Pause resumes the game, Game pauses it, and
    /// every other window, including Dead, Victory and OutOfFuel, exits to the menu.
    /// </summary>
    void Update()
    {
        if (BackButtonDisabled == false)
        {
            if (Input.GetKeyUp(KeyCode.Escape) == true)
            {
                switch (GameInfo.CurrentWindow)
                {
                    case Enums.Window.Pause:
                        OnResumeButtonClick();
                        break;
                    case Enums.Window.Game:
                        OnPauseButtonClick();
                        break;
                    case Enums.Window.Dead:
                        OnExitButtonClick();
                        break;
                    case Enums.Window.Victory:
                        OnExitButtonClick();
                        break;
                    case Enums.Window.OutOfFuel:
                        OnExitButtonClick();
                        break;
                    default:
                        OnExitButtonClick();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Any value without its own case falls back to the normal click sound.
    /// </summary>
    public void PlayUISound(Enums.UISounds sound = Enums.UISounds.Default)
    {
        switch (sound)
        {
            case Enums.UISounds.Default:
                GameSoundManager.instance.PlayClick();
                break;
            case Enums.UISounds.CheckpointChing:
                GameSoundManager.instance.PlayChing();
                break;
            default:
                GameSoundManager.instance.PlayClick();
                break;
        }
    }
    /// <summary>
    /// Pausing follows this order: set the window and pause flag, pause the game sound, play the
    /// pause effect, then set timeScale to 0. A timeScale of 0 freezes physics and scaled time, so
    /// the menu is shown only after time has stopped.
    /// </summary>
    public void OnPauseButtonClick()
    {
        GameInfo.CurrentWindow = Enums.Window.Pause;
        GameManager.IsPaused = true;

        GameSoundManager.instance.TogglePause(true);
        GameSoundManager.instance.PlayPauseEffect();

        Time.timeScale = 0f;
        UIManagerGame.instance.ShowPauseMenu();
    }

    public void OnExitButtonClick()
    {
       
        // The time scale must be back at 1 before the Invoke below is scheduled. Invoke counts
        // scaled time, so with a timeScale of 0 LoadMenu would never run.
        Time.timeScale = 1f;
        GameManager.IsPaused = false;
        GameManager.IsRunning = false;
        // Making the car and head kinematic takes them out of physics simulation while the curtain
        // closes.
        FindObjectOfType<Car>().rigidbody2D.isKinematic = true;
        FindObjectOfType<Head>().rigidbody2D.isKinematic = true;
        // The player returns to Tuning when they can afford the shop's cheapest item for this
        // vehicle, and to EpisodeSelector otherwise. For example, a cheapest price of 500 with 600
        // credits goes to Tuning, and an exact match also goes to Tuning.
        if (Shop.GetCheapestPrice(GameInfo.CurrentVehicle) <= PlayerProgression.Credits)
        {
            GameInfo.CurrentWindow = Enums.Window.Tuning;
        }
        else
        {
            GameInfo.CurrentWindow = Enums.Window.EpisodeSelector;
        }

        CurtainPanel.instance.Toggle();
        BackButtonDisabled = true;
        GUIButtonsDisabled = true;
        Invoke("LoadMenu", 0.75f);
   
    }

    /// <summary>
    /// Restarting costs fuel unless fuel is unlimited. For example, with 3 fuel and a cost of 5 the
    /// fuel is set to 0 and the out-of-fuel window appears without a reload. With 5 fuel and a cost
    /// of 5 the fuel drops to 0 and the level reloads.
    /// </summary>
    public void OnRestartButtonClick()
    {
        BackButtonDisabled = true;
        GUIButtonsDisabled = true;


        Hilight[] items = FindObjectsOfType<Hilight>();

        foreach (Hilight item in items)
        {
            // Resets the sorting order of every Hilight text mesh to 0 before the reload.
            item.GetComponentInChildren<TextMesh>().renderer.sortingOrder = 0;
        }

        FindObjectOfType<Car>().rigidbody2D.isKinematic = true;
        if (PlayerProgression.UnlimitedFuel)
        {
            Time.timeScale = 1f;
            CurtainPanel.instance.Toggle();
            Invoke("Restart", 0.75f);
        }
        else if (PlayerProgression.Fuel - GameInfo.CurrentEpisodeData.FuelCost < 0)
        {
            PlayerProgression.Fuel = 0;

            Time.timeScale = 1f;
            GameInfo.CurrentWindow = Enums.Window.OutOfFuel;
            UIManagerGame.instance.OutOfFuel();
        }
        else
        {
            PlayerProgression.Fuel -= GameInfo.CurrentEpisodeData.FuelCost;

            Time.timeScale = 1f;
            CurtainPanel.instance.Toggle();
            Invoke("Restart", 0.75f);
        }
    }

    /// <summary>
    /// A video ad plays only when all four conditions hold: the count of plays without an ad has
    /// reached VIDEO_AD_INTERVAL, this is not a boss battle, an ad is ready, and the player has not
    /// paid. Otherwise the count goes up by one. For example, with an interval of 3, the fourth
    /// call sees a count of 3, shows the ad and resets the count to 0. Both branches write the
    /// count to PlayerPrefs, save player data and load the preloader scene.
    /// </summary>
    private void LoadMenu()
    {

        if (PlayerProgression.TimesPlayedWithoutAd >= Constants.VIDEO_AD_INTERVAL && GameInfo.BossBattle == false && Advertisement.isReady() && PlayerProgression.Paid == false)
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = result =>
            {
            };
            Advertisement.Show(null, options);
            PlayerProgression.TimesPlayedWithoutAd = 0;
            PlayerPrefs.SetInt("TimesPlayedWithoutAd", PlayerProgression.TimesPlayedWithoutAd);
            PlayerPrefs.Save();
            Time.timeScale = 1f;
            GameInfo.PreviousWindow = Enums.Window.Game;
            BellariaUtils.SavePlayerData();
            Application.LoadLevel(Constants.PRELOADER_SCENE);
        }
        else
        {
            PlayerProgression.TimesPlayedWithoutAd++;
            Time.timeScale = 1f;
            GameInfo.PreviousWindow = Enums.Window.Game;
            PlayerPrefs.SetInt("TimesPlayedWithoutAd", PlayerProgression.TimesPlayedWithoutAd);
            PlayerPrefs.Save();
            BellariaUtils.SavePlayerData();
            Application.LoadLevel(Constants.PRELOADER_SCENE);
        }

    }

    /// <summary>
    /// Saves progress before reloading the game scene, where GameInit and GameManager run their
    /// setup again.
    /// </summary>
    private void Restart()
    {
        BellariaUtils.SavePlayerData();
        Application.LoadLevel(Constants.GAME_SCENE);
    }

    public void OnResumeButtonClick()
    {
        Time.timeScale = 1f;
        // During a boss countdown the pause flag stays set. StartBossCountDown clears it when the
        // countdown ends, so resuming cannot start the race early.
        if (GameManager.BossCountDown == false)
        {
            GameManager.IsPaused = false;
        }
        GameInfo.CurrentWindow = Enums.Window.Game;

        GameSoundManager.instance.TogglePause(false);

        UIManagerGame.instance.HidePauseMenu();

    }

    /// <summary>
    /// Stores the setting as "TRUE" or "FALSE" from the bool's upper-cased text. The "Disabled"
    /// overlay sprite, found by its hierarchy path, shows while sound effects are off.
    /// </summary>
    public void OnSFXButtonClick()
    {
        GameInfo.SFXEnabled = !GameInfo.SFXEnabled;

        BellariaUtils.SetOption(Constants.SFX_ENABLED, GameInfo.SFXEnabled.ToString().ToUpper());

        GameObject.Find("SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.SFXEnabled;
    }

    /// <summary>
    /// Works like the sound effects toggle, but for music and its own overlay sprite.
    /// </summary>
    public void OnMusicButtonClick()
    {
        GameInfo.MusicEnabled = !GameInfo.MusicEnabled;

        BellariaUtils.SetOption(Constants.MUSIC_ENABLED, GameInfo.MusicEnabled.ToString().ToUpper());

        GameObject.Find("Music Button/Music Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.MusicEnabled;
    }

    /// <summary>
    /// The bool overload shows or hides the air score popup. The int overload below updates the
    /// score value.
    /// </summary>
    public void AirScoreTrigger(bool value)
    {
        if (value == true)
        {
            UIManagerGame.instance.ShowAirScore();
        }
        else
        {
            UIManagerGame.instance.HideAirScore();
        }
    }

    /// <summary>
    /// Nothing happens after death. The sound effect gets the score scaled by 0.001, so a score of
    /// 500 passes 0.5.
    /// </summary>
    public void AirScoreTrigger(int value)
    {
        if (GameManager.IsDead == false)
        {
            UIManagerGame.instance.SetAirScore(value);

            GameSoundManager.instance.PlayAirScoreEffect(value * 0.001f);
        }
    }

    public void SpinScoreTrigger(bool value)
    {
        if (value == true)
        {
            UIManagerGame.instance.ShowSpinScore();
        }
        else
        {
            UIManagerGame.instance.HideSpinScore();
        }
    }

    /// <summary>
    /// Updates the spin score and plays the flip effect, but only while the player is alive.
    /// </summary>
    public void SpinScoreTrigger(int value)
    {
        if (GameManager.IsDead == false)
        {
            UIManagerGame.instance.SetSpinScore(value);

            GameSoundManager.instance.PlayFlipScoreEffect();
        }
    }

    public void ScoreSuccesfull()
    {
        UIManagerGame.instance.UpdateExperience();
    }

    /// <summary>
    /// Sets up the pre-scene cut scene as the next scene, then loads through LoadMenu once the
    /// curtain has closed. The time scale is left unchanged here.
    /// </summary>
    public void FinishTutorial()
    {
        GameInfo.NextScene = Enums.Scene.CutScene;
        GameInfo.CutScene = Enums.CutScene.PreScene;
        Invoke("LoadMenu", 0.75f);
        CurtainPanel.instance.Toggle();
    }

    /// <summary>
    /// Episode and checkpoint numbers start at 1, which is why 1 is subtracted when indexing. If a
    /// later checkpoint exists it is kept as nextCheckpoint, and a first clear moves the
    /// last-active pointer to it. Clearing the last checkpoint calls FinishGame instead. For
    /// example, with 10 checkpoints, finishing checkpoint 10 leaves nextCheckpoint null.
    /// </summary>
    public void FinishLevel(Transform cameraTarget)
    {
        UIManagerGame.instance.DisableBottomUI();
        CheckpointData currentCheckpoint=null;
        CheckpointData nextCheckpoint=null;

        currentCheckpoint = PlayerProgression.Episodes[GameInfo.CurrentEpisode-1].Checkpoints[GameInfo.CurrentCheckpoint-1];

        if (GameInfo.CurrentCheckpoint < PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1].Checkpoints.Count)
        {
            nextCheckpoint = PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1].Checkpoints[GameInfo.CurrentCheckpoint];

            // A BestTime of 0 marks a checkpoint that has never been finished.
            if (currentCheckpoint.BestTime == 0f)
            {
                PlayerProgression.LastActiveEpisode = GameInfo.CurrentEpisode;
                PlayerProgression.LastActiveCheckpoint = GameInfo.CurrentCheckpoint + 1;
            }
        }
        else
        {
            FinishGame();
        }
        GameInfo.CurrentCheckpointData = currentCheckpoint;
        GameManager.IsPaused = true;

        bool record = false;
        bool firstTime = true;
        int objectivesCompleted=0;

       // This must run before the unlock check below, because this call is where objectives get
       // marked Done.
       CalculateObjectives(currentCheckpoint, ref objectivesCompleted);

        // On a first clear, the time is always saved as a record. After that, only a strictly
        // faster time counts. For example, a best of 42.0 and a run of 38.5 set a new record of
        // 38.5.
        if (currentCheckpoint.BestTime == 0f)
        {
            AnalyticsServices.Instance.CustomEvent("finish_level_for_first_time", new Dictionary<string, object>
            {
				{ "level_number", GameInfo.CurrentCheckpoint }
			});
            currentCheckpoint.BestTime = GameManager.AscendingTimer;
            record = true;
        }
        else
        {
            firstTime = false;
            if (currentCheckpoint.BestTime > GameManager.AscendingTimer)
            {
                currentCheckpoint.BestTime = GameManager.AscendingTimer;
                record = true;
            }
        }
        // The next checkpoint unlocks once any objective of this one is done, including ones done
        // on earlier runs.
        if (currentCheckpoint.Objectives.Any(item => item.Done == true) && nextCheckpoint != null)
        {
            nextCheckpoint.Unlocked = true;
        }

        SmoothCamera2D.instance.SetTarget(cameraTarget);
        GameInfo.CurrentWindow = Enums.Window.Victory;
        UIManagerGame.instance.ShowVictoryWindow(objectivesCompleted, currentCheckpoint.Objectives, record, firstTime);
        GameSoundManager.instance.PlayFanfare(true);

        // Turns the car's motors off once the victory window is shown.
        Car.instance.DisableMotors(true);

        AnalyticsServices.Instance.CustomEvent("finish_level", new Dictionary<string, object>
        {
            { "level_number", GameInfo.CurrentCheckpoint },
        });

        // Progress is reported to the backend only when a Parse user is logged in.
        if (Parse.ParseUser.CurrentUser != null) Backend.instance.PlayerProgressed();
    }

    public void KillPlayer()
    {
        Dude.instance.Die(Enums.DeathType.Explode);
    }

    /// <summary>
    /// Credits and premium credits are paid only the first time a boss is beaten. Because
    /// CurrentEpisode starts at 1, using it as a 0-based index points at the next episode and its
    /// matching vehicle. For example, after episode 2, Episodes[2] becomes available and
    /// Vehicles[2] is bought and selected. Each step is skipped when the list has no entry at that
    /// index.
    /// </summary>
    void OnBossVictory()
    {
        Time.timeScale = 1f;
        GameManager.IsPaused = false;
        GameManager.IsDead = false;

        if (GameInfo.CurrentEpisodeData.BossBeaten == false)
        {
            PlayerProgression.Credits += PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1].CreditsReward;
            PlayerProgression.PremiumCredits += PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1].PremiumCreditsReward;
            PlayerProgression.LastActiveEpisode = GameInfo.CurrentEpisode + 1;
            PlayerProgression.LastActiveCheckpoint = 1;
        }
        GameInfo.CurrentEpisodeData.BossBeaten = true;

        if (GameInfo.CurrentEpisode < PlayerProgression.Episodes.Count)
        {
            PlayerProgression.Episodes[GameInfo.CurrentEpisode].Available = true;
            PlayerProgression.Episodes[GameInfo.CurrentEpisode].Checkpoints[0].Unlocked = true;
        }
        if (GameInfo.CurrentEpisode < PlayerProgression.Vehicles.Count)
        {
            PlayerProgression.Vehicles[GameInfo.CurrentEpisode].Bought = true;
            GameInfo.CurrentVehicle = PlayerProgression.Vehicles[GameInfo.CurrentEpisode];
        }

        GameInfo.IsRetry = true;

        GameInfo.NextScene = Enums.Scene.CutScene;

        GameInfo.PreviousWindow = Enums.Window.Game;
        GameInfo.CurrentWindow = Enums.Window.Garage;
        GameInfo.CutScene = Enums.CutScene.AfterScene;
        
        BackButtonDisabled = true;
        GUIButtonsDisabled = true;

        Invoke("LoadMenu", 0.75f);
        CurtainPanel.instance.Toggle();
    }

    /// <summary>
    /// Restores normal time and kills the character with the boss-loss death type.
    /// </summary>
    void OnBossLose()
    {
        Time.timeScale = 1f;

        Dude.instance.Die(Enums.DeathType.BossLose);
    }

    void PlayVictoryWindow()
    {
        GameSoundManager.instance.PlayVictoryWindow();
    }

    /// <summary>
    /// A win sends an analytics event, plays the fanfare and runs the victory path. A loss runs the
    /// loss path.
    /// </summary>
    public void FinishEpisode(bool playerWin = true)
    {
        if (playerWin)
        {
            AnalyticsServices.Instance.CustomEvent("finish_episode", new Dictionary<string, object>
            {
				{ "episode_finished", GameInfo.CurrentEpisodeData.Code }
			});

            GameSoundManager.instance.PlayFanfare(true);
            OnBossVictory();
        }
        else
        {
            OnBossLose();
        }
    }

    /// <summary>
    /// Only sets the after-scene cut scene as the next scene. It does not load anything itself.
    /// </summary>
    public void FinishGame()
    {
        GameInfo.NextScene = Enums.Scene.CutScene;
        GameInfo.CutScene = Enums.CutScene.AfterScene;

        GameInfo.NextScene = Enums.Scene.CutScene;
    }

     /// <summary>
     /// The slurp sound plays even when no charges are left. In the tutorial, charges come from
     /// TutorialManager.BoostShots instead of GameInfo.BoostCount. Either way the button is updated
     /// with the remaining count.
     /// </summary>
     public void UseBoost()
     {
         GameSoundManager.instance.PlayRedBullSlurb();

        if (GameInfo.Tutorial == false)
        {
            if (GameInfo.BoostCount > 0)
            {
                Car.instance.IsFarting = true;
                Dude.instance.FartFace();

                GameInfo.BoostCount--;

                UIManagerGame.instance.HideFartButton(GameInfo.BoostCount);
            }
        }
        else
        {
            if (TutorialManager.instance.BoostShots > 0)
            {
                Car.instance.IsFarting = true;
                Dude.instance.FartFace();

                TutorialManager.instance.BoostShots--;

                UIManagerGame.instance.HideFartButton(TutorialManager.instance.BoostShots);
            }
        }
     }

    /// <summary>
    /// Moves on to the next checkpoint and loads its data, then follows the normal restart path, so
    /// fuel is charged just as for a retry.
    /// </summary>
    public void OnNextButtonClick()
    {
        GameInfo.CurrentCheckpoint++;

        GameInfo.CurrentCheckpointData = PlayerProgression.Episodes[GameInfo.CurrentEpisode-1].Checkpoints[GameInfo.CurrentCheckpoint-1];

        OnRestartButtonClick();
    }

    /// <summary>
    /// The text is set before the check, so on 0 the value "0" is written and then hidden at once.
    /// </summary>
    public void ToggleCountdown(int count)
    {
        GameSoundManager.instance.PlayCountDownTick(count);
        UIManagerGame.instance.SetCountdownText(count.ToString());
        if (count <= 0)
        {
            EndCountdown();
        }
    }

    public void EndCountdown()
    {
        UIManagerGame.instance.HideCountdownText();
    }

    /// <summary>
    /// The count includes objectives done earlier as well as those done in this run, but SetStar is
    /// called only for newly done ones. Completed is always met. FastTime needs a time strictly
    /// under its requirement. NoDamage needs no damage taken. For example, with Completed, FastTime
    /// at 60 and a time of 58, and NoDamage after a hit, the count is 2.
    /// </summary>
    private void CalculateObjectives(CheckpointData currentCheckpoint, ref int objectivesCompleted)
    {
        foreach (Objective item in currentCheckpoint.Objectives)
        {
            if (item is Completed)
            {
                if (item.Done == false)
                {
                    item.Done = true;
                    objectivesCompleted += 1;
                    Stars.instance.SetStar(item);
                }
                else
                {
                    objectivesCompleted += 1;
                }
            }
            else if (item is FastTime)
            {
                if (item.Done == false)
                {
                    if (GameManager.AscendingTimer < (item as FastTime).Requirement)
                    {
                        item.Done = true;
                        objectivesCompleted += 1;
                        Stars.instance.SetStar(item);
                    }
                }
                else
                {
                    objectivesCompleted += 1;
                }
            }

            else if (item is NoDamage)
            {
                if (item.Done == false)
                {
                    if (GameManager.DamageTaken == false)
                    {
                        item.Done = true;
                        objectivesCompleted += 1;
                        Stars.instance.SetStar(item);
                    }
                }
                else
                {
                    objectivesCompleted += 1;
                }
            }

            else if (item is BallSack)
            {
                BallSack ballsack = item as BallSack;
                // Without a SackCounter in the scene, a BallSack objective is not counted, even
                // one finished on an earlier run.
                if (SackCounter.instance != null)
                {
                    if (ballsack.Done == false)
                    {
                        if (SackCounter.instance.SackCount >= ballsack.Requirement)
                        {
                            objectivesCompleted += 1;
                            item.Done = true;
                            Stars.instance.SetStar(item);
                        }
                    }
                    else
                    {
                        objectivesCompleted += 1;
                    }
                }

            }
        }
    }
}
