/*
 * Each GUI pass draws a 200 by 30 "Click Here" box, centred horizontally and 50 pixels from the
 * top.
 */
using UnityEngine;

public class DemoScript : MonoBehaviour {

	public GUISkin guiSkin;

	private void OnGUI()
	{
		GUI.TextArea(new Rect(Screen.width / 2 - 100, 50, 200, 30), "Click Here", guiSkin.textArea);
	}
}
