/*
 * Shows or hides the helmet from GameInfo.HelmetEnabled; Refresh re-applies it after the setting
 * changes.
 */
using UnityEngine;

public class UIDude : MonoBehaviour {
	public GameObject Helmet;

	// Use this for initialization
	void Start () {
		Helmet.SetActive(GameInfo.HelmetEnabled);
	}

	public void Refresh() {
		Start();
	}

}
