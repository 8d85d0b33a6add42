/*
 * Each frame, fits this object's camera viewport to the screen area that a BoxCollider2D covers,
 * as seen by the main camera; the collider comes from SetDrawCollider, and disabling the component
 * resets the position.
 */
using UnityEngine;

public class ScrollCamera : MonoBehaviour {
	private BoxCollider2D drawCollider;

	private void Awake() {
	}
	
	private void OnDisable() {
		transform.position = Vector3.zero;
	}

	private void Update() {
		Vector3 min = Camera.main.WorldToViewportPoint(drawCollider.bounds.min);
		Vector3 max = Camera.main.WorldToViewportPoint(drawCollider.bounds.max);
		
		// Viewport values run from 0 to 1, so bounds projecting to (0.25, 0.1) and (0.75, 0.6)
		// give a rect at 0.25, 0.1 of size 0.5 by 0.5.
		camera.rect = new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}

	public void SetDrawCollider(BoxCollider2D collider) {
		this.drawCollider = collider;
	}

	public void SetDrawCollider(BoxCollider2D collider, Vector3 newPosition) {
		this.drawCollider = collider;
		this.transform.position = newPosition;
	}
}
