/*
 * Keeps this object across scene loads, except when it is created in the game scene.
 */
using UnityEngine;

public class CarDeliverer : MonoBehaviour {

	void Awake(){

		if(Application.loadedLevelName!=Constants.GAME_SCENE)
			DontDestroyOnLoad( gameObject );
	}
}
