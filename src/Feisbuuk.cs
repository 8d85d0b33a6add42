/// <summary>
/// Keeps the player's Facebook name in a static field and posts to a friend's feed through FB.Feed.
/// The nested struct carries that friend's display name, used in the message text, and their user
/// id, used as the post's target.
/// </summary>
public class Feisbuuk
{
    #region Challenge Structure

    public struct FacebookUser
    {
        public string Name;

        public string UserId;
    }
    #endregion

    #region Private Properties

    private static string FeedPictureUrl = "http://upload.wikimedia.org/wikipedia/fi/9/9c/Turhapuro_kaksoisagentti_uuno.JPG";

    private static string url = "https://play.google.com/store?hl=en";

    private static string _facebookName;

    #endregion
    #region Public Properties

    public static string facebookName
    {
        get { return _facebookName; }
        set
        {
            _facebookName = value;
        }
    }

    #endregion

    #region Public Static Methods

    public static void BragPassing(FacebookUser passedFriend)
    {
        // The message is player name, then translated phrase, then friend name. A null
        // facebookName adds nothing, since string concatenation treats null as empty.
        string message = facebookName + Translatable.GetTranslation("Facebook.PassedUser",false) + passedFriend.Name;

        FB.Feed(passedFriend.UserId,
                url,
                "I just kicked your ass!",
                message,
                string.Empty,
                FeedPictureUrl,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                null,
                null
        );
    }

    #endregion

    #region Private Methods

    private void PostFeed()
    {
    }

    #endregion
}
