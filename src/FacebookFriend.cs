using UnityEngine;

/// <summary>
/// A friend's marker on the episode map.
/// </summary>
public class FacebookFriend : MonoBehaviour
{
    public TextMesh Name;
    public SpriteRenderer ProfilePicture;
    public int CurrentEpisode;
    public int CurrentCheckpoint;
}
