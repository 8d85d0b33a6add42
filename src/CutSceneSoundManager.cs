/*
 * Plays the cutscene music chosen by the current episode and by whether the cutscene comes before
 * or after it. LoadMusic picks one FMOD event from the inspector assets and starts it, paused when
 * music is disabled, so that TogglePause can resume it later. StartMusic stops and releases the
 * previous instance before loading. OnDisable fades out and releases the instance, StopMusic cuts
 * it off at once without releasing it, and the instance property finds the scene's manager lazily.
 */
using FMOD.Studio;
using UnityEngine;

public class CutSceneSoundManager : MonoBehaviour
{
    #region Inspector Variables

    public FMODAsset PrologueMusic;
    public FMODAsset HillbillyPreMusic;
    public FMODAsset HillbillyMusic;
    public FMODAsset GhettoPreMusic;
    public FMODAsset GhettoMusic;
    public FMODAsset ScifiPreMusic;
    public FMODAsset ScifiMusic;
    public FMODAsset CommunismPreMusic;
    public FMODAsset CommunismMusic;
    public FMODAsset EscobarPreMusic;
    public FMODAsset EscobarMusic;
    public FMODAsset FreakCircusPreMusic;
    public FMODAsset FreakCircusMusic;

    #endregion Inspector Variables

    #region Member Variables

    /// <summary>
    /// Cached on the first access to instance; while no manager is found, the lookup is repeated on
    /// every access.
    /// </summary>
    private static CutSceneSoundManager _instance;

    /// <summary>
    /// Current music event instance, replaced by each LoadMusic call and shared by the stop and
    /// pause methods.
    /// </summary>
    private EventInstance music;

    #endregion

    public static CutSceneSoundManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<CutSceneSoundManager>();
            }
            return _instance;
        }
    }

    private void OnDisable()
    {
        if (music != null)
        {
            music.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            music.release();
        }
    }

    public void LoadMusic()
    {
        // Prologue uses one track for both cutscene phases; for the other episodes, a CutScene
        // value other than PreScene or AfterScene leaves music unchanged, and the previous
        // instance is started again.
        switch (GameInfo.CurrentEpisodeData.Code)
        {
            case Enums.Episode.Prologue:
                music = FMOD_StudioSystem.instance.GetEvent(PrologueMusic);
                break;
            case Enums.Episode.Hillbilly:
                switch (GameInfo.CutScene)
                {
                    case Enums.CutScene.PreScene: music = FMOD_StudioSystem.instance.GetEvent(HillbillyPreMusic); break;
                    case Enums.CutScene.AfterScene: music = FMOD_StudioSystem.instance.GetEvent(HillbillyMusic); break;
                }
                break;
            case Enums.Episode.Ghetto:
                switch (GameInfo.CutScene)
                {
                    case Enums.CutScene.PreScene: music = FMOD_StudioSystem.instance.GetEvent(GhettoPreMusic); break;
                    case Enums.CutScene.AfterScene: music = FMOD_StudioSystem.instance.GetEvent(GhettoMusic); break;
                }
                break;
            case Enums.Episode.Scifi:
                switch (GameInfo.CutScene)
                {
                    case Enums.CutScene.PreScene:
                        music = FMOD_StudioSystem.instance.GetEvent(ScifiPreMusic);
                        break;
                    case Enums.CutScene.AfterScene:
                        music = FMOD_StudioSystem.instance.GetEvent(ScifiMusic);
                        break;
                }
                break;
            case Enums.Episode.Communism:
                switch (GameInfo.CutScene)
                {
                    case Enums.CutScene.PreScene: music = FMOD_StudioSystem.instance.GetEvent(CommunismPreMusic); break;
                    case Enums.CutScene.AfterScene: music = FMOD_StudioSystem.instance.GetEvent(CommunismMusic); break;
                }
                break;
            case Enums.Episode.Escobar:
                switch (GameInfo.CutScene)
                {
                    case Enums.CutScene.PreScene: music = FMOD_StudioSystem.instance.GetEvent(EscobarPreMusic); break;
                    case Enums.CutScene.AfterScene: music = FMOD_StudioSystem.instance.GetEvent(EscobarMusic); break;
                }
                break;
            case Enums.Episode.FreakCircus:
                switch (GameInfo.CutScene)
                {
                    case Enums.CutScene.PreScene: music = FMOD_StudioSystem.instance.GetEvent(FreakCircusPreMusic); break;
                    case Enums.CutScene.AfterScene: music = FMOD_StudioSystem.instance.GetEvent(FreakCircusMusic); break;
                }
                break;
            default:
                // Unknown episodes reuse the Hillbilly tracks.
                switch (GameInfo.CutScene)
                {
                    case Enums.CutScene.PreScene: music = FMOD_StudioSystem.instance.GetEvent(HillbillyPreMusic); break;
                    case Enums.CutScene.AfterScene: music = FMOD_StudioSystem.instance.GetEvent(HillbillyMusic); break;
                }
                break;
        }

        // Music starts even when disabled and is then paused, so TogglePause(false) after the
        // setting is turned on resumes it without reloading.
        if (GameInfo.MusicEnabled)
        {
            music.start();
        } else
        {
            music.start();
            music.setPaused(true);
        }
    }

    public void StopMusic()
    {
        // Stops without fading and keeps the instance; it is released only in OnDisable.
        music.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
    }

    public void TogglePause(bool pause)
    {
        // Pausing always takes effect, but unpausing resumes only when music is enabled, e.g.
        // TogglePause(false) with MusicEnabled false leaves the track paused.
        if (pause)
        {
            music.setPaused(pause);
        }
        else
        {
            music.setPaused(!GameInfo.MusicEnabled);
        }
    }

    public void StartMusic()
    {
            // The previous event instance is stopped and released, as on disable, before it is replaced.
            OnDisable();
            LoadMusic();
    }
}
