/*
 * Moves the gas and brake pedal objects sideways to fit the screen's aspect ratio, once at Start.
 * The ratio is rounded to one decimal and compared as text with three preset strings. Each match
 * gives one x distance. Gas goes to the positive x and the brake to the mirrored negative x. Any
 * other rounded ratio leaves the pedals where the scene put them.
 */
using UnityEngine;

public class ScreenResolutionControl : MonoBehaviour {

	GameObject gaspedal;
	GameObject breakpedal;

	private const string RES_43 = "1.3";
	private const string RES_32 = "1.5";
	private const string RES_1610 = "1.6";
	private const string RES_95 = "1.8";
	private const string LUMIA_635 = "RM-974_1040";

	private float DeviceResolution;
	private string ResolutionString;
	private Vector3 NewPosition;

	private static bool ResolutionChanged = false;

	void Start () {
		DeviceResolution = (float)Screen.width/(float)Screen.height;
		// F1 rounds the ratio, so 1024x768 (1.333) gives "1.3", 960x640 gives "1.5" and 1280x800
		// gives "1.6". The invariant culture keeps a "." separator, so the string comparisons
		// still match on systems whose locale uses a comma.
		ResolutionString = DeviceResolution.ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
		if (ResolutionString.Equals(RES_43)) {
			gaspedal = GameObject.Find("Gas");
			breakpedal = GameObject.Find("Break");
			// Only x is replaced and y and z are kept. GameObject.Find returns null when no object
			// has that name, and the property access then throws.
			Vector3 gaspedalcoords = new Vector3(4.7f, gaspedal.transform.position.y, gaspedal.transform.position.z);
			Vector3 breakpedalcoords = new Vector3(-4.7f, breakpedal.transform.position.y, breakpedal.transform.position.z);
			gaspedal.transform.position = gaspedalcoords;
			breakpedal.transform.position = breakpedalcoords;
		} else if (ResolutionString.Equals(RES_32)){
			gaspedal = GameObject.Find("Gas");
			breakpedal = GameObject.Find("Break");
			Vector3 gaspedalcoords = new Vector3(5.51f, gaspedal.transform.position.y, gaspedal.transform.position.z);
			Vector3 breakpedalcoords = new Vector3(-5.51f, breakpedal.transform.position.y, breakpedal.transform.position.z);
			gaspedal.transform.position = gaspedalcoords;
			breakpedal.transform.position = breakpedalcoords;
		} else if (ResolutionString.Equals(RES_1610)) {
			gaspedal = GameObject.Find("Gas");
			breakpedal = GameObject.Find("Break");
			Vector3 gaspedalcoords = new Vector3(6.51f, gaspedal.transform.position.y, gaspedal.transform.position.z);
			Vector3 breakpedalcoords = new Vector3(-6.51f, breakpedal.transform.position.y, breakpedal.transform.position.z);
			gaspedal.transform.position = gaspedalcoords;
			breakpedal.transform.position = breakpedalcoords;
		}
		// The flag is static, so once any instance reaches this point it stays true for every
		// later instance in the same run.
		if (!ResolutionChanged) {
			ResolutionChanged = true;
		}
	}
}
