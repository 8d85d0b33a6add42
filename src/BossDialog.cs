/*
 * Sets up the boss dialog each time it is enabled, from the checkpoint and episode data held in
 * GameInfo. The boss is playable when the checkpoint is unlocked and the episode has enough stars.
 * A playable boss shows the play button with its fuel cost, or with no fuel cost and icon under
 * unlimited fuel, plus the rewards or an already-beaten message. Otherwise the dialog shows which
 * requirement is unmet, the rewards and the star progress. For the Escobar episode,
 * SetEscobarDialog may swap the play button for a bonus requirement, and OnDisable swaps it back
 * so the next enable starts from the default layout.
 */
using UnityEngine;

public class BossDialog : MonoBehaviour
{
	public GameObject AvailableContainer;
	public GameObject NotAvailableContainer;
	public GameObject BlockContainer;
	public GameObject BlockContainerLastBoss;
	public SpriteRenderer StarOkIcon;
	public SpriteRenderer LevelOkIcon;
	public Sprite[] CarIcons;

	private GameObject fuelCostText;
	private GameObject starRequirementsText;

	private void OnEnable()
	{
		// The reward block shows by default; only a beaten boss or episode 5 hides it. The last
		// boss's block shows only for episode 5.
		BlockContainer.SetActive (true);
		BlockContainerLastBoss.SetActive (false);

		// Both requirements must hold; for example, 12 unlocked stars against a requirement of 15
		// takes the not-available branch even when the checkpoint is unlocked.
		if (GameInfo.CurrentCheckpointData.Unlocked && GameInfo.CurrentEpisodeData.GetStarsUnlocked() >= GameInfo.CurrentEpisodeData.BossStarRequirements)
		{
			NotAvailableContainer.SetActive(false);
			AvailableContainer.SetActive(true);

			if (!PlayerProgression.UnlimitedFuel)
			{				
				fuelCostText = AvailableContainer.transform.FindChild("Play Button/Fuel Cost Text").gameObject;
				fuelCostText.GetComponent<TextMesh>().text = GameInfo.CurrentEpisodeData.FuelCost.ToString();			
			} else {
				AvailableContainer.transform.FindChild("Play Button/Fuel Cost Text").gameObject.SetActive(false);
				AvailableContainer.transform.FindChild("Play Button/Fuel Icon").gameObject.SetActive(false);
			}

			// A beaten boss skips SelectReward, so the last-boss block stays hidden as OnEnable
			// set it.
			if (GameInfo.CurrentEpisodeData.BossBeaten)
			{
				transform.FindChild("Rewards Text").GetComponent<TextMesh>().text = Translatable.GetTranslation("UI.BossAlreadyBeaten", false);
				BlockContainer.SetActive(false);
			} else {
				SelectReward();
			}
		} else {
			NotAvailableContainer.SetActive(true);
			AvailableContainer.SetActive(false);
			// Each requirement shows as met unless it is found unmet below.
			LevelOkIcon.enabled = true;
			StarOkIcon.enabled = true;

			if (!GameInfo.CurrentCheckpointData.Unlocked)
			{
				LevelOkIcon.enabled = false;
			}
			
			if (GameInfo.CurrentEpisodeData.GetStarsUnlocked() < GameInfo.CurrentEpisodeData.BossStarRequirements)
			{
				StarOkIcon.enabled = false;
			}
			SelectReward();

			starRequirementsText = NotAvailableContainer.transform.FindChild("Star Cell/Star Text").gameObject;
			// The star cell shows unlocked stars against the boss requirement as formatted by
			// GetStarText.
			starRequirementsText.GetComponent<TextMesh>().text = BellariaUtils.GetStarText(GameInfo.CurrentEpisodeData.GetStarsUnlocked(), GameInfo.CurrentEpisodeData.BossStarRequirements);
		}

		// This tests the type of the episode data, while SelectReward compares the episode number
		// with the Escobar enum value.
		if (GameInfo.CurrentEpisodeData is FreakData.Escobar)
		{
			SetEscobarDialog();
		}
	}

	private void SelectReward()
	{
		// The last boss gets its own reward block in place of the car and credit rewards.
		if (GameInfo.CurrentEpisode == (int)Enums.Episode.Escobar) {
			BlockContainer.SetActive (false);
			BlockContainerLastBoss.SetActive (true);
		} else {
			BlockContainer.SetActive (true);
			BlockContainerLastBoss.SetActive (false);
			
			// CarIcons is indexed from zero while episodes count from one, so episode 1 uses
			// CarIcons[0]; each episode that reaches this line needs an entry.
			transform.FindChild("Block Container/1st Reward Sprite/Car Reward Sprite").GetComponent<SpriteRenderer>().sprite = CarIcons[GameInfo.CurrentEpisode - 1];
			transform.FindChild("Block Container/2nd Reward Sprite/Token Reward Text").GetComponent<TextMesh>().text = GameInfo.CurrentEpisodeData.CreditsReward.ToString();
			transform.FindChild("Block Container/3rd Reward Sprite/Token Reward Text").GetComponent<TextMesh>().text = GameInfo.CurrentEpisodeData.PremiumCreditsReward.ToString();
		}
	}


	private void SetEscobarDialog()
	{
		// Any vehicle other than the Escobar car hides the play button and shows the bonus
		// requirement.
		if (!(GameInfo.CurrentVehicle is FreakData.EscobarCar))
		{
			AvailableContainer.transform.FindChild("Play Button").gameObject.SetActive(false);
			AvailableContainer.transform.FindChild("Bonus Requirement").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Restores the play button and hides the bonus requirement, undoing SetEscobarDialog before
	/// the dialog is next opened.
	/// </summary>
	private void OnDisable()
	{
		AvailableContainer.transform.FindChild("Play Button").gameObject.SetActive(true);
		AvailableContainer.transform.FindChild("Bonus Requirement").gameObject.SetActive(false);
	}
}
