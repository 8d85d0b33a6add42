/*
 * Drives the in-race HUD. Start caches the player car, the boss car and three star objects, and
 * sets up the boost button and the boss-battle corner. Update then turns CarInfo RPM and speed
 * into smoothed needle angles, places player and boss icons on a progress track, and runs the
 * dynamite torch chase that calls Dude.instance.Die when the torch reaches the player. It also
 * schedules the game-over notification once per death. Other code calls the public methods to show
 * or hide bars, score pop-ups and the pause, victory and out-of-fuel panels. Several steps are
 * delayed with Invoke by method name, so renaming ShowGameOverNotification, FirstBling,
 * SecondBling, ThirdBling, TriggerWin or ShowFartButton silently stops those timed calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManagerGame : MonoBehaviour
{
    /// <summary>
    /// Backing field for the instance accessor; it stays null until instance is first read while a
    /// UIManagerGame exists in the scene.
    /// </summary>
    private static UIManagerGame _instance;

    public GameObject TopBar;
    public GameObject BottomBar;

    public GameObject PausePanel;
    public GameObject OutOfFuelPanel;
    public GameObject GameOverNotification;
    public GameObject RPMPointer;
    public GameObject SpeedPointer;

    public GameObject VictoryPanel;
    public GameObject StarContainer;

    public GameObject PlayerIcon;
    public GameObject BossIcon;

    public GameObject TorchIcon;

    public GameObject BoostButton;

    public NotificationBox NotificationBox;

    public Transform ProgressBar;
    public Transform Fuse;

    public TextMesh Timer;
    public TextMesh AirScore;
    public TextMesh SpinScore;
    public TextMesh Credits;
    public TextMesh PremiumCredits;
    public TextMesh PlayerLevel;
    public TextMesh Countdown;
    public TextMesh SpecialDeliveryText;

    public Stars StarsScript;

    public Sprite FlagIcon;
    public Sprite ClockIcon;
    public Sprite NoDamageIcon;
    public Sprite BallSackIcon;

    /// <summary>
    /// Target needle angles in degrees, recomputed each unpaused frame from CarInfo before
    /// smoothing.
    /// </summary>
    private float eulerZRpm;
    private float eulerZSpeed;

    private Car carController;
    private AiCar bossController;

    /// <summary>
    /// Makes the death handling in Update run once. OutOfFuel also sets it, so a death after the
    /// out-of-fuel panel opens does not schedule the game-over notification.
    /// </summary>
    private bool notificationCalled;

    /// <summary>
    /// Filled in Start from the first three children of StarContainer and revealed by FirstBling,
    /// SecondBling and ThirdBling.
    /// </summary>
    private GameObject firstStar;
    private GameObject secondStar;
    private GameObject thirdStar;

    /// <summary>
    /// Previous frame's displayed angles. They are passed to SmoothDamp as the current value, so
    /// the needles ease toward the target instead of jumping.
    /// </summary>
    private float oldEulerZRpm;
    private float oldEulerZSpeed;

    /// <summary>
    /// SmoothDamp keeps its velocity state in these ref fields, and it has to persist between
    /// frames for the damping to work.
    /// </summary>
    private float rpmNeedleVelocity;
    private float speedNeedleVelocity;
    private float velocity3;
    private float velocity4;

    /// <summary>
    /// FindObjectOfType returns null when no UIManagerGame exists, so the getter searches again on
    /// each call until one is found and cached.
    /// </summary>
    public static UIManagerGame instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<UIManagerGame>();
            }
            return _instance;
        }
    }

    private void Start()
    {
        try
        {
            // A missing Player tag only logs here; carController then stays null, and Update reads
            // it whenever RalvarexGenerator.Length is non-zero.
            carController = GameObject.FindGameObjectWithTag("Player").GetComponent<Car>();
        }
        catch(System.Exception e)
        {
            Debug.Log("couldn't find player object: " + e.Message);
        }

        // The boss may not be spawned yet; Update retries the lookup during boss battles while
        // this is null.
        bossController = FindObjectOfType<AiCar>();

        // The label shows the remaining boost count. With zero or fewer boosts, HideFartButton
        // fades the button and schedules ShowFartButton, which restores it in normal play only
        // when BoostCount is above zero.
        if (GameInfo.BoostEnabled)
        {
            BoostButton.SetActive(true);
            BoostButton.transform.FindChild("Boost Sprite/Boost Icon").GetComponent<TextMesh>().text = GameInfo.BoostCount.ToString();

            if (GameInfo.BoostCount <= 0)
            {
                HideFartButton(GameInfo.BoostCount);
            }
        }
        else
        {
            BoostButton.SetActive(false);
        }

        // StarContainer needs at least three children; GetChild throws for a missing index.
        firstStar = StarContainer.transform.GetChild(0).gameObject;
        secondStar = StarContainer.transform.GetChild(1).gameObject;
        thirdStar = StarContainer.transform.GetChild(2).gameObject;

        UpdateExperience();

        // In boss battles the star area under "Left Corner/Stars" is hidden by disabling sprites
        // and making text fully transparent. For the Escobar episode, the root sprite and the boss
        // special delivery icon are then switched back on.
        if (GameInfo.BossBattle)
        {
            foreach (SpriteRenderer r in GameObject.Find("Left Corner/Stars").transform.GetComponentsInChildren<SpriteRenderer>())
            {
                r.enabled = false;
            }

            foreach (TextMesh m in GameObject.Find("Left Corner/Stars").transform.GetComponentsInChildren<TextMesh>())
            {
                m.color = new Color(0, 0, 0, 0);
            }

            if (GameInfo.CurrentEpisode == (int)Enums.Episode.Escobar)
            {
                GameObject.Find("Left Corner/Stars").transform.GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("Left Corner/Stars/Boss Special Delivery Icon").transform.GetComponent<SpriteRenderer>().enabled = true;
            }
        }
    }

    private void Update()
    {
        // While paused, the needles, icons, torch and fuse all freeze. The death check below sits
        // outside this block, but it also requires the game to be unpaused.
        if (!GameManager.IsPaused)
        {
            // This guard avoids dividing by zero. Mathf.LerpAngle clamps the ratio to 0..1, so RPM
            // 3000 of MaxRPM 6000 gives a target of -6.5 degrees, and any RPM above the maximum
            // holds the needle at -88.
            if (CarInfo.MaxRPM != 0)
            {
                eulerZRpm = Mathf.LerpAngle(75, -88, CarInfo.RPM / CarInfo.MaxRPM);
                // A 0.5 second smooth time makes the RPM needle lag noticeably, while the speed
                // needle below uses 0.05 seconds and follows almost at once.
                eulerZRpm = Mathf.SmoothDamp(oldEulerZRpm, eulerZRpm, ref rpmNeedleVelocity, 0.5f);
                RPMPointer.transform.localEulerAngles = new Vector3(0, 0, eulerZRpm);

                oldEulerZRpm = eulerZRpm;
            }

            if (CarInfo.MaxSpeed != 0)
            {
                // Mathf.Lerp also clamps the ratio. Speed 50 of MaxSpeed 100 gives -2.5 degrees,
                // and full speed gives -110.
                eulerZSpeed = Mathf.Lerp(105, -110, CarInfo.Speed / CarInfo.MaxSpeed);
                eulerZSpeed = Mathf.SmoothDamp(oldEulerZSpeed, eulerZSpeed, ref speedNeedleVelocity, 0.05f);
                SpeedPointer.transform.localEulerAngles = new Vector3(0, 0, eulerZSpeed);

                oldEulerZSpeed = eulerZSpeed;
            }

            if (RalvarexGenerator.Length != 0)
            {
                // Maps the car's world x over the level length onto the track's local range -2..2;
                // at x = 0 the icon sits at -2, at x = RalvarexGenerator.Length it sits at 2. The
                // ratio is not clamped, so a car past either end puts the icon off the track.
                PlayerIcon.transform.localPosition = new Vector2(Mathf.Lerp(-2, 2, carController.transform.position.x / RalvarexGenerator.Length), PlayerIcon.transform.localPosition.y);                

                // The first frame the boss is found, its icon is activated and the torch icon is
                // hidden; after that only the boss icon's position is updated.
                if (GameInfo.BossBattle)
                {
                    if (bossController == null)
                    {
                        bossController = FindObjectOfType<AiCar>();
                    }
                    else
                    {
                        if (!BossIcon.activeSelf)
                        {
                            BossIcon.SetActive(true);

                            TorchIcon.SetActive(false);
                        }
                        BossIcon.transform.localPosition = new Vector2(Mathf.Lerp(-2, 2, bossController.transform.position.x / RalvarexGenerator.Length), BossIcon.transform.localPosition.y);
                    }
                }
                else
                {
                    // Outside the tutorial, the dynamite starts once the player icon passes -1.25
                    // on the -2..2 track. That is 18.75 percent of RalvarexGenerator.Length,
                    // because (-1.25 + 2) / 4 = 0.1875. Setting DynamiteRunning keeps this from
                    // firing again.
                    if (!GameInfo.Tutorial && !GameManager.DynamiteRunning)
                    {
                        if (PlayerIcon.transform.localPosition.x > -1.25f)
                        {
                            GameManager.DynamiteRunning = true;

                            TorchIcon.SetActive(true);
                        }
                    }

                    if (GameManager.DynamiteRunning && !GameManager.IsDead)
                    {
                        // The torch moves along its own right axis by 65 / Length units per
                        // second, so longer levels give a slower torch. With Length 650 it moves
                        // 0.1 units per second.
                        TorchIcon.transform.Translate(Vector2.right * Time.deltaTime * (65f / RalvarexGenerator.Length));

                        // The fuse shrinks at 0.08 of the torch rate, so with Length 650 it loses
                        // 0.008 of x scale per second. The > 0 check stops further shrinking, but
                        // the last step can take the scale slightly below zero.
                        if (Fuse.localScale.x > 0)
                        {
                            Fuse.localScale = new Vector3(Fuse.localScale.x - (Time.deltaTime * (65f / RalvarexGenerator.Length) * 0.08f), Fuse.localScale.y, Fuse.localScale.z);
                        }

                        // The torch counts as reaching the player when its x plus 0.16 passes the
                        // player icon's x, which kills the player with the explode death type.
                        if (TorchIcon.transform.localPosition.x + 0.16f > PlayerIcon.transform.localPosition.x && !GameManager.IsDead)
                        {
                            Dude.instance.Die(Enums.DeathType.Explode);
                        }
                    }
                }
            }
        }

        // On the first unpaused frame after death, this sets the dead window, plays the explosion
        // mix and opens the game-over notification four seconds later.
        if (GameManager.IsDead && !notificationCalled && !GameManager.IsPaused)
        {
            notificationCalled = true;

            GameInfo.CurrentWindow = Enums.Window.Dead;

            GameSoundManager.instance.PlayExplodeMix();

            Invoke("ShowGameOverNotification", 4);
        }
    }

    public void ShowPauseMenu()
    {
        // The panel is activated first because GameObject.Find below only finds active objects.
        PausePanel.SetActive(true);

        // Each Disabled overlay is hidden when its setting is on and left as it is otherwise, so
        // its state when the setting is off comes from the panel itself.
        if (GameInfo.SFXEnabled)            
        {
            GameObject.Find("SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = false;
        }

        if(GameInfo.MusicEnabled)                        
        {
            GameObject.Find("Music Button/Music Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = false;
        }

        // Shows the restart fuel cost for the current episode; an episode missing from this switch
        // leaves the text unchanged. With unlimited fuel, the cost text and icon are hidden
        // instead.
        if(!PlayerProgression.UnlimitedFuel)
        {
            TextMesh fuelText = PausePanel.transform.FindChild("Restart Button/Restart Sprite/Fuel Text").GetComponent<TextMesh>();

            switch(GameInfo.CurrentEpisode)
            {
                case (int)Enums.Episode.Hillbilly:

                    fuelText.text = Constants.HILLBILLY_FUEL_COST.ToString();

                    break;
                case (int)Enums.Episode.Ghetto:

                    fuelText.text = Constants.GHETTO_FUEL_COST.ToString();

                    break;
                case (int)Enums.Episode.Scifi:

                    fuelText.text = Constants.SCIFI_FUEL_COST.ToString();

                    break;
                case (int)Enums.Episode.Communism:

                    fuelText.text = Constants.COMMUNISM_FUEL_COST.ToString();

                    break;
                case (int)Enums.Episode.Escobar:

                    fuelText.text = Constants.ESCOBAR_FUEL_COST.ToString();

                    break;
                case (int)Enums.Episode.FreakCircus:

                    fuelText.text = Constants.FREAK_CIRCUS_FUEL_COST.ToString();

                    break;
            }            
        }
        else
        {      
            PausePanel.transform.FindChild("Restart Button/Restart Sprite/Fuel Text").gameObject.SetActive(false);

            PausePanel.transform.FindChild("Restart Button/Restart Sprite/Fuel Icon").gameObject.SetActive(false);
        }
    }

    public void SetAirScore(int score)
    {
        // The pop effect is restarted before the text changes. The text gets a "-" suffix, so a
        // score of 250 shows as "250-".
        AirScore.GetComponent<ScoreEffect>().Restart();

        AirScore.text = score.ToString() + "-";        
    }

    public void ShowSpinScore()
    {
        SpinScore.GetComponent<MeshRenderer>().enabled = true;

        SpinScore.GetComponent<ScoreEffect>().Play();
    }

    /// <summary>
    /// Clears the text, hides the renderer and stops the effect. ShowSpinScore turns the renderer
    /// back on but leaves the text empty until SetSpinScore is called.
    /// </summary>
    public void HideSpinScore()
    {
        SpinScore.text = string.Empty;

        SpinScore.GetComponent<MeshRenderer>().enabled = false;

        SpinScore.GetComponent<ScoreEffect>().Stop();
    }

    public void SetSpinScore(int score)
    {
        SpinScore.GetComponent<ScoreEffect>().Restart();

        SpinScore.text = score.ToString() + "-";
    }

    public void ShowAirScore()
    {
        AirScore.GetComponent<MeshRenderer>().enabled = true;

        AirScore.GetComponent<ScoreEffect>().Play();
    }

    /// <summary>
    /// Same sequence as HideSpinScore, applied to the air score.
    /// </summary>
    public void HideAirScore()
    {
        AirScore.text = string.Empty;

        AirScore.GetComponent<MeshRenderer>().enabled = false;

        AirScore.GetComponent<ScoreEffect>().Stop();
    }

    public void HidePauseMenu()
    {
        PausePanel.SetActive(false);
    }

    public void UpdateExperience()
    {
        if (PlayerProgression.Initialized)
        {
            // Scales the bar's x from 0 to 0.17 by the fraction of experience earned toward the
            // next level. For example, 50 of 200 gives 0.0425. Lerp clamps the fraction, so
            // surplus experience holds the bar at 0.17.
            ProgressBar.localScale = new Vector3(Mathf.Lerp(0, 0.17f, (float)PlayerProgression.Experience / (float)GameInfo.ExpNeededForNextLevel), ProgressBar.localScale.y, ProgressBar.localScale.z);

            PlayerLevel.text = PlayerProgression.Level.ToString();
        }
    }

    public void UpdateCredits(int value)
    {
        Credits.text = value.ToString();
    }

    public void UpdatePremiumCredits(int value)
    {
        PremiumCredits.text = value.ToString();
    }    

    /// <summary>
    /// Runs four seconds after death through Invoke. Random.Range with int arguments excludes the
    /// upper bound, so any tip index can be picked. The episode line is the translated map name, a
    /// space and the checkpoint number, such as name plus " 3".
    /// </summary>
    private void ShowGameOverNotification()
    {
        GameOverNotification.SetActive(true);

        GameOverNotification.transform.FindChild("Restart Button/Restart Sprite/Fuel Text").GetComponent<TextMesh>().text = GameInfo.CurrentEpisodeData.FuelCost.ToString();

        GameOverNotification.transform.FindChild("ProTip Text").GetComponent<TextMesh>().text = Translatable.GetTranslation(Constants.Tips[Random.Range(0, Constants.Tips.Length)],false);

        GameOverNotification.transform.FindChild("Episode Text").GetComponent<TextMesh>().text = Translatable.GetTranslation(Constants.Maps[GameInfo.CurrentEpisode], false) + " " + GameInfo.CurrentCheckpoint;
    }

    /// <summary>
    /// Hides by disabling renderers and colliders and making text transparent rather than
    /// deactivating the object, so the objects and their scripts stay active.
    /// </summary>
    public void HideTopBar()
    {
        foreach(SpriteRenderer r in TopBar.transform.GetComponentsInChildren<SpriteRenderer>())
        {
            r.enabled = false;
        }

        foreach(TextMesh m in TopBar.transform.GetComponentsInChildren<TextMesh>())
        {
            m.color = new Color(0,0,0,0);
        }

        foreach(Collider2D c in TopBar.transform.GetComponentsInChildren<Collider2D>())
        {
            c.enabled = false;
        }
    }

    /// <summary>
    /// Reverses HideItem. Every text is set to opaque white, so any other text colour on the item
    /// is replaced.
    /// </summary>
    public void ShowItem(GameObject item)
    {
        foreach (SpriteRenderer r in item.transform.GetComponentsInChildren<SpriteRenderer>())
        {
            r.enabled = true;
        }

        foreach (TextMesh m in item.transform.GetComponentsInChildren<TextMesh>())
        {
            m.color = new Color(1, 1, 1, 1);
        }

        foreach (Collider2D c in item.transform.GetComponentsInChildren<Collider2D>())
        {
            c.enabled = true;
        }
    }

    public void HideItem(GameObject item)
    {
        foreach (SpriteRenderer r in item.transform.GetComponentsInChildren<SpriteRenderer>())
        {
            r.enabled = false;
        }

        foreach (TextMesh m in item.transform.GetComponentsInChildren<TextMesh>())
        {
            m.color = new Color(0, 0, 0, 0);
        }

        foreach (Collider2D c in item.transform.GetComponentsInChildren<Collider2D>())
        {
            c.enabled = false;
        }
    }

    /// <summary>
    /// Restores components only. It cannot bring back a BottomBar deactivated by DisableUI or
    /// DisableBottomUI, because GetComponentsInChildren skips inactive children by default.
    /// </summary>
    public void ShowBottomBar()
    {
        foreach(SpriteRenderer r in BottomBar.transform.GetComponentsInChildren<SpriteRenderer>())
        {
            r.enabled = true;
        }

        foreach(TextMesh m in BottomBar.transform.GetComponentsInChildren<TextMesh>())
        {
            m.color = new Color(1,1,1,1);
        }

        foreach(Collider2D c in BottomBar.transform.GetComponentsInChildren<Collider2D>())
        {
            c.enabled = true;
        }
    }

    public void HideBottomBar()
    {
        foreach(SpriteRenderer r in BottomBar.transform.GetComponentsInChildren<SpriteRenderer>())
        {
            r.enabled = false;
        }

        foreach(TextMesh m in BottomBar.transform.GetComponentsInChildren<TextMesh>())
        {
            m.color = new Color(0,0,0,0);
        }

        foreach (Collider2D c in BottomBar.transform.GetComponentsInChildren<Collider2D>())
        {
            c.enabled = false;
        }
    }

    /// <summary>
    /// Deactivates both bars outright. ShowFartButton checks BottomBar.activeSelf, so the boost
    /// button is not restored while the bar is inactive.
    /// </summary>
    public void DisableUI()
    {
        TopBar.SetActive(false);

        BottomBar.SetActive(false);
    }

    public void DisableBottomUI()
    {
        BottomBar.SetActive(false);
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so "Dialog Text" must be active when this is
    /// called.
    /// </summary>
    public void SetDialogueText(string value)
    {
        GameObject.Find("Dialog Text").GetComponent<TextMesh>().text = value;
    }

    /// <summary>
    /// Star reveals are scheduled at 2.5, 3.0 and 3.5 seconds for three completed objectives, fewer
    /// for two or one. Any other count schedules none. The panel is filled while active, then
    /// hidden and shown again by TriggerWin after one second, before the first star appears.
    /// </summary>
    public void ShowVictoryWindow(int objectivesCompleted, List<Objective> objectives, bool newBestTime = false, bool firstTime = true)
    {
        float delayTime = 2.5f;

        VictoryPanel.SetActive(true);

        if(objectivesCompleted == 3)
        {
            Invoke("FirstBling", delayTime);

            delayTime += 0.5f;

            Invoke("SecondBling", delayTime);

            delayTime += 0.5f;

            Invoke("ThirdBling", delayTime);

            delayTime += 0.5f;
        }
        else if(objectivesCompleted == 2)
        {
            Invoke("FirstBling", delayTime);

            delayTime += 0.5f;

            Invoke("SecondBling", delayTime);

            delayTime += 0.5f;
        }
        else if(objectivesCompleted == 1)
        {
            Invoke("FirstBling", delayTime);

            delayTime += 0.5f;
        }        

        // Each objective type fills its own row. Completed uses challenge 1, FastTime uses
        // challenge 2 with its required time, and NoDamage or BallSack use challenge 3. OK icons
        // are only ever disabled here, so a second call keeps ticks hidden by the first.
        foreach (Objective obj in objectives)
        {
            if (obj is Completed && !obj.Done)
            {
                VictoryPanel.transform.FindChild("Challenge Container/Challenge 1/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
            }

            if(obj is FastTime)
            {
                if(!obj.Done)
                {
                    VictoryPanel.transform.FindChild("Challenge Container/Challenge 2/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
                }

                VictoryPanel.transform.FindChild("Challenge Container/Challenge 2/Challenge Text").GetComponent<TextMesh>().text = Translatable.GetTranslation("Challenge.BeatTime", false) + " " + BellariaUtils.GetClockFormat((obj as FastTime).Requirement, Enums.ClockFormat.Basic);
            }

            if(obj is NoDamage)
            {
                VictoryPanel.transform.FindChild("Challenge Container/Challenge 3/Challenge Icon").GetComponent<SpriteRenderer>().sprite = NoDamageIcon;

                VictoryPanel.transform.FindChild("Challenge Container/Challenge 3/Challenge Text").GetComponent<TextMesh>().text = Translatable.GetTranslation("Challenge.NoDamage", false);

                if (!obj.Done)
                {
                    VictoryPanel.transform.FindChild("Challenge Container/Challenge 3/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
                }
            }

            if(obj is BallSack)
            {
                string text = string.Empty;

                VictoryPanel.transform.FindChild("Challenge Container/Challenge 3/Challenge Icon").GetComponent<SpriteRenderer>().sprite = BallSackIcon;

                // The requirement is truncated to an int. Values other than 1, 2 or 3 leave the
                // challenge text empty.
                switch((int)(obj as BallSack).Requirement)
                {
                    case 1:

                        text = Translatable.GetTranslation("Challenge.DeliverOneSack", false);

                        break;
                    case 2:

                        text = Translatable.GetTranslation("Challenge.DeliverTwoSacks", false);

                        break;
                    case 3:

                        text = Translatable.GetTranslation("Challenge.DeliverThreeSacks", false);

                        break;
                }

                VictoryPanel.transform.FindChild("Challenge Container/Challenge 3/Challenge Text").GetComponent<TextMesh>().text = text;

                if (!obj.Done)
                {
                    VictoryPanel.transform.FindChild("Challenge Container/Challenge 3/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
                }
            }
        }

        if(newBestTime)
        {
            VictoryPanel.transform.FindChild("Best Time Container").gameObject.SetActive(true);

            // Shows the stored best time for the current checkpoint, not a value passed in.
            VictoryPanel.transform.FindChild("Best Time Container/Best Time Value").GetComponent<TextMesh>().text = BellariaUtils.GetClockFormat(GameInfo.CurrentCheckpointData.BestTime, Enums.ClockFormat.WatchClock);
        }

        VictoryPanel.SetActive(false);

        Invoke("TriggerWin", 1);
    }

    private void TriggerWin()
    {
        VictoryPanel.SetActive(true);
    }

    /// <summary>
    /// Each bling activates its star, plays the first particle system found under it and plays the
    /// star sound. The star needs an active ParticleSystem child, or GetComponentInChildren returns
    /// null.
    /// </summary>
    private void FirstBling()
    {
        firstStar.SetActive(true);

        firstStar.GetComponentInChildren<ParticleSystem>().Play();

        GameSoundManager.instance.PlayStarHit();
    }

    private void SecondBling()
    {
        secondStar.SetActive(true);

        secondStar.GetComponentInChildren<ParticleSystem>().Play();

        GameSoundManager.instance.PlayStarHit();
    }

    private void ThirdBling()
    {
        thirdStar.SetActive(true);

        thirdStar.GetComponentInChildren<ParticleSystem>().Play();

        GameSoundManager.instance.PlayStarHit();
    }    

    public void UpdateTimer(int time)
    {
        // The update is skipped only when the game is both paused and dead.
        if (!GameManager.IsPaused || !GameManager.IsDead)
        {
            Timer.text = BellariaUtils.GetClockFormat(time, Enums.ClockFormat.Basic);
        }
    }

    public void UpdateSpecialDeliveryText(int count, int target)
    {
        // The display reads count/target. For example, 1 and 3 show "1/3" in red, while 3 and 3 or
        // higher counts show white.
        SpecialDeliveryText.text = count + "/" + target;

        if(count < target)
        {
            SpecialDeliveryText.color = Constants.TEXT_RED;
        }
        else
        {
            SpecialDeliveryText.color = Constants.TEXT_WHITE;
        }
    }

    public void ChangeTimerColor(Color color)
    {
        this.Timer.color = color;
    }

    /// <summary>
    /// Setting notificationCalled stops Update from later scheduling the game-over notification.
    /// The back and GUI buttons are re-enabled so the out-of-fuel panel can be used, and any open
    /// pause or victory panel is closed first.
    /// </summary>
    public void OutOfFuel()
    {
        notificationCalled = true;

        GameEvents.instance.BackButtonDisabled = false;

        GameEvents.instance.GUIButtonsDisabled = false;

        if (PausePanel.activeSelf)
        {
            PausePanel.SetActive(false);
        }

        if(VictoryPanel.activeSelf)
        {
            VictoryPanel.SetActive(false);
        }

        OutOfFuelPanel.SetActive(true);
    }

    /// <summary>
    /// Shows the remaining count, fades the button and disables its collider so it cannot be
    /// tapped. After five seconds ShowFartButton decides whether to restore it.
    /// </summary>
    public void HideFartButton(int shotsLeft)
    {
        BoostButton.transform.FindChild("Boost Sprite/Boost Icon").GetComponent<TextMesh>().text = shotsLeft.ToString();

        BoostButton.GetComponentInChildren<SpriteRenderer>().color = Constants.FADE_COLOR;

        BoostButton.GetComponentInChildren<Collider2D>().enabled = false;

        Invoke("ShowFartButton", 5);        
    }

    public void ShowNotification()
    {
        NotificationBox.ShowNotification(Translatable.GetTranslation("UI.Achievement", false), Translatable.GetTranslation("UI.AchievementUnlocked", false));
    }

    /// <summary>
    /// Restores the button only while both it and the bottom bar are active. In normal play it also
    /// needs boosts left; in the tutorial or before progression is initialized it is restored
    /// regardless of count.
    /// </summary>
    public void ShowFartButton()
    {
        if (BottomBar.activeSelf && BoostButton.activeSelf)
        {
            if (!GameInfo.Tutorial && PlayerProgression.Initialized)
            {
                if (GameInfo.BoostCount > 0)
                {
                    BoostButton.GetComponentInChildren<SpriteRenderer>().color = Color.white;

                    BoostButton.GetComponentInChildren<Collider2D>().enabled = true;
                }
            }
            else
            {
                BoostButton.GetComponentInChildren<SpriteRenderer>().color = Color.white;

                BoostButton.GetComponentInChildren<Collider2D>().enabled = true;
            }
        }
    }

    public void SetCountdownText(string text)
    {
        // The renderer is enabled on first use, so HideCountdownText followed by this call brings
        // the text back.
        if (!Countdown.GetComponent<MeshRenderer>().enabled)
        {
            Countdown.GetComponent<MeshRenderer>().enabled = true;
        }

        Countdown.text = text;
    }

    public void HideCountdownText()
    {
        Countdown.GetComponent<MeshRenderer>().enabled = false;
    }

    /// <summary>
    /// Each BallSack objective of the current checkpoint rewrites the delivery text, so with
    /// several of them the last one wins. With the EscobarCar vehicle the live SackCounter count is
    /// shown; otherwise the count shows as 0.
    /// </summary>
    public void SetSackCount(int count)
    {
        foreach(Objective obj in GameInfo.CurrentCheckpointData.Objectives)
        {
            if(obj is BallSack)
            {
                BallSack sack = obj as BallSack;

                if(GameInfo.CurrentVehicle is FreakData.EscobarCar)
                {
                    UpdateSpecialDeliveryText(SackCounter.instance.SackCount, (int)sack.Requirement);
                }
                else
                {
                    UpdateSpecialDeliveryText(0, (int)sack.Requirement);
                }
            }
        }
    }
}
