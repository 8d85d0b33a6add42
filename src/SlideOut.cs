/*
 * While IsSliding, moves the object each frame in CurrentDirection, speeding up over time. The
 * object destroys itself once no camera renders it.
 */
using UnityEngine;

public class SlideOut : MonoBehaviour {
	public bool IsSliding;
	public float Speed;
	public Enums.Direction CurrentDirection;

	void Update () {
		if (IsSliding) {
			// Speed grows by 0.5 per second, but it is used below as a distance per frame, not per
			// second.
			Speed += Time.deltaTime * 0.5f;
			switch (CurrentDirection) {
			case Enums.Direction.Left:
				transform.Translate((Vector2.right * -1) * Speed);
				break;
			case Enums.Direction.Right:
				transform.Translate(Vector2.right * Speed);
				break;
			case Enums.Direction.Down:
				transform.Translate((Vector2.up) * Speed * -1);
				break;
			case Enums.Direction.Up:
				transform.Translate(Vector2.up * Speed);
				break;
			}
		}
	}

	private void OnBecameInvisible() {
		Destroy(this.gameObject);
	}
}
