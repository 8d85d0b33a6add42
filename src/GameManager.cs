/*
 * Holds static match state that other classes share: pause, dead, running and boss flags, and the
 * match timers. Update advances the timers only while running, unpaused and alive, and it drives
 * the on-screen timer and its warning colours. Static coroutines run the boss countdown and ramp
 * Time.timeScale through the shared bulletTimer. They must be started through an instance, as
 * StartCountdown does.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
    private static GameManager _instance = null;

    public static GameManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameManager>();
            }
            return _instance;
        }
    }

    public static bool IsPaused = false;
    public static bool IsBossChallenge = false;
    public static bool IsRunning = false;
    public static bool DynamiteRunning = false;
    public static bool DamageTaken;
    public static bool BossCountDown;
    public static bool BossFalseStart;

    private static bool _isDead;
    
    /// <summary>
    /// Setting this also sets IsRunning to the opposite value, so a death stops the timers.
    /// </summary>
    public static bool IsDead
    {
        get { return _isDead; }
        set { _isDead = value;
            IsRunning = !value;
        }
    }
    public static float DescendingTimer;
    public static float AscendingTimer;
    public static float SessionTimer;
    public static float TimeLimit;
    public static int UIDescendingTimer;
    public static int UIAscendingTimer;

    bool starRemoved = false;

	private static float bulletTimer;
    
    /// <summary>
    /// In a normal level, the time limit comes from the first FastTime objective; First throws if
    /// there is none. In the tutorial and in boss battles the limit is 9999, and DescendingTimer
    /// keeps whatever static value it held before. A boss battle starts paused, and the countdown
    /// begins one second later.
    /// </summary>
    void Start()
    {
		bulletTimer = 1f;
        if (GameInfo.Tutorial == false && GameInfo.BossBattle == false)
        {
            DescendingTimer = GameInfo.CurrentCheckpointData.Objectives.OfType<FastTime>().Select(item => item.Requirement).First();
            TimeLimit = DescendingTimer;
        }
        else
            TimeLimit = 9999f;
        UIDescendingTimer = (int)DescendingTimer;
        UIManagerGame.instance.UpdateTimer(0);
        UIDescendingTimer = (int)DescendingTimer - 1;
        AscendingTimer = 0f;
        UIAscendingTimer = (int)AscendingTimer;
        SessionTimer = 0f;
        DamageTaken = false;

        if (GameInfo.BossBattle == true)
        {
            IsPaused = true;
            BossCountDown = true;
            BossFalseStart = false;
            Invoke("StartCountdown", 1.0f);

        }
    }

    void Update()
    {
        if (IsPaused == false && IsDead == false && IsRunning)
        {
            SessionTimer += Time.deltaTime;
            DescendingTimer -= Time.deltaTime;
            AscendingTimer += Time.deltaTime;
        }

        if(!starRemoved && DescendingTimer<0)
        {
            starRemoved = true;
        }

        // UIAscendingTimer is set to the whole-second floor of AscendingTimer, so this condition
        // holds on every frame. For example, with TimeLimit 60, the timer alternates red and white
        // each half second between 50 and 55, switches every quarter second between 55 and 60, and
        // stays red past 60.
        if (AscendingTimer >= UIAscendingTimer)
        {
            UIManagerGame.instance.UpdateTimer(UIAscendingTimer);

            UIAscendingTimer = (int)AscendingTimer;

            if (AscendingTimer > (TimeLimit - 10) && AscendingTimer <= (TimeLimit - 5))
            {
                if (AscendingTimer - UIAscendingTimer > 0.5f)
                {
                    UIManagerGame.instance.ChangeTimerColor(Constants.TEXT_WHITE);
                }
                else
                {
                    UIManagerGame.instance.ChangeTimerColor(Constants.TEXT_RED);
                }
            }
            else if (AscendingTimer > (TimeLimit - 5) && AscendingTimer <= TimeLimit)
            {
                float secondFraction = AscendingTimer - UIAscendingTimer;
                if (secondFraction <= 0.25f)
                {
                    UIManagerGame.instance.ChangeTimerColor(Constants.TEXT_RED);
                }
                else if (secondFraction > 0.25f && secondFraction <= 0.5f)
                {
                    UIManagerGame.instance.ChangeTimerColor(Constants.TEXT_WHITE);
                }
                else if (secondFraction > 0.5f && secondFraction <= 0.75f)
                {
                    UIManagerGame.instance.ChangeTimerColor(Constants.TEXT_RED);
                }
                else
                {
                    UIManagerGame.instance.ChangeTimerColor(Constants.TEXT_WHITE);
                }
            }
            else if (AscendingTimer > TimeLimit)
            {
                UIManagerGame.instance.ChangeTimerColor(Constants.TEXT_RED);
            }
        }
    }

    public static void UpdateExperience(int value)
    {
        PlayerProgression.Experience += value;
        // Only one level is gained per call; the extra carries over, so 120 experience with 100
        // needed leaves 20 and adds one level, and 100 leaves 0.
        if (PlayerProgression.Experience >= GameInfo.ExpNeededForNextLevel)
        {
            PlayerProgression.Experience -= GameInfo.ExpNeededForNextLevel;
            PlayerProgression.Level += 1;
        }
    }

    /// <summary>
    /// A notification appears only when AchievementManager reports a completed achievement.
    /// </summary>
    public static void UpdateAchievements(Stats stats)
    {
        Achievement achievementUnlocked = AchievementManager.IsCompleted(stats);

        if (achievementUnlocked != null)
        {
            UIManagerGame.instance.ShowNotification();
        }
    }

    void UpdateFrontFlips()
    {
        
    }

    /// <summary>
    /// With the defaults, 3 is shown at once, then 2, 1 and 0 as each second passes; 0 hides the
    /// text. It counts with Time.deltaTime, so it stalls while timeScale is 0. In the Communism
    /// episode, below 1.8 seconds it flags a false start and plays one of two clips once.
    /// Random.Range(0, 2) returns 0 or 1, which gives even odds.
    /// </summary>
    public static IEnumerator StartBossCountDown(float countdownTimer = 3f, float step = 1f)
    {
        bool soundPlayed = false;
        IsPaused = true;
        float nextCountDown = countdownTimer - step;
        int clock = (int)countdownTimer;

        GameEvents.instance.ToggleCountdown((int)countdownTimer);
        while (countdownTimer > 0)
        {
            countdownTimer -= Time.deltaTime;

            if (countdownTimer <= nextCountDown)
            {
                clock--;
                nextCountDown -= step;
                GameEvents.instance.ToggleCountdown(clock);
            }

            if (countdownTimer < 1.8f && GameInfo.CurrentEpisode == (int)Enums.Episode.Communism)
            {
                BossFalseStart = true;
                if (soundPlayed == false)
                {
                    if(UnityEngine.Random.Range(0,2) > 0.5f)
                    {
                        GameSoundManager.instance.PlayYouSuckl();
                    }
                    else
                    {
                        GameSoundManager.instance.PlayLaceIsOn();
                    }
                    soundPlayed = true;
                }
            }

            yield return null;
        }

        IsPaused = false;
        GameManager.BossCountDown = false;

    }

    /// <summary>
    /// Lowers bulletTimer by unscaled time times the multiplier and uses it as timeScale, so the
    /// slowdown keeps going as game time slows. For example, going from 1 to 0.2 with a multiplier
    /// of 2 takes about 0.4 real seconds. It ends with bulletTimer at the minimum.
    /// </summary>
    public static IEnumerator TimeSlower(float minimum = 0f, float multiplier = 1f)
    {
		while (bulletTimer > minimum && bulletTimer>0f) {
			bulletTimer-=Time.unscaledDeltaTime * multiplier;
			if(bulletTimer>0f)
				Time.timeScale=bulletTimer;
			else Time.timeScale = 0f;
			yield return null;
		}
		bulletTimer=minimum;
    }

    /// <summary>
    /// Raises bulletTimer by one per real second, caps timeScale at the maximum and leaves
    /// bulletTimer there.
    /// </summary>
    public static IEnumerator TimeFastener(float maximum = 1f)
    {
        while (bulletTimer < maximum)
        {
            bulletTimer += Time.unscaledDeltaTime;

            if (bulletTimer < maximum)
            {
                Time.timeScale = bulletTimer;
            }
            else
            {
                Time.timeScale = maximum;
            }
            yield return null;
        }
        bulletTimer = maximum;
    }

    /// <summary>
    /// Called through Invoke from Start in boss battles. The coroutine is static, so this instance
    /// starts it.
    /// </summary>
    private void StartCountdown()
    {
        StartCoroutine(StartBossCountDown());
    }

    /// <summary>
    /// Only logs focus changes.
    /// </summary>
    void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus == false)
        {
            Debug.Log("Away from game");
        }
        else
        {
            Debug.Log("Back to Game");
        }
    }
}
