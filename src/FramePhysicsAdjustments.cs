/*
 * Sets the rigidbody's centre of mass from a marker transform at start. While an AiCarController
 * has debugging on, it reapplies that position every frame.
 */
using UnityEngine;

public class FramePhysicsAdjustments : MonoBehaviour {
	public bool enableCenterOfMass;
	public AiCarController carController;
	public Transform centerOfMass;

	void Start () {
		if(enableCenterOfMass)
			this.rigidbody2D.centerOfMass = centerOfMass.localPosition;
		if(FindObjectOfType<AiCarController>().debugging)
			carController = FindObjectOfType<AiCarController>();
		Debug.Log(this.rigidbody2D.centerOfMass);
	}

	void Update () {
		// carController is assigned only if debugging was on at Start; otherwise it stays null,
		// and Update does nothing.
		if(carController != null &&carController.debugging )
			this.rigidbody2D.centerOfMass = centerOfMass.localPosition;
	}
}
