/*
 * Swings the cannon back and forth between about 0 and 90 degrees while the player says it is
 * ready to shoot, and publishes the current angle in the static Angle. It also runs a static
 * countdown that callers reset and start from outside.
 */
using UnityEngine;

public class CannonRotator : MonoBehaviour {

	Transform MyTransform;
	int direction = 1;
	public static float Angle = 0;
	
	public static float Timer = 0;
	
	GameObject UITimerText;
	TextMesh UITimerTextMesh;
	
	CannonPlayer Plr_control;
	
	static bool Counting = false;
	
#region IN GAME TIMER
	
	/// <summary>
	/// Sets the countdown to 5 seconds but does not start it; StartTimer must be called as well.
	/// </summary>
	public static void ResetTimer() {
		Timer = 5f;
	}
	
	public static void StartTimer() {
		CannonRotator.Counting = true;	
	}
	
	public static void StopTimer() {
		CannonRotator.Counting = false;	
	}

	
#endregion
	void Start () {
	
		MyTransform = transform;
		Plr_control = GameObject.Find ("Cannon").GetComponent<CannonPlayer> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (CannonRotator.Counting == true) {
			CannonRotator.Timer -= Time.deltaTime; 
			// Stops on the first frame below zero, so Timer ends slightly negative instead of
			// exactly 0.
			if (CannonRotator.Timer < 0) { CannonRotator.StopTimer(); }
		}
		
		if (Plr_control.isCannonReadyToShot () == true) {
			// 150 × 0.75 turns the cannon 112.5 degrees per second, with the sign set by
			// direction.
			MyTransform.Rotate (new Vector3(0, 0, 150) *Time.deltaTime *direction *1f *0.75f);
            
			// eulerAngles.z is always in [0, 360), so the < 0 test never holds. Swinging below 0
			// shows up as a value near 360, which the > 270 branch handles.
			if (MyTransform.eulerAngles.z > 90 || MyTransform.eulerAngles.z < 0) {
				direction *= -1;
				if (MyTransform.eulerAngles.z > 90) {
                    if (MyTransform.eulerAngles.z < 270)
                    {
                        
					// Values between 90 and 270 mean the swing went past the top, so it is pulled
					// back to 89.9.
					MyTransform.eulerAngles = new Vector3(MyTransform.eulerAngles.x, MyTransform.eulerAngles.y , 89.9f);
                    }
				}
				if (MyTransform.eulerAngles.z > 270) {
					MyTransform.eulerAngles = new Vector3(MyTransform.eulerAngles.x, MyTransform.eulerAngles.y, 0.01f);
				}
			}		
		Angle = MyTransform.eulerAngles.z;
		}
	}
}
