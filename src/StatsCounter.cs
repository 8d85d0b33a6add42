/*
 * Tracks tricks and lifetime stats for the object it sits on. Each frame of a running game it adds
 * play time, counts flips from the change in the transform's facing, and awards air score in steps
 * while CarInfo reports the car airborne. Points build up while Scoring is set and are banked into
 * experience and achievements once the car has stayed grounded for half a second. A once-a-second
 * invoke adds distance, and OnDisable adds the rest and writes the Stats back to
 * PlayerProgression.
 */
using UnityEngine;

public class StatsCounter : MonoBehaviour
{
    private const int SPIN_SCORE = 500;
    private static StatsCounter _instance;

    /// <summary>
    /// Found with FindObjectOfType on first use and cached. It is null if the scene holds no
    /// StatsCounter.
    /// </summary>
    public static StatsCounter instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<StatsCounter>();
            }
            return _instance;
        }
    }

    private bool airTimerEnabled;

    private bool jumpFailed;

    private float startAngle;
    private float angleCounter;
    private float startTime;
    private float flipCounter;
    private float startPosition;
    private float lastPosition;
    private int airScore;

    private int spinScore;
    private int wheelieScore;
    private Vector2 lastForward;
    private Transform myTransform;
    private Enums.Direction torqueDirection;
    private TextMesh levelText;
    private float spin;
    /// <summary>
    /// Static so Head can tell whether a trick is being scored. A flip or an air award sets it, and
    /// ResetScore clears it.
    /// </summary>
    public static bool Scoring;
    float groundTime;
    /// <summary>
    /// Starts at 1 and grows by one with each air award, so one jump's awards go 100, 200, 300.
    /// Each award replaces airScore, so the latest one is what gets banked.
    /// </summary>
    float airMultiplier = 1;
    private float airTime;
    private Stats stats;

    // Read before Start too: the tutorial disables this counter before it starts, and OnDisable
    // writes the stats back.
    void Awake()
    {
        stats = PlayerProgression.Stats;
    }

    void Start()
    {
        stats = PlayerProgression.Stats;
        myTransform = transform;
        startPosition = myTransform.position.x;
        lastForward = myTransform.right;
        // Starts the distance count now and repeats it every second.
        InvokeRepeating("UpdateAchievementsInvoke", 0, 1);
    }

    void Update()
    {
        if (GameManager.IsRunning)
        {
            stats.OverallGametime += Time.deltaTime;
            
            if (!CarInfo.isAir)
            {
                groundTime += Time.deltaTime;

            }
            else
            {
                groundTime = 0;
            }
            
            Vector2 newForward = myTransform.right;
            // Vector3.Angle is unsigned, 0 to 180. The sign of the cross product's z gives the
            // turn direction, so turning one way adds to spin and the other way subtracts.
            var angle = Vector3.Angle(newForward, lastForward);

            // Under 0.01 degrees lastForward is kept, so very slow turns still add up against the
            // older facing instead of being dropped frame by frame.
            if (angle > 0.01)
            {
                if (Vector3.Cross(newForward, lastForward).z < 0)
                {
                    angle = -angle;
                }
                spin += angle;
                lastForward = newForward;
            }

            // A flip counts at 270 degrees, not 360. Spin is reset to 90 in the flip's direction,
            // so each further flip takes another 180: 270 counts one, 450 counts two.
            if (Mathf.Abs(spin) > 270)
            {
                if (spin > 0)
                {
                    stats.FrontFlips++;
                }
                else
                {
                    stats.BackFlips++;
                }
                // Each flip adds 500 to spinScore and sends GameEvents both the show flag and the
                // running total.
                spinScore += SPIN_SCORE;
                GameEvents.instance.SpinScoreTrigger(true);
                GameEvents.instance.SpinScoreTrigger(spinScore);
                spin = Mathf.Sign(spin) * 90;
                Scoring = true;
            }


            // Air scoring opens only after more than 0.75 s airborne with the car moving faster
            // than 1 unit/s.
            if (!airTimerEnabled)
            {
                if (CarInfo.isAir && CarInfo.airTime > 0.75f && GameManager.IsRunning && !GameManager.IsPaused && !GameManager.IsDead)
                {
                    if (Car.instance.transform.rigidbody2D.velocity.magnitude > 1)
                    {
                        Scoring = true;
                        airTimerEnabled = true;
                        startTime = CarInfo.airTime;
                        GameEvents.instance.AirScoreTrigger(true);
                        airScore = (int)(100f*airMultiplier);
                        GameEvents.instance.AirScoreTrigger(airScore);
                        airMultiplier++;
                    }
                    
                }
            }
            else
            {
                
                if (CarInfo.isAir)
                {
                    // Seconds after scoring opened; CheckSuccession adds this to stats.AirTime.
                    airTime += Time.deltaTime;

                    // Another award comes for each further 0.5 s: opened at 0.76, awards follow at
                    // about 1.26 and 1.76.
                    if (CarInfo.airTime > startTime + 0.5f)
                    {

                        airScore = (int)(100f * airMultiplier);
                        GameEvents.instance.AirScoreTrigger(airScore);
                        startTime = CarInfo.airTime;
                        airMultiplier++;
                    }
                    
                }
                else
                {

                    // Landing closes the jump: spin, startTime and the multiplier reset, but
                    // airScore and spinScore stay until banked.
                    airTimerEnabled = false;
                    spin = 0;
                    startTime = 0;
                    airMultiplier = 1;
                }
            }

            // A trick is banked only after 0.5 s of continuous ground contact, since groundTime
            // resets whenever the car is airborne.
            if (groundTime > 0.5f && Scoring)
            {
                CheckSuccession();
            }
        }
        else
        {
            // Moves while no race runs, to the garage or to a level's start, are not driven.
            lastPosition = myTransform.position.x;
        }
    }

    public void AddDeath()
    {
        stats.Deaths++;
    }

    public void FailScore()
    {
    }

    void CheckSuccession()
    {
        if (!jumpFailed)
        {
            stats.AirTime += airTime;

            // Experience gains the sum of the held scores; a 200 air award plus one flip gives
            // 700.
            GameManager.UpdateExperience(airScore + spinScore + wheelieScore);

            GameManager.UpdateAchievements(stats);

            GameEvents.instance.AirScoreTrigger(false);
            GameEvents.instance.SpinScoreTrigger(false);
            GameEvents.instance.ScoreSuccesfull();
        }
        else
        {
            GameEvents.instance.AirScoreTrigger(false);
            GameEvents.instance.SpinScoreTrigger(false);
        }

        // ResetScore clears Scoring and groundTime, so banking runs once per trick run, not on
        // every grounded frame.
        ResetScore();
    }

    void UpdateAchievementsInvoke()
    {
        // Runs once a second. Distance is counted both ways and divided by 50, here and in
        // OnDisable.
        stats.MetersTravelled += Mathf.Abs((lastPosition - myTransform.position.x)/50);

        // Achievements are checked against the running stats every second, not only when a trick
        // lands.
        GameManager.UpdateAchievements(stats);

        // Moving the reference point forward makes the next count cover only the last second; 100
        // units driven adds 2.
        lastPosition = myTransform.position.x;
    }

    void ResetScore()
    {
        airScore = 0;
        airTime = 0;
        spinScore = 0;
        wheelieScore = 0;
        groundTime = 0;
        Scoring = false;
        jumpFailed = false;
    }

    void OnDisable()
    {
        // Adds what was driven since the last count. No distance is added on disable if the run
        // started at x <= 0.
        if (startPosition > 0)
        {
            stats.MetersTravelled += Mathf.Abs((lastPosition - myTransform.position.x) / 50);
        }
        
        // Written back here so changes made since Awake reach PlayerProgression.
        PlayerProgression.Stats = stats;
    }

}
