// Stand-in for the FMOD Studio Unity integration: the studio system hands out event instances that keep
// their state (started, paused, volume, parameters, playback state). It is a device stand-in: no sound.
using System.Collections.Generic;
using UnityEngine;

public class FMODAsset : ScriptableObject
{
    public string path;
    public string id;
}

public class FMOD_StudioSystem : MonoBehaviour
{
    static FMOD_StudioSystem system;

    public static FMOD_StudioSystem instance
    {
        get
        {
            if (system == null)
                system = PluginObject.Create<FMOD_StudioSystem>();
            return system;
        }
    }

    public FMOD.Studio.EventInstance GetEvent(FMODAsset asset)
    {
        // The asset is ignored here: each call gives a fresh instance tied to no event, where the
        // integration looks the event up from the asset.
        return new FMOD.Studio.EventInstance();
    }

    public FMOD.Studio.EventInstance GetEvent(string path) { return new FMOD.Studio.EventInstance(); }

    /// <summary>
    /// Empty in this stub; the integration plays the event once at the position.
    /// </summary>
    public void PlayOneShot(FMODAsset asset, Vector3 position) { }
}

namespace FMOD
{
    public enum RESULT { OK = 0 }

    public class HandleBase { }

    public class Channel : HandleBase { }
}

namespace FMOD.Studio
{
    public enum STOP_MODE { ALLOWFADEOUT, IMMEDIATE }

    public enum PLAYBACK_STATE { PLAYING, SUSTAINING, STOPPED, STARTING, STOPPING }

    public class EventInstance : FMOD.HandleBase
    {
        readonly Dictionary<string, ParameterInstance> parameters = new Dictionary<string, ParameterInstance>();
        PLAYBACK_STATE state = PLAYBACK_STATE.STOPPED;
        bool paused;
        float volume = 1f;

        public FMOD.RESULT start() { state = PLAYBACK_STATE.PLAYING; return FMOD.RESULT.OK; }
        public FMOD.RESULT stop(STOP_MODE mode) { state = PLAYBACK_STATE.STOPPED; return FMOD.RESULT.OK; }
        public FMOD.RESULT release() { return FMOD.RESULT.OK; }
        public FMOD.RESULT setPaused(bool paused) { this.paused = paused; return FMOD.RESULT.OK; }
        public FMOD.RESULT setVolume(float volume) { this.volume = volume; return FMOD.RESULT.OK; }
        public FMOD.RESULT getPlaybackState(out PLAYBACK_STATE state) { state = this.state; return FMOD.RESULT.OK; }

        public FMOD.RESULT getParameter(string name, out ParameterInstance instance)
        {
            if (!parameters.TryGetValue(name, out instance))
                parameters[name] = instance = new ParameterInstance();
            return FMOD.RESULT.OK;
        }
    }

    public class ParameterInstance : FMOD.HandleBase
    {
        float value;

        public FMOD.RESULT setValue(float value) { this.value = value; return FMOD.RESULT.OK; }
    }
}
