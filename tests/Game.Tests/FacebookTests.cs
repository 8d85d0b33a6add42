/*
 * Checks the Facebook and Parse link: friends' stored progress shown on the episode map, progress
 * saved after a checkpoint only while signed in, and no step back or repeated feed post when an
 * earlier checkpoint is replayed. Connect logs in from the options panel and closes it with
 * Escape. StoreFriendProgress writes a friend's gameData under that friend's Parse user and then
 * logs out, which is why the tests call it before Connect signs the player in. Every test starts
 * at the garage and reaches the map through the garage panel's Previous button.
 */
using System.IO;
using System.Linq;
using Parse;
using UnityEngine;
using Xunit;

public class FacebookTests
{
    static void Connect()
    {
        Launch.Do("tap Options Button", "tap Facebook Connect Button", "wait 1", "key Escape");
        Assert.True(FB.IsLoggedIn);
        Assert.NotNull(ParseUser.CurrentUser);
    }

    static void StoreFriendProgress(string friendId, int episode, int checkpoint)
    {
        ParseObject progress = new ParseObject();
        progress["episode"] = episode;
        progress["checkpoint"] = checkpoint;
        // The progress object is attached under the gameData key of the user returned by logging
        // in as the friend.
        ParseUser.LogIn(friendId)["gameData"] = progress;
        ParseUser.LogOut();
    }

    [Fact]
    public void AConnectedPlayerSeesTheFriendsProgressOnTheMapUntilDisconnecting()
    {
        Launch.Garage();
        // Two friends are added but only Anna has stored progress, so exactly one marker is
        // expected on the map.
        FB.Friends.Add(new FBFriend { id = "friend-1", name = "Anna" });
        FB.Friends.Add(new FBFriend { id = "friend-2", name = "Ben" });
        StoreFriendProgress("friend-1", 1, 3);

        Connect();
        Launch.Do("tap Garage Panel/Previous Button");
        FacebookFriend[] shown = Object.FindObjectsOfType<FacebookFriend>();
        Assert.Equal("Anna", shown.Single().Name.text);
        // The marker sits under the objects for the stored checkpoint and episode, here Checkpoint
        // 3 of Episode 1.
        Assert.Equal("Checkpoint 3", shown.Single().transform.parent.name);
        Assert.Equal("Episode 1", shown.Single().transform.parent.parent.name);

        Launch.Do("tap Options Button", "tap Facebook Logout Button", "wait 1");
        Assert.False(FB.IsLoggedIn);
        // Logging out is expected to remove every friend marker from the map.
        Assert.Empty(Object.FindObjectsOfType<FacebookFriend>());
    }

    [Fact]
    public void FinishingACheckpointStoresTheProgressOnlyWhileSignedIn()
    {
        Launch.Garage();
        Connect();
        Launch.Do("tap Garage Panel/Previous Button", "tap Episode 1/Checkpoint 1", "tap Level Preview Panel/Play Button", "wait 3");
        // The timer is set to 60 seconds before each checkpoint touch, so the finish has a nonzero
        // race time.
        GameManager.AscendingTimer = 60f;
        Launch.Do("touch \"Wheel Front\" Checkpoint", "wait 1");
        ParseObject gameData = ParseUser.CurrentUser["gameData"] as ParseObject;
        Assert.Equal(1, gameData.Get<int>("episode"));
        // Finishing checkpoint 1 of episode 1 is expected to store checkpoint 2, the next one to
        // play.
        Assert.Equal(2, gameData.Get<int>("checkpoint"));

        Launch.Race();
        GameManager.AscendingTimer = 60f;
        Launch.Do("touch \"Wheel Front\" Checkpoint", "wait 1");
        // The second race runs with no signed-in user, so nothing is stored and no user is found
        // for the Facebook id.
        Assert.Null(ParseUser.CurrentUser);
        Assert.Null(ParseUser.Query(FB.UserId));
    }

    [Fact]
    public void ReplayingAnEarlierCheckpointNeitherMovesTheStoredProgressBackNorBragsAgain()
    {
        Launch.Garage();
        FB.Friends.Add(new FBFriend { id = "friend-1", name = "Anna" });
        StoreFriendProgress("friend-1", 1, 3);
        for (int c = 0; c < 4; c++)
        {
            PlayerProgression.Episodes[0].Checkpoints[c].Unlocked = true;
            // Checkpoints 1 to 3 get a best time of 50 and checkpoint 4 gets none, so checkpoint 4
            // is open but not yet finished.
            PlayerProgression.Episodes[0].Checkpoints[c].BestTime = c < 3 ? 50f : 0f;
        }
        Connect();
        ParseObject gameData = ParseUser.CurrentUser["gameData"] as ParseObject;
        // The stored progress is set to checkpoint 4, ahead of the checkpoint 1 replayed below.
        gameData["episode"] = 1;
        gameData["checkpoint"] = 4;

        // Console output is captured so that feed posts can be checked, and the finally block puts
        // the original writer back even when an assert fails.
        TextWriter console = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        try
        {
            Launch.Do("tap Garage Panel/Previous Button", "tap Episode 1/Checkpoint 1", "tap Level Preview Panel/Play Button", "wait 3");
            GameManager.AscendingTimer = 60f;
            Launch.Do("touch \"Wheel Front\" Checkpoint", "wait 1");
            // Replaying checkpoint 1 would store 2, but the stored 4 is expected to stay.
            Assert.Equal(4, gameData.Get<int>("checkpoint"));

            Launch.Do("tap Victory Panel/Exit Button", "wait 3", "tap Options Button");
            Assert.Null(Launch.Screen("Facebook Connect Button/Label"));
            Assert.Equal("Disconnect", Launch.Screen("Facebook Logout Button/Label"));

            Launch.Do("key Escape", "tap Tuning Panel/Next Button", "wait 1", "tap Episode 1/Checkpoint 4", "tap Level Preview Panel/Play Button", "wait 3");
            GameManager.AscendingTimer = 60f;
            Launch.Do("touch \"Wheel Front\" Checkpoint", "wait 1");
            // Finishing checkpoint 4, the next one not yet done, moves the stored progress up to
            // 5.
            Assert.Equal(5, gameData.Get<int>("checkpoint"));
            // Going from 4 to 5 does not pass friend-1's stored checkpoint 3, so no feed post for
            // that friend is expected.
            Assert.DoesNotContain("Facebook feed to friend-1", log.ToString());
        }
        finally
        {
            System.Console.SetOut(console);
        }
    }
}
