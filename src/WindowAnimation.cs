/*
 * Slides a window in on each enable. The home local position is recorded, the window jumps 15
 * units toward StartPoint, and Update eases it to a point OffLap past home. It then eases back to
 * home.
 */
using UnityEngine;

public class WindowAnimation : MonoBehaviour {
	public Enums.Direction StartPoint;

	private bool throwBack;
	private bool isAnimating;
	private Transform myTransform;
	private float distance = 15;
	[Range(0, 1)]
	public float Slow = 0.125f;
	private Vector3 startPosition;
	private Vector3 overshootPosition;
	private Vector3 overshootVelocity;
	private Vector3 settleVelocity;
	[Range(0.5f, 2)]
	public float OffLap = 1f;

	void OnEnable() {
		isAnimating = true;
		throwBack = false;

		myTransform = transform;
		// Home is read only while it is still zero, so a window enabled again mid-animation
		// returns to its first home. A home that is truly at zero is read again each time.
		if (startPosition == Vector3.zero) {
			startPosition = new Vector3(myTransform.localPosition.x, myTransform.localPosition.y, myTransform.localPosition.z);
		}

		switch (StartPoint) {
			case Enums.Direction.Left:
				// For an unrotated window with home x 3 and OffLap 1, it jumps to x -12, eases to
				// 4, then settles at 3.
				myTransform.Translate(Vector3.right * -distance);
				overshootPosition = new Vector3(startPosition.x + OffLap, startPosition.y, startPosition.z);
				break;
			
			case Enums.Direction.Right:
				myTransform.Translate(Vector3.right * distance);
				overshootPosition = new Vector3(startPosition.x - OffLap, startPosition.y, startPosition.z);
				break;
			
			case Enums.Direction.Up:
				myTransform.Translate(Vector3.up * distance);
				overshootPosition = new Vector3(startPosition.x, startPosition.y - OffLap, startPosition.z);
				break;
			
			case Enums.Direction.Down:
				myTransform.Translate(Vector3.up * -distance);
				overshootPosition = new Vector3(startPosition.x, startPosition.y + OffLap, startPosition.z);
				break;
			// Any other value sets no overshoot point, so the last one, or zero, is used.
			default:
				myTransform.Translate(Vector3.up * distance);
				break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (isAnimating) {
			if (!throwBack) {
				// Each phase has its own velocity, so the settle phase starts from rest.
				myTransform.localPosition = Vector3.SmoothDamp(myTransform.localPosition, overshootPosition, ref overshootVelocity, Slow);
				// Within 0.1 units the overshoot phase ends. The settle phase has no end, and
				// SmoothDamp keeps running every frame.
				if (Vector3.Distance(myTransform.localPosition, overshootPosition) < 0.1f) {
					throwBack = true;
				}
			} else {
				myTransform.localPosition = Vector3.SmoothDamp(myTransform.localPosition, startPosition, ref settleVelocity, Slow);
			}
		}
	}
}
