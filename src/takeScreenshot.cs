/*
 * Saves a screenshot when P is pressed, named with the local date and time. screenshotQuality is
 * passed as CaptureScreenshot's size multiplier.
 */
using UnityEngine;

public class takeScreenshot : MonoBehaviour {
	public int screenshotQuality = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown ("p"))
		{
			string screenshotTime = System.DateTime.Now.ToString("HH.mm.ss");
			string screenshotDate = System.DateTime.Now.ToString("yyyy-MM-dd");
			// The name takes the form "Screenshot yyyy-MM-dd at HH.mm.ss.png", so two presses in
			// the same second write the same file.
			Application.CaptureScreenshot("Screenshot " + screenshotDate + " at " + screenshotTime+ ".png", screenshotQuality);
			print("Screenshot taken " + screenshotDate + " at " + screenshotTime);
		}
	}
}
