using UnityEngine;
using System.Collections.Generic;
using Parse;

/// <summary>
/// A Facebook friend and the progress stored for them.
/// </summary>
public class BackendFriend
{
    public string name;
    public Texture2D picture;
    public ParseObject gameData;
}

/// <summary>
/// Signs in through Facebook and Parse, keeps the friends and their progress, and stores the
/// player's progress where the friends read it.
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

    /// <summary>
    /// With Facebook signed in: signs in to Parse as the Facebook user and loads the friends with
    /// the progress stored for them.
    /// </summary>
    public void Login()
    {
        ParseUser user = ParseUser.LogIn(FB.UserId);
        if (!user.ContainsKey("gameData"))
        {
            user["gameData"] = new ParseObject();
        }
        Feisbuuk.facebookName = FB.UserName;

        friends = new List<BackendFriend>();
        foreach (FBFriend friend in FB.Friends)
        {
            ParseUser friendUser = ParseUser.Query(friend.id);
            friends.Add(new BackendFriend
            {
                name = friend.name,
                picture = new Texture2D { name = friend.id },
                gameData = friendUser != null && friendUser.ContainsKey("gameData") ? friendUser["gameData"] as ParseObject : null
            });
        }

        Refresh(true);
    }

    public void ToggleLogin()
    {
        if (FB.IsLoggedIn)
        {
            FB.Logout();
            ParseUser.LogOut();
            Refresh(false);
        }
        else
        {
            FB.Login("public_profile,user_friends", result =>
            {
                if (FB.IsLoggedIn)
                {
                    Login();
                }
                else
                {
                    Refresh(false);
                }
            });
        }
    }

    private void Refresh(bool loggedIn)
    {
        UIManagerMenu.instance.SetLoadingMask(false, "Facebook.Processing");
        UIManagerMenu.instance.SetFacebookButtons(loggedIn);
        if (EpisodePanel.instance != null)
        {
            EpisodePanel.instance.Refresh();
        }
    }

    /// <summary>
    /// Stores where the player goes on next, and brags to each friend this progress has passed.
    /// </summary>
    public void PlayerProgressed()
    {
        ParseObject gameData = ParseUser.CurrentUser["gameData"] as ParseObject;
        int episode = PlayerProgression.LastActiveEpisode;
        int checkpoint = PlayerProgression.LastActiveCheckpoint;
        int before = Progress(gameData);
        int after = Progress(episode, checkpoint);
        // Replaying an earlier checkpoint leaves the stored progress, and whom it passed, as they were.
        if (after <= before)
        {
            return;
        }

        gameData["episode"] = episode;
        gameData["checkpoint"] = checkpoint;

        for (int i = 0; i < friends.Count; i++)
        {
            int friendProgress = Progress(friends[i].gameData);
            if (friendProgress >= 0 && friendProgress >= before && friendProgress < after)
            {
                Feisbuuk.BragPassing(new Feisbuuk.FacebookUser { Name = friends[i].name, UserId = FB.Friends[i].id });
            }
        }
    }

    // Orders progress by episode, then checkpoint; none stored counts as before everything.
    private static int Progress(ParseObject gameData)
    {
        if (gameData == null || !gameData.ContainsKey("episode") || !gameData.ContainsKey("checkpoint"))
        {
            return -1;
        }
        return Progress(gameData.Get<int>("episode"), gameData.Get<int>("checkpoint"));
    }

    private static int Progress(int episode, int checkpoint)
    {
        return episode * 100 + checkpoint;
    }
}
