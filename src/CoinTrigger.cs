/*
 * Returns the tutorial to normal time on the first contact from a tire, body or head; the trigged
 * flag ignores later contacts.
 */
using UnityEngine;

public class CoinTrigger : TerrainObject {
	private bool trigged;

	private void OnTriggerEnter2D(Collider2D other) {
		if (!trigged)
		{
			if (other.CompareTag("front_tire") || other.CompareTag("rear_tire") || other.CompareTag("Body") || other.CompareTag("Head"))
			{
				trigged = true;
				TutorialManager.instance.NormalTime();
			}
		}
	}
}
