/*
 * Refreshes the episode map each time the panel is enabled. When logged in to Facebook, it builds
 * friend markers once from the backend's friend list. It then walks every episode in
 * PlayerProgression, finds that episode's child under "Map Holder", and places, shows or hides the
 * friend markers. For each checkpoint it sets the button state, the icon and the star sprite. It
 * then highlights the current checkpoint and scrolls the map to it. OnDisable resets the scroll,
 * and Refresh runs OnDisable and then OnEnable.
 */
using UnityEngine;
using System.Collections.Generic;

public class EpisodePanel : MonoBehaviour {
    private static EpisodePanel _instance;

	public GameObject FacebookLikeButton;
	public GameObject FacebookFriendPrefab;

	private List<FacebookFriend> friends;
	private int friendsPlacedCount;
	private bool friendsPlaced;

	/// <summary>
	/// The panel is looked up with FindObjectOfType on first use and cached.
	/// </summary>
	public static EpisodePanel instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<EpisodePanel>();
			}

			return _instance;
		}
	}

	private void OnEnable() {
		// A missing "Liked" key counts as FALSE, so the like button shows until another value is
		// stored.
		if (PlayerPrefs.GetString("Liked", Constants.FALSE) == Constants.FALSE)
		{
			FacebookLikeButton.SetActive(true);
		} else {
			FacebookLikeButton.SetActive(false);
		}

		// Friend markers are created once per panel, when there are any; later enables reuse the list.
		if (FB.IsLoggedIn && (friends == null || friends.Count == 0))
		{
			friends = new List<FacebookFriend>();
			friendsPlaced = false;

			if (Backend.instance.friends != null && Backend.instance.friends.Count > 0)
		    {
		        for (int i = 0; i < Backend.instance.friends.Count; i++)
		        {
		            // Friends without game data get no marker. The picture sprite uses the 80 by
		            // 80 texture region at the origin, with a centred pivot.
		            if (Backend.instance.friends[i] != null && Backend.instance.friends[i].gameData != null)
		            {
				        GameObject friendGo = Instantiate(FacebookFriendPrefab) as GameObject;
				        FacebookFriend friend = friendGo.GetComponent<FacebookFriend>();
						
				        friend.Name.text = Backend.instance.friends[i].name;
				        friend.ProfilePicture.sprite = Sprite.Create(Backend.instance.friends[i].picture, new Rect(0, 0, 80, 80), new Vector2(0.5f, 0.5f));						
			            // An absent episode or checkpoint key is stored as -1.
			            friend.CurrentEpisode = Backend.instance.friends[i].gameData.ContainsKey("episode") ? Backend.instance.friends[i].gameData.Get<int>("episode") : -1;
				        friend.CurrentCheckpoint = Backend.instance.friends[i].gameData.ContainsKey("checkpoint") ? Backend.instance.friends[i].gameData.Get<int>("checkpoint") : -1;
						
				        friends.Add(friend);                    
                    }
                }
            }

		}
		
		GameObject mapObject;		
		float mostRight = 0.0f;
        GameObject curActiveCheckpoint = null;
        GameObject curActiveEpisodeObject = null;
		
		// Only the six episode codes below map to "Episode 1" to "Episode 6"; any other code gets
		// a null map object, and its checkpoints are not set up.
		foreach (FreakData.Episode e in PlayerProgression.Episodes)
		{
			switch (e.Code)
			{
				case Enums.Episode.Hillbilly:
				mapObject = transform.FindChild("Map Holder").FindChild("Episode 1").gameObject;
				break;
				
				case Enums.Episode.Ghetto:
				mapObject = transform.FindChild("Map Holder").FindChild("Episode 2").gameObject;
				break;
				
				case Enums.Episode.Scifi:
				mapObject = transform.FindChild("Map Holder").FindChild("Episode 3").gameObject;
				break;
				
				case Enums.Episode.Communism:
				mapObject = transform.FindChild("Map Holder").FindChild("Episode 4").gameObject;
				break;
				
				case Enums.Episode.Escobar:
				mapObject = transform.FindChild("Map Holder").FindChild("Episode 5").gameObject;
				break;

				case Enums.Episode.FreakCircus:
				mapObject = transform.FindChild("Map Holder").FindChild("Episode 6").gameObject;
				break;		
				
				default:
				mapObject = null;
				break;
			}			
			
			// This runs once per episode. Until placement counts as done, each episode places the
			// friends whose episode equals its code; after that, ShowFriends runs instead.
			if (friends != null && friends.Count > 0)
			{
			    if (FB.IsLoggedIn)
				{
				    if (!friendsPlaced)
				    {
						SetFriendPositions(mapObject, e.Code);					
				    } 
				    else
				    {
						ShowFriends();
				    }
				} 
				else 
				{
				    HideFriends();
				}
			}
			
			if (mapObject != null && mapObject.activeSelf)
			{
				int index = 0;
				
                foreach (CheckpointData c in e.Checkpoints)
                {
                	// The nth checkpoint in the data is matched to the nth child of the episode
                	// object.
                	GameObject checkpointObject = mapObject.transform.GetChild(index).gameObject;  
                	
                    // After the loop this holds the last unlocked checkpoint across all episodes,
                    // in the order they are walked.
                    if (c.Unlocked)
                        curActiveCheckpoint = checkpointObject;
					
					if (!c.Boss)
					{
						if (!c.Unlocked)
						{
							checkpointObject.GetComponent<Button>().Disabled = true;
						} else
						{
							checkpointObject.GetComponent<Button>().Disabled = false;

							if (checkpointObject.transform.position.x > mostRight)
							{
								mostRight = checkpointObject.transform.position.x;
							}

							// The stars equal the number of done objectives among the first three,
							// from 0 to 3, and that number indexes StarIcons; for example,
							// objectives 0 and 2 done select StarIcons[2].
							int starCount = 0;
							checkpointObject.transform.FindChild("Checkpoint Sprite").GetComponent<SpriteRenderer>().sprite = UIManagerMenu.instance.CheckpointIcons[2];

							if (c.Objectives[0].Done)
							{
								starCount++;
							}

							if (c.Objectives[1].Done)
							{
								starCount++;
							}

							if (c.Objectives[2].Done)
							{
								starCount++;
							}

							checkpointObject.transform.FindChild("Stars Sprite").GetComponent<SpriteRenderer>().sprite = UIManagerMenu.instance.StarIcons[starCount];
						}
					}
					else
					{
						// Boss checkpoints stay clickable even when locked. Their gate opens only
						// when the checkpoint is unlocked and the episode's stars meet the boss
						// requirement.
						checkpointObject.GetComponent<Button>().Disabled = false;

						if (c.Unlocked)
						{
							if (e.GetStarsUnlocked() >= e.BossStarRequirements)
							{
								checkpointObject.transform.FindChild("Gate").gameObject.SetActive(false);
							}

							checkpointObject.transform.FindChild("Checkpoint Sprite").GetComponent<SpriteRenderer>().sprite = UIManagerMenu.instance.CheckpointIcons[2];
						}
					}

                    index++;
                }
			}

			// Placement counts as done once as many markers have been placed as there are friends;
			// until then, later episodes and later enables call SetFriendPositions again.
			if (friends != null && friendsPlacedCount >= friends.Count)
			{
				friendsPlaced = true;
			}
		}

        // The saved last-active episode and checkpoint replace the walked result only when both
        // are nonzero; both count from one.
        if (PlayerProgression.LastActiveCheckpoint != 0 && PlayerProgression.LastActiveEpisode != 0)
            curActiveCheckpoint = GetCheckpointObject(PlayerProgression.LastActiveEpisode, PlayerProgression.LastActiveCheckpoint);

        curActiveCheckpoint.transform.FindChild("Checkpoint Sprite").GetComponent<SpriteRenderer>().sprite = UIManagerMenu.instance.CheckpointIcons[0];

		Transform mapTransform = transform.FindChild("Map Holder");
        // The map scrolls left by the checkpoint's x, clamped to 0 to 100; for example, x 130
        // shifts the map to -100, and x -5 leaves it at 0.
        float moveOverX = curActiveCheckpoint.transform.position.x;

        if (moveOverX < 0.0f)
        {
			moveOverX = 0.0f;
        } else if (moveOverX > 100.0f)
        {
			moveOverX = 100.0f;
		}

		mapTransform.localPosition = new Vector3(-moveOverX, mapTransform.localPosition.y, mapTransform.localPosition.z);
	}

	private void OnDisable() {
		// Resetting x to 0 lets the next OnEnable apply its shift from the origin.
		Transform mapTransform = transform.FindChild("Map Holder");
		mapTransform.localPosition = new Vector3(0, mapTransform.localPosition.y, mapTransform.localPosition.z);
	}

	/// <summary>
	/// Reruns OnEnable from an unshifted map, as after OnDisable.
	/// </summary>
	public void Refresh() {
		OnDisable();
		OnEnable();
	}

	private void HideFriends() {
		Debug.Log("Hiding friends from the map...");
		
		for (int i = 0; i < friends.Count; i++)
		{
			friends[i].gameObject.SetActive(false);
		}
	}

	private void ShowFriends() {
		Debug.Log("Showing friends on the map...");
		
		for (int i = 0; i < friends.Count; i++)
		{
			friends[i].gameObject.SetActive(true);
		}
	}

	private void SetFriendPositions(GameObject episodeObject, Enums.Episode code) {
		for (int i = 0; i < friends.Count; i++)
		{
		    if (friends[i].CurrentEpisode == (int) code)
		    {
				// CurrentCheckpoint counts from one, so checkpoint 3 is child 2. The marker is
				// parented there, 1.1 units above the checkpoint and at z -4.
				Transform t = episodeObject.transform.GetChild(friends[i].CurrentCheckpoint-1);
				friends[i].transform.parent = t; 
				friends[i].transform.localPosition = new Vector3(0, 1.1f, -4);
				friends[i].gameObject.SetActive(true);

				friendsPlacedCount++; 
			}
        }		
	}
    
    //get current active
    private GameObject GetCheckpointObject(int episode, int checkpoint)
    {
        // Episode and checkpoint both count from one and pick children by order; for example,
        // episode 3, checkpoint 4 is child 2 of "Map Holder" and then child 3 of that.
        return transform.FindChild("Map Holder").GetChild(episode - 1).GetChild(checkpoint - 1).gameObject;
    }
}
