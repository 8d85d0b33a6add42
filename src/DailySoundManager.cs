/*
 * Runs the audio for the daily challenge scene. Start caches the main camera transform, starts the
 * music event (paused when music is disabled) and creates one reusable head-hit event whose force
 * parameter is set per hit. The other sounds are one-shots at the camera position, and every play
 * method does nothing when sound effects are off. OnDisable fades out and releases the music,
 * OnDestroy releases the head-hit event, and FadeOutMusic lowers the music volume over about ten
 * frames.
 */
using FMOD.Studio;
using System.Collections;
using UnityEngine;

public class DailySoundManager : MonoBehaviour
{
    #region Constants

    private const float FRAME_SKIP = 5;

    #endregion Constants

    #region Inspector Variables

    public FMODAsset CannonBoom;
    public FMODAsset DailyMusic;

    public FMODAsset Diamond_pick;

    public FMODAsset HeadHitAsset;
    public FMODAsset WindowShow;
    public FMODAsset victoryFanfareAsset;
    public FMODAsset ButtonClick;
    public FMODAsset Rope_break;

    #endregion Inspector Variables

    #region Member Variables

    private static DailySoundManager _instance;

    /// <summary>
    /// Main camera transform cached in Start; the one-shots play at its position, so they need
    /// Start to have run.
    /// </summary>
    private Transform cameraTransform;
    private FMODAsset musicAsset;

    private EventInstance music;

    private EventInstance headHit;

    /// <summary>
    /// Handle to the head-hit event's force parameter, set before each start.
    /// </summary>
    private ParameterInstance headHitINTENSITY;

    private ParameterInstance victoryFanfareINTENSITY;

    private PLAYBACK_STATE state;

    private FMOD.Channel channel;
    private float dspAverage;
    private bool isScreeching;

    #endregion Member Variables

    #region public methods

    public static DailySoundManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<DailySoundManager>();
            }
            return _instance;
        }
    }

    #endregion

    #region Unity Callbacks

    private void Start()
    {
        cameraTransform = Camera.main.transform;

        LoadMusic();
        LoadSFX();
    }

    private void OnDisable()
    {
        if (music != null)
        {
            music.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            music.release();
        }
    }

    private void OnDestroy()
    {
        if (headHit != null)
        {
            headHit.release();
        }
    }

    #endregion Unity Callbacks

    private void LoadSFX()
    {
        headHit = FMOD_StudioSystem.instance.GetEvent(HeadHitAsset);
        headHit.getParameter("force", out headHitINTENSITY);
    }

    private void LoadMusic()
    {
        musicAsset = DailyMusic;

        // The event is created only once, so a second call starts the same instance.
        if (music == null)
        {
            music = FMOD_StudioSystem.instance.GetEvent(musicAsset);
        }

        if (GameInfo.MusicEnabled)
        {
            music.start();
        }
        else
        {
            music.start();
            music.setPaused(true);
        }
    }

    private void StopMusic()
    {
        // Pauses the music when music is disabled and unpauses it when enabled; the event itself
        // is not stopped.
        if (music != null)
        {
            music.setPaused(!GameInfo.MusicEnabled);
        }
    }

    #region Play Sounds

    /// <summary>
    /// The single head-hit instance is reused for every hit, with its force set just before start.
    /// </summary>
    public void PlayHeadHitEffect(float force)
    {
        if (GameInfo.SFXEnabled)
        {
            headHitINTENSITY.setValue(force);
            headHit.start();
        }
    }

    public void PlayCannonBoom()
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(CannonBoom, cameraTransform.position);
        }
    }

    public void PlayRope()
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(Rope_break, cameraTransform.position);
        }
    }

    public void PlayButtonClick()
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(ButtonClick, cameraTransform.position);
        }
    }

    public void PlayPickDiamond()
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(Diamond_pick, cameraTransform.position);
        }
    }

    public void PlayWindowShow()
    {
        if (GameInfo.SFXEnabled)
        {
            WindowSound();
        }
    }

    private void WindowSound()
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(WindowShow, cameraTransform.position);
        }
    }

    #endregion Play Sounds

    #region Coroutines

    public void FadeOutMusic()
    {
        // At a speed of 0.1 per frame, the volume falls from 1 to about 0 in ten frames; the event
        // is only silenced, not stopped, and its volume stays low afterwards.
        StartCoroutine(FadeOut(0.1f, music));
    }

    private IEnumerator FadeOut(float speed, FMOD.Studio.EventInstance sound)
    {
        if (sound != null)
        {
            float fader = 1;
            while (fader > 0)
            {
                fader -= speed;
                sound.setVolume(fader);
                yield return null;
            }
        }
    }

    #endregion Coroutines
}
