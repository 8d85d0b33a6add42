/*
 * Shows three star slices for the current checkpoint's objectives: top for Completed, right for
 * FastTime and bottom for NoDamage or BallSack. Start hides the slice of each objective not yet
 * done. This happens only when progression is initialized and the game is not in the tutorial. The
 * bottom slice takes its icon from UIManagerGame by objective kind. A BallSack objective also
 * shows SpecialDeliveryText. SetStar later sets one slice's visibility from an objective's Done.
 */
using UnityEngine;

public class Stars : MonoBehaviour {
	private static Stars _instance;
	public GameObject SliceRight;
	public GameObject SliceBottom;
	public GameObject SliceTop;
	public GameObject SpecialDeliveryText;
	public Sprite[] Icons;

	/// <summary>
	/// The first read finds the scene's Stars by search and caches it. It returns null when no
	/// Stars exists.
	/// </summary>
	public static Stars instance {
		get {
			if(_instance == null) {
				_instance = GameObject.FindObjectOfType<Stars>();
			}
			
			return _instance;
		}
	}
	
	void Start() {
		if (PlayerProgression.Initialized && !GameInfo.Tutorial) {
			foreach (Objective obj in GameInfo.CurrentCheckpointData.Objectives) {
				if (obj is Completed) {
					if (!obj.Done) {
						SliceTop.GetComponent<SpriteRenderer>().enabled = false;
					}
				}
				if (obj is FastTime) {
					if (!obj.Done) {
						SliceRight.GetComponent<SpriteRenderer>().enabled = false;
					}
				}
				if (obj is NoDamage) {
					if (!obj.Done) {
						SliceBottom.GetComponent<SpriteRenderer>().enabled = false;
					}
					// The icon is set whether or not the objective is done, so a hidden slice
					// already has the right icon if it is shown later.
					SliceBottom.transform.FindChild("Icon").GetComponent<SpriteRenderer>().sprite = UIManagerGame.instance.NoDamageIcon;
				}
				else if (obj is BallSack) {
					if (!obj.Done) {
						SliceBottom.GetComponent<SpriteRenderer>().enabled = false;
					}
					SliceBottom.transform.FindChild("Icon").GetComponent<SpriteRenderer>().sprite = UIManagerGame.instance.BallSackIcon;
					SpecialDeliveryText.transform.GetComponent<MeshRenderer>().enabled = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Unlike Start, this can show a slice again when Done is true. It leaves the bottom icon
	/// unchanged.
	/// </summary>
	public void SetStar(Objective objective) {
		if (objective is Completed) {
			SliceTop.GetComponent<SpriteRenderer>().enabled = objective.Done;
		}
		if (objective is FastTime) {
			SliceRight.GetComponent<SpriteRenderer>().enabled = objective.Done;
		}
		if (objective is NoDamage) {
			SliceBottom.GetComponent<SpriteRenderer>().enabled = objective.Done;
		}
		if (objective is BallSack) {
			SliceBottom.GetComponent<SpriteRenderer>().enabled = objective.Done;
		}
	}
}
