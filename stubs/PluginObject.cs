// Shared by the plug-in stand-ins: a plug-in's manager is created on first use, on an object of its
// own that survives scene loads, as the plug-ins do.
using UnityEngine;

internal static class PluginObject
{
    internal static T Create<T>() where T : MonoBehaviour
    {
        GameObject go = new GameObject(typeof(T).Name);
        Object.DontDestroyOnLoad(go);
        return go.AddComponent<T>();
    }
}
