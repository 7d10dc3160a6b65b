/*
 * Syncs each mission's claim button and tick with its saved state. Whenever any mission is
 * claimable, it lights the main menu's mission button. The home button pops this menu.
 */
using UnityEngine;

public class MissionsPanel : BaseMenu {
	public Mission[] mission;
	private const int totalMission=10;
	// Reads the missions' states each time the panel opens.
	void OnEnable () {
		// totalMission+1 gives 11 passes, i = 0 to 10, so the mission array needs at least 11
		// entries. A missing or unknown value matches no case and leaves that entry unchanged.
		for (int i = 0; i < totalMission+1; i++) {
			switch (PlayerPrefs.GetString ("Mission" + i)) {
			case "Unlocked":
				mission [i].coinsBtn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
				MainMenuScreen.Instance.missionBtn.GetComponent<TransitionScale>().enabled=true;
				MainMenuScreen.Instance.missionCompleteSplash.SetActive (true);
				MainMenuScreen.Instance.missionBtn.GetComponent<TransitionScale> ().playForward ();
		
				break;
			case "locked":
				mission [i].coinsBtn.GetComponent<UnityEngine.UI.Button> ().interactable = false;
				break;
			 case "Completed":mission [i].coinsBtn.SetActive (false);
				mission [i].tick.SetActive (true);
				break;
			}
					}

	}

public void HomeBtnCallBack()
	{
		MenuManager.Instance.PopMenu();
		
	}

}
