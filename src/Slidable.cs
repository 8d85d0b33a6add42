/*
 * StartSlide snaps the object to local x 50 and turns sliding on. Update then moves it left at 100
 * units per second while local x stays positive.
 */
using UnityEngine;

public class Slidable : MonoBehaviour {
	private bool isSliding { get; set; }

	private float speed = 100f;
	private float translation;
	private Transform myTransform;

	void Update () {
		if (isSliding) {
			// Movement stops once x is zero or below. The last step can carry it slightly past
			// zero.
			if (myTransform.localPosition.x > 0) {
				translation = speed * Time.deltaTime;
				myTransform.Translate((Vector2.right * -1) * translation);
			}
		}
	}

	public void StartSlide(Enums.Direction direction) {
		myTransform = this.gameObject.transform;

		Vector2 localPos = myTransform.localPosition;
		localPos.x = 50;

		myTransform.localPosition = localPos;
		isSliding = true;;
	}
}
