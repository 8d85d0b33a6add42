using UnityEngine;

public class TuningPanel : MonoBehaviour {
	public Sprite[] BrireRoCans;
	public SpriteRenderer BrireRoSprite;

	public GameObject Dude;
	private Transform dudePoint;

	void OnEnable() {
		int count = GameInfo.BoostCount;
		// Capped at 4, so BrireRoCans needs at least five sprites. A count of 7 shows sprite 4.
		if (count > 4) count = 4;

		BrireRoSprite.sprite = BrireRoCans[count];
	}

	public void Refresh() {
		OnEnable();
	}

	public void SetDude(Transform dudePoint) {
		Dude.transform.position = dudePoint.position;
	}
}
