/*
 * Attaches itself to the main camera 40 units above it, plays its smoke trail, then sinks 9 units
 * per second while spinning its child sprite.
 */
using UnityEngine;

public class Silhouette : MonoBehaviour {
	public ParticleSystem TrailSmoke;

	void Start() {
		TrailSmoke.Play();
		transform.parent = Camera.main.transform;
		transform.localPosition = new Vector3(0, 40, transform.position.z);
	}

	void Update() {
		transform.Translate(Vector2.up * -9 * Time.deltaTime);
		transform.FindChild("Silhouette Sprite").Rotate(Vector3.forward * Time.deltaTime * 1000 );		
	}
}
