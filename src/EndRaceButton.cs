/*
 * Returns to the menu when a mouse or touch release lands on this object's 2D collider, by setting
 * the next scene and loading the preloader scene.
 */
using UnityEngine;

public class EndRaceButton : MonoBehaviour {
	private bool fingerDown;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			fingerDown = true;
		}
		if (fingerDown) {
		}
		if(Input.GetMouseButtonUp(0)){
			fingerDown = false;
			Vector2 mousePosition = Input.mousePosition;
			// Converts the release point with the second entry of Camera.allCameras, so at least
			// two cameras must be active.
			Vector3 mouseToWorldPoint = Camera.allCameras[1].ScreenToWorldPoint(mousePosition);
			if(collider2D.OverlapPoint(new Vector2(mouseToWorldPoint.x, mouseToWorldPoint.y))){
				GameInfo.NextScene = Enums.Scene.Menu;
				Application.LoadLevel(Constants.PRELOADER_SCENE);
			}
		}
	}
}
