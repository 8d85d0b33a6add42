using UnityEngine;

/// <summary>
/// Game scene counterpart of MenuSoundManager: music, ambience, engine and effects of a race.
/// </summary>
public class GameSoundManager : MonoBehaviour
{
    private static GameSoundManager _instance;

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

    public void PlayClick() { }

    public void PlayChing() { }

    public void TogglePause(bool paused) { }

    public void PlayPauseEffect() { }

    public void PlayAirScoreEffect(float intensity) { }

    public void PlayFlipScoreEffect() { }

    public void PlayFanfare(bool value) { }

    public void PlayVictoryWindow() { }

    public void PlayRedBullSlurb() { }

    public void PlayCountDownTick(int count) { }

    public void PlayYouSuckl() { }

    public void PlayLaceIsOn() { }

    public void PlayExplodeMix() { }

    public void PlayStarHit() { }

    public void PlayDestructableEffect() { }
}
