// Stand-in for the Android Native plug-in's singleton base and Google Play connection. Google Play is a
// sign-in service and is not rebuilt: nothing is connected here.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T current;

    public static T instance
    {
        get
        {
            if (current == null)
            {
                current = FindObjectOfType<T>();
                if (current == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    current = go.AddComponent<T>();
                }
            }
            return current;
        }
    }
}

public enum GPConnectionState { STATE_UNCONFIGURED, STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
    public static GPConnectionState state { get; private set; }
}
