/*
 * Plays the menu's FMOD music, ambience and UI sound effects. Start creates the music instance
 * through LoadMusic and the effect instances through LoadSFX, and both decide from
 * GameInfo.PreviousWindow and CurrentWindow whether music, the map mix and ambience start right
 * away. Update drives the ambience "level" parameter from the map's horizontal scroll. The public
 * Play, Toggle and Fade methods check GameInfo.MusicEnabled or SFXEnabled, and OnDisable stops and
 * releases every created instance.
 */
using UnityEngine;
using FMOD.Studio;

public class MenuSoundManager : MonoBehaviour 
{
    private static MenuSoundManager _instance;

    /// <summary>
    /// Finds the first MenuSoundManager in the scene on first access and caches it; stays null if
    /// none exists.
    /// </summary>
    public static MenuSoundManager instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<MenuSoundManager>();

            return _instance;
        }
    }
	
	/// <summary>
	/// Event assets assigned in the Inspector; LoadMusic and LoadSFX turn each into a playable
	/// instance.
	/// </summary>
	public FMODAsset MenuMusic;
	public FMODAsset MenuAmbience;
	public FMODAsset ClickSound;
	public FMODAsset CurtainSound;
    public FMODAsset TabChangeSound;
    public FMODAsset CashRegisterSound;
    public FMODAsset UpgradeEffectSound;
    public FMODAsset Gasoline;
    public FMODAsset Splitter;
    public FMODAsset Jingle;
    public FMODAsset CheckpointJingle;
    public FMODAsset MapMix;

	/// <summary>
	/// Instances stay null until LoadMusic or LoadSFX create them, which the null checks in
	/// OnDisable and the first four Play methods rely on.
	/// </summary>
	FMOD.Studio.EventInstance music;
	FMOD.Studio.EventInstance menuAmbience;
    FMOD.Studio.EventInstance click;
    FMOD.Studio.EventInstance curtain;
    FMOD.Studio.EventInstance tab;
    FMOD.Studio.EventInstance cashRegister;
    FMOD.Studio.EventInstance upgradeEffect;
    FMOD.Studio.EventInstance gasolineEffect;
    FMOD.Studio.EventInstance splitterEffect;
    FMOD.Studio.EventInstance jingleEffect;
    FMOD.Studio.EventInstance checkpointJingleEffect;
    FMOD.Studio.EventInstance mapMix;
	/// <summary>
	/// Handle to the ambience event's "level" parameter, fetched in LoadSFX and set every frame by
	/// Update.
	/// </summary>
	FMOD.Studio.ParameterInstance musicMIX;
    FMOD.Studio.ParameterInstance ambienceLEVEL;

	void Start ()
	{
		LoadMusic(GameInfo.PreviousWindow);
		LoadSFX();
	}

    /// <summary>
    /// Mathf.Lerp clamps its factor, so x of 0 or more gives 0, x = -50 gives 0.5 and so 2.5, and x
    /// of -100 or less gives 5.
    /// </summary>
    void Update()
    {
        if(ambienceLEVEL != null)
            ambienceLEVEL.setValue(Mathf.Lerp(0, 5, (UIManagerMenu.instance.MapHolder.position.x / -100)));
    }

	/// <summary>
	/// Each instance fades out and is released; the null checks skip any that were never created.
	/// </summary>
	void OnDisable()
	{
		if(music != null)
		{
			music.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			music.release();
		}

		if(menuAmbience != null)
		{
			menuAmbience.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			menuAmbience.release();
		}

        if (click != null)
        {
            click.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            click.release();
        }

        if (tab != null)
        {
            tab.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            tab.release();
        }

        if (cashRegister != null)
        {
            cashRegister.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            cashRegister.release();
        }

        if (curtain != null)
        {
            curtain.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            curtain.release();
        }

        if (upgradeEffect != null)
        {
            upgradeEffect.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            upgradeEffect.release();
        }

        if (gasolineEffect != null)
        {
            gasolineEffect.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            gasolineEffect.release();
        }

        if (splitterEffect != null)
        {
            splitterEffect.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            splitterEffect.release();
        }

        if (jingleEffect != null)
        {
            jingleEffect.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            jingleEffect.release();
        }

        if (checkpointJingleEffect != null)
        {
            checkpointJingleEffect.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            checkpointJingleEffect.release();
        }

        if (mapMix != null)
        {
            mapMix.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            mapMix.release();
        }
	}

	/// <summary>
	/// Creates fresh instances for every effect, the ambience and the map mix, replacing earlier
	/// ones, so a second call rebuilds all of them.
	/// </summary>
	void LoadSFX()
	{
        click = FMOD_StudioSystem.instance.GetEvent(ClickSound);
        curtain = FMOD_StudioSystem.instance.GetEvent(CurtainSound);
        tab = FMOD_StudioSystem.instance.GetEvent(TabChangeSound);
        cashRegister = FMOD_StudioSystem.instance.GetEvent(CashRegisterSound);
        upgradeEffect = FMOD_StudioSystem.instance.GetEvent(UpgradeEffectSound);
        gasolineEffect = FMOD_StudioSystem.instance.GetEvent(Gasoline);
        splitterEffect = FMOD_StudioSystem.instance.GetEvent(Splitter);
        jingleEffect = FMOD_StudioSystem.instance.GetEvent(Jingle);
        checkpointJingleEffect = FMOD_StudioSystem.instance.GetEvent(CheckpointJingle);
        menuAmbience = FMOD_StudioSystem.instance.GetEvent(MenuAmbience);
        menuAmbience.getParameter("level", out ambienceLEVEL);
        mapMix = FMOD_StudioSystem.instance.GetEvent(MapMix);

        // Arriving on the episode selector from a daily or game window starts the map mix, plus
        // the jingle and ambience when effects are on; from any other window the map mix stops at
        // once.
        if (GameInfo.PreviousWindow == Enums.Window.Daily || GameInfo.PreviousWindow == Enums.Window.Game)
        {
            if (GameInfo.CurrentWindow == Enums.Window.EpisodeSelector)
            {
                mapMix.start();

                if (GameInfo.SFXEnabled)
                {
                    PlayJingle();
                    menuAmbience.start();
                }
            }
        }
        else
        {
            mapMix.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
        }
	}

	/// <summary>
	/// The music instance is created only once; later calls just decide whether to start it.
	/// </summary>
	void LoadMusic(Enums.Window previousWindow = Enums.Window.Garage)
	{
		if (music == null)
			music = FMOD_StudioSystem.instance.GetEvent(MenuMusic);

		if (GameInfo.MusicEnabled)
		{
			// && binds tighter than ||, so this is (previous window is none of Daily, Game or
			// EpisodeSelector) or current window is Tuning or Garage; e.g. Game into Garage starts
			// music, Game into EpisodeSelector does not.
			if(previousWindow != Enums.Window.Daily && previousWindow != Enums.Window.Game && previousWindow != Enums.Window.EpisodeSelector ||
            GameInfo.CurrentWindow == Enums.Window.Tuning || GameInfo.CurrentWindow == Enums.Window.Garage)
                music.start();
		}
	}

	void StopMusic()
	{
		if (music != null)
			music.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
	}

    void StopSFX()
    {
        if (menuAmbience != null)
            menuAmbience.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
    }

	/// <summary>
	/// When music is now on, LoadMusic re-applies the window rules; when off, the music fades out.
	/// </summary>
	public void ToggleMusic(Enums.Window previousWindow)
	{
		if (GameInfo.MusicEnabled)
			LoadMusic(previousWindow);	
		else
			StopMusic();
	}

    /// <summary>
    /// Ambience resumes only if the previous window was the episode selector; turning effects off
    /// fades it out.
    /// </summary>
    public void ToggleSFX(Enums.Window previousWindow)
    {
        if (GameInfo.SFXEnabled)
        {
            if(GameInfo.PreviousWindow == Enums.Window.EpisodeSelector)
                menuAmbience.start();
        }
        else
            StopSFX();
    }

    /// <summary>
    /// A missing click instance makes LoadSFX rebuild everything, which also re-runs its window
    /// check and may start the map mix, jingle and ambience.
    /// </summary>
    public void PlayClick()
    {
        if (GameInfo.SFXEnabled)
        {
            if (click != null)
                click.start();
            else
            {
                LoadSFX();
                click.start();
            }
        }
    }

    public void PlayCurtain()
    {
        if (GameInfo.SFXEnabled)
        {
            if (curtain != null)
                curtain.start();
            else
            {
                LoadSFX();
                curtain.start();
            }
        }
    }

    public void PlayTab()
    {
        if (GameInfo.SFXEnabled)
        {
            if (tab != null)
                tab.start();
            else
            {
                LoadSFX();
                tab.start();
            }
        }
    }

    public void PlayCashRegister()
    {
        if (GameInfo.SFXEnabled)
        {
            if (cashRegister != null)
                cashRegister.start();
            else
            {
                LoadSFX();
                cashRegister.start();
            }
        }
    }

    /// <summary>
    /// This and the following play methods have no null check, so they need Start's LoadSFX to have
    /// run first.
    /// </summary>
    public void PlayUpgradeEffect()
    {
        if (GameInfo.SFXEnabled)
            upgradeEffect.start();
    }

    public void PlayGasolineEffect()
    {
        if (GameInfo.SFXEnabled)
            gasolineEffect.start();
    }

    public void PlaySplitter()
    {
        if (GameInfo.SFXEnabled)
            splitterEffect.start();
    }

    public void PlayJingle()
    {
        if (GameInfo.SFXEnabled)
            jingleEffect.start();
    }

    public void PlayCheckpointJingle()
    {
        if (GameInfo.SFXEnabled)
            checkpointJingleEffect.start();
    }

    /// <summary>
    /// Ambience is started only when fully stopped, so an instance already playing is not
    /// restarted.
    /// </summary>
    public void FadeOutMusic()
    {
        mapMix.start();

        FMOD.Studio.PLAYBACK_STATE state;
        menuAmbience.getPlaybackState(out state);

        if (GameInfo.SFXEnabled && state == FMOD.Studio.PLAYBACK_STATE.STOPPED)
            menuAmbience.start();
    }

    /// <summary>
    /// Mirror of FadeOutMusic: stops the map mix at once and starts music only when enabled and
    /// fully stopped.
    /// </summary>
    public void FadeInMusic()
    {
        mapMix.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);

        FMOD.Studio.PLAYBACK_STATE state;
        music.getPlaybackState(out state);

        if (GameInfo.MusicEnabled && state == FMOD.Studio.PLAYBACK_STATE.STOPPED)
            music.start();    
    }
}
