/*
 * Shows either the achievements container or the stats container, never both. OnEnable applies
 * activeTab when the dialog opens, and SwitchTab applies a tab on request.
 */
using UnityEngine;

public class StatsDialog : MonoBehaviour {
	public GameObject TabContainer;
	public GameObject AchievementsContainer;
	public GameObject StatsContainer;

	private Enums.StatsTab activeTab;

	void OnEnable() {
		switch (activeTab) {
			case Enums.StatsTab.Achievements:
				AchievementsContainer.SetActive(true);
				StatsContainer.SetActive(false);
				break;
			
			case Enums.StatsTab.Stats:
				StatsContainer.SetActive(true);
				AchievementsContainer.SetActive(false);
				break;
		}
	}

	public void SwitchTab(Enums.StatsTab tab) {
		// Applies the same visibility as OnEnable, but it does not store the tab. Any tab value
		// other than the two handled leaves both containers as they are.
		switch (tab) {
			case Enums.StatsTab.Achievements:
				AchievementsContainer.SetActive(true);
				StatsContainer.SetActive(false);
				break;
			
			case Enums.StatsTab.Stats:
				StatsContainer.SetActive(true);
				AchievementsContainer.SetActive(false);
				break;
		}
	}
}
