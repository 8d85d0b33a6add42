/*
 * Sets the sprites of named child parts from a vehicle's upgrade levels. The vehicle Third has
 * only front suspension and a front wheel. Fourth also has a middle wheel, and the others have
 * front and back parts. For a bought vehicle, SetUpgrades then shows the boost motors when boosts
 * are enabled.
 */
using UnityEngine;

public class UpgradeGraphics : MonoBehaviour {
	public Enums.Vehicle CarCode;

	public Sprite[] MotorSprites;
	public Sprite[] BodySprites;
	public Sprite[] SuspensionSprites;
	public Sprite[] TireSprites;

	public void UpdateParts(FreakData.Vehicle vehicle) {
		if (vehicle.GetID() != Enums.Vehicle.Third) {
			// An empty MotorSprites skips every sprite swap. The boost step after these branches
			// still runs.
			if (MotorSprites.Length > 0) {
				// Upgrade levels count from 1, so level 1 picks index 0. Level 0, or a level above
				// the array length, throws.
				transform.FindChild("Body").GetComponent<SpriteRenderer>().sprite = BodySprites[vehicle.SpinUpgrades - 1];
				transform.FindChild("Motor").GetComponent<SpriteRenderer>().sprite = MotorSprites[vehicle.TopSpeedUpgrades - 1];
				transform.FindChild("Suspension Front").GetComponent<SpriteRenderer>().sprite = SuspensionSprites[vehicle.SuspensionUpgrades - 1];
				// Front and back share one sprite, chosen by one level.
				transform.FindChild("Suspension Back").GetComponent<SpriteRenderer>().sprite = SuspensionSprites[vehicle.SuspensionUpgrades - 1];
				transform.FindChild("Wheel Front").GetComponent<SpriteRenderer>().sprite = TireSprites[vehicle.TireUpgrades - 1];
				transform.FindChild("Wheel Back").GetComponent<SpriteRenderer>().sprite = TireSprites[vehicle.TireUpgrades - 1];

				if (vehicle.GetID() == Enums.Vehicle.Fourth) {
					transform.FindChild("Wheel Middle").GetComponent<SpriteRenderer>().sprite = TireSprites[vehicle.TireUpgrades - 1];
				}
			}
		} else {
			if (MotorSprites.Length > 0) {
				transform.FindChild("Body").GetComponent<SpriteRenderer>().sprite = BodySprites[vehicle.SpinUpgrades - 1];
				transform.FindChild("Motor").GetComponent<SpriteRenderer>().sprite = MotorSprites[vehicle.TopSpeedUpgrades - 1];
				transform.FindChild("Suspension Front").GetComponent<SpriteRenderer>().sprite = SuspensionSprites[vehicle.SuspensionUpgrades - 1];
				transform.FindChild("Wheel Front").GetComponent<SpriteRenderer>().sprite = TireSprites[vehicle.TireUpgrades - 1];
			}
		}
		// A vehicle not bought leaves Boost Motors untouched.
		if (vehicle.Bought) {
			SetUpgrades();
		}
	}

	/// <summary>
	/// With BoostEnabled false nothing changes, even when visible is false.
	/// </summary>
	public void SetUpgrades(bool visible = true) {
		if (GameInfo.BoostEnabled) {
			transform.FindChild("Boost Motors").gameObject.SetActive(visible);
		}
	}
}
