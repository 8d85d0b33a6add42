using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A Facebook friend and the progress stored for them.
/// </summary>
public class BackendFriend
{
    public string name;
    public Texture2D picture;
    public Parse.ParseObject gameData;
}

/// <summary>
/// Signs in through Facebook and Parse, and keeps the friends and their progress.
/// </summary>
public class Backend : MonoBehaviour
{
    private static Backend _instance;

    public static Backend instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Backend>();
            }
            return _instance;
        }
    }

    public List<BackendFriend> friends = new List<BackendFriend>();

    public void Login() { }

    public void ToggleLogin() { }

    public void PlayerProgressed() { }
}
