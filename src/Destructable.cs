/*
 * Plays an explosion and a sound when a tire or the player enters its trigger, and hides its
 * sprite and collider. CheckDistance moves an object that has fallen more than 50 units behind the
 * player to 100 units ahead of it.
 */
using UnityEngine;

public class Destructable : ReusableItem {
	public ParticleSystem Explosion;

	void Start() {
		offset = 3.0f;

		spriteRenderer = GetComponent<SpriteRenderer>();

		// The Car found in the scene serves as Player when none is assigned.
		if (Player == null)
		{
			Player = FindObjectOfType<Car>().transform;
		}
	}

	private void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("front_tire") || coll.gameObject.CompareTag("rear_tire") || coll.gameObject.CompareTag("Player"))
		{
			if (spriteRenderer != null)
			{
				spriteRenderer.enabled = false;
				collider2D.enabled = false;
			}

			Explosion.Play();
			GameSoundManager.instance.PlayDestructableEffect();
		}
	}

	public void UpdateDestructablePosition() {

	}

	private void CheckDistance() {
		// For example, with the player at x 200 and this object at x 140, the gap is -60, so the
		// object moves to x 300, y 0.
		if ((transform.position - Player.position).x < -50.0f)
		{
			transform.position = new Vector2(Player.position.x + 100.0f, 0.0f);
			UpdatePosition();
		}
	}
}
