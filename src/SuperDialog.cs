/*
 * Hides a whole dialog at Start by collecting every sprite renderer, 2D collider and mesh renderer
 * on this object and its children. These are switched off, and so is the NotificationAnimation.
 * Show and Hide then toggle that same collected set together, so the dialog is invisible and takes
 * no clicks while hidden. Components added after Start are not in the lists. Show or Hide called
 * before Start would meet null lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class SuperDialog : MonoBehaviour {
	public NotificationAnimation Notification;
	private List<SpriteRenderer> sprites;
	private List<Collider2D> colliders;
	private List<MeshRenderer> meshes;

	void Start() {
		sprites = new List<SpriteRenderer>();
		colliders = new List<Collider2D>();
		meshes = new List<MeshRenderer>();

		// GetComponentsInChildren includes this object itself and, by default, skips inactive
		// children. Those children are not collected.
		foreach (SpriteRenderer sprite in this.transform.GetComponentsInChildren<SpriteRenderer>()) {
			sprite.enabled = false;
			sprites.Add(sprite);
		}
		foreach (Collider2D collider in this.transform.GetComponentsInChildren<Collider2D>()) {
			collider.enabled = false;
			colliders.Add(collider);
		}
		foreach (MeshRenderer mesh in this.transform.GetComponentsInChildren<MeshRenderer>()) {
			mesh.enabled = false;
			meshes.Add(mesh);
		}

		// Falls back from the inspector field to this object, then to its children. With none
		// found, the line after the fallback throws.
		if (this.Notification == null) {
			this.Notification = this.gameObject.GetComponent<NotificationAnimation>();
			if (this.Notification == null) {
				this.Notification = this.gameObject.GetComponentInChildren<NotificationAnimation>();
			}
		}

		Notification.enabled = false;
	}

	public void Show() {
		Notification.enabled = true;
		foreach (SpriteRenderer sprite in sprites) {
			sprite.enabled = true;
		}
		// Re-enabling the colliders restores clicks on the dialog.
		foreach (Collider2D collider in colliders) {
			collider.enabled = true;
		}
		foreach (MeshRenderer mesh in meshes) {
			mesh.enabled = true;
		}
	}

	public void Hide() {
		Notification.enabled = false;
		foreach (SpriteRenderer sprite in sprites) {
			sprite.enabled = false;
		}
		foreach (Collider2D collider in colliders) {
			collider.enabled = false;
		}
		foreach (MeshRenderer mesh in meshes) {
			mesh.enabled = false;
		}
	}
}
