/*
 * Shows a tappable button some time after a cut scene starts: 7.5 s for the prologue, 5 s
 * otherwise. A tap closes the curtain and, 0.75 s later, loads the preloader scene. The next scene
 * is the game when the player came from the episode selector and the menu otherwise.
 */
using UnityEngine;

public class ButtonCutScene : MonoBehaviour
{

    // Use this for initialization
	void Start()
	{
		collider2D.enabled = false;
		GetComponent<MeshRenderer>().enabled = false;

		if (GameInfo.CurrentEpisodeData.Code != Enums.Episode.Prologue)
		{
			Invoke("EnableButton", 5.0f);
		} else
		{
			Invoke("EnableButton", 7.5f);
		}
	}

	private void OnMouseUpAsButton()
	{
		// One tap only: the button takes no input once the scene change starts.
		collider2D.enabled = false;
		CurtainPanel.instance.Toggle();

		// Only the episode selector leads on into the game; every other previous window returns to
		// the menu.
		if (GameInfo.PreviousWindow == Enums.Window.EpisodeSelector) {
			GameInfo.NextScene = Enums.Scene.Game;
		} else {
			GameInfo.NextScene = Enums.Scene.Menu;
		}

		Invoke("LoadNextScene", 0.75f);
	}

	private void AskForRate()
	{
		// No rate prompt follows the prologue or the Hillbilly episode.
		if (GameInfo.CurrentEpisodeData.Code == Enums.Episode.Prologue || GameInfo.CurrentEpisodeData.Code == Enums.Episode.Hillbilly)
		{
			 return;
		}

		UniRate.Instance.PromptIfNetworkAvailable();
		Debug.Log("Ask for rate");
		Debug.Log("Open rate window");
	}

	private void LoadNextScene()
	{
		if (GameInfo.NextScene == Enums.Scene.Menu)
		{
			AskForRate();
		}

		// Both destinations load the preloader scene, and the chosen target is left in
		// GameInfo.NextScene.
		Application.LoadLevel(Constants.PRELOADER_SCENE);
	}

	private void EnableButton()
	{
		collider2D.enabled = true;
        GetComponent<MeshRenderer>().enabled = true;
	}
}
