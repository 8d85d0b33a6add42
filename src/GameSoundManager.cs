using FMOD.Studio;
using UnityEngine;

/// <summary>
/// Game scene counterpart of MenuSoundManager: the episode's music (its boss music in a boss race),
/// its ambience, the engine pitched by the car's RPM, the tire and brake loops, and the race's
/// effects. Effects and loops follow GameInfo.SFXEnabled, music GameInfo.MusicEnabled.
/// </summary>
public class GameSoundManager : MonoBehaviour
{
    #region Inspector Variables

    public FMODAsset ClickSound;
    public FMODAsset ChingSound;
    public FMODAsset PauseSound;
    public FMODAsset AirScoreSound;
    public FMODAsset FlipScoreSound;
    public FMODAsset FanfareSound;
    public FMODAsset VictoryWindowSound;
    public FMODAsset SlurpSound;
    public FMODAsset CountDownSound;
    public FMODAsset YouSuckSound;
    public FMODAsset RaceIsOnSound;
    public FMODAsset ExplodeMixSound;
    public FMODAsset StarHitSound;

    #endregion Inspector Variables

    #region Member Variables

    private static GameSoundManager _instance;

    private EventInstance music;
    private EventInstance ambience;
    private EventInstance engine;
    private EventInstance tires;
    private EventInstance brakes;
    private ParameterInstance rpm;
    private bool paused;

    #endregion

    public static GameSoundManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameSoundManager>();
            }
            return _instance;
        }
    }

    private void Start()
    {
        FreakData.Episode episode = GameInfo.CurrentEpisodeData;

        // The prologue has no boss music, so its own music plays in its place.
        string musicPath = GameInfo.BossBattle && episode.BossMusicPath != string.Empty ? episode.BossMusicPath : episode.MusicPath;
        music = FMOD_StudioSystem.instance.GetEvent(musicPath);
        ambience = FMOD_StudioSystem.instance.GetEvent(episode.AmbientPath);
        engine = FMOD_StudioSystem.instance.GetEvent(GameInfo.CurrentVehicle.EngineSoundPath);
        engine.getParameter("rpm", out rpm);
        tires = FMOD_StudioSystem.instance.GetEvent(episode.TireEffectPath);
        brakes = FMOD_StudioSystem.instance.GetEvent(episode.BrakeEffectPath);

        // Started even when switched off, then held paused, so switching on only unpauses them.
        music.start();
        ambience.start();
        engine.start();
        Apply();
    }

    private void Update()
    {
        // The engine's pitch runs from the vehicle's MinRpm at rest to its MaxRpm at full revs.
        float revs = CarInfo.MaxRPM > 0 ? CarInfo.RPM / CarInfo.MaxRPM : 0f;
        rpm.setValue(Mathf.Lerp(GameInfo.CurrentVehicle.MinRpm, GameInfo.CurrentVehicle.MaxRpm, revs));

        Loop(tires, CarInfo.isScreeching);
        Loop(brakes, CarInfo.isBraking);
        Apply();
    }

    private void Loop(EventInstance effect, bool on)
    {
        PLAYBACK_STATE state;
        effect.getPlaybackState(out state);

        if (on && state == PLAYBACK_STATE.STOPPED)
        {
            effect.start();
        }
        else if (!on && state != PLAYBACK_STATE.STOPPED)
        {
            effect.stop(STOP_MODE.ALLOWFADEOUT);
        }
    }

    /// <summary>
    /// Holds music and the loops paused while the game is paused or their setting is off; the
    /// in-race sound buttons only change the settings, so they are read every frame.
    /// </summary>
    private void Apply()
    {
        music.setPaused(paused || !GameInfo.MusicEnabled);
        ambience.setPaused(paused || !GameInfo.SFXEnabled);
        engine.setPaused(paused || !GameInfo.SFXEnabled);
        tires.setPaused(paused || !GameInfo.SFXEnabled);
        brakes.setPaused(paused || !GameInfo.SFXEnabled);
    }

    private void OnDisable()
    {
        foreach (EventInstance loop in new EventInstance[] { music, ambience, engine, tires, brakes })
        {
            if (loop != null)
            {
                loop.stop(STOP_MODE.ALLOWFADEOUT);
                loop.release();
            }
        }
    }

    private void Play(FMODAsset effect)
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.GetEvent(effect).start();
        }
    }

    public void TogglePause(bool paused)
    {
        this.paused = paused;
        Apply();
    }

    public void PlayClick() { Play(ClickSound); }

    public void PlayChing() { Play(ChingSound); }

    public void PlayPauseEffect() { Play(PauseSound); }

    private void Play(FMODAsset effect, string parameter, float value)
    {
        if (GameInfo.SFXEnabled)
        {
            EventInstance sound = FMOD_StudioSystem.instance.GetEvent(effect);
            ParameterInstance level;
            sound.getParameter(parameter, out level);
            level.setValue(value);
            sound.start();
        }
    }

    /// <summary>
    /// The intensity, from 0 up, raises the blip with the air score.
    /// </summary>
    public void PlayAirScoreEffect(float intensity) { Play(AirScoreSound, "intensity", intensity); }

    public void PlayFlipScoreEffect() { Play(FlipScoreSound); }

    public void PlayFanfare(bool value) { Play(FanfareSound); }

    public void PlayVictoryWindow() { Play(VictoryWindowSound); }

    public void PlayRedBullSlurb() { Play(SlurpSound); }

    /// <summary>
    /// One tick per count; 0 is the start.
    /// </summary>
    public void PlayCountDownTick(int count) { Play(CountDownSound, "count", count); }

    public void PlayYouSuckl() { Play(YouSuckSound); }

    public void PlayLaceIsOn() { Play(RaceIsOnSound); }

    public void PlayExplodeMix() { Play(ExplodeMixSound); }

    public void PlayStarHit() { Play(StarHitSound); }

    public void PlayDestructableEffect()
    {
        if (GameInfo.SFXEnabled)
        {
            string path;
            switch (GameInfo.CurrentEpisodeData.Code)
            {
                case Enums.Episode.Prologue: path = Constants.PROLOGUE_DESTRUCTABLE; break;
                case Enums.Episode.Ghetto: path = Constants.GHETTO_DESTRUCTABLE; break;
                case Enums.Episode.Scifi: path = Constants.SCIFI_DESTRUCTABLE; break;
                default: path = Constants.HILLBILLY_DESTRUCTABLE; break;
            }
            FMOD_StudioSystem.instance.GetEvent(path).start();
        }
    }
}
