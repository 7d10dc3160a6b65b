/*
 * Claims one mission's reward. MissionClick saves the mission as "Completed", adds
 * coinsOnCompletion to the coin total and shows the new total on the main menu. It then swaps the
 * claim button for the tick, plays a sound and flashes a particle effect.
 */
using UnityEngine;

public class Mission : MonoBehaviour {
	public int id;//accordign to playerPrefs

	public int coinsOnCompletion;
	public GameObject coinsBtn;
	public GameObject tick;


	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// The PlayerPrefs key comes from the argument i, not from the id field.
	/// </summary>
	public void MissionClick(int i)
	{
		coinsBtn.SetActive (false);
		tick.SetActive (true);
		PlayerPrefs.SetString ("Mission" + i, "Completed");
		GameManager.Instance.gameStats.CoinsCount += coinsOnCompletion;
		MainMenuScreen.Instance.lifeTimecoins [0].text = GameManager.Instance.gameStats.CoinsCount.ToString ();
		ScriptDontDestory.Instance.missionCompleteCheck = false;
		// The pulse and splash stay while another mission is still unlocked.
		bool anyUnlocked = false;
		// Scans keys Mission0 to Mission10, so one "Unlocked" key is enough to keep the pulse on.
		for (int m = 0; m < 11; m++)
			anyUnlocked |= PlayerPrefs.GetString ("Mission" + m) == "Unlocked";
		MainMenuScreen.Instance.missionBtn.GetComponent<TransitionScale>().enabled = anyUnlocked;
		MainMenuScreen.Instance.missionCompleteSplash.SetActive (anyUnlocked);
		SoundManager.Instance.Play_OneShot (SoundManager.Instance.alphabetSound);
		// The particle starts only when it is off and is hidden 0.52 seconds later, so clicks
		// during that time do not queue extra Invokes.
		if (!MainMenuScreen.Instance.doneParticle.activeSelf) {
			MainMenuScreen.Instance.doneParticle.SetActive (true);
			Invoke ("DisalbeParticle", 0.52f);
		}

	}
	private void DisalbeParticle() {
		MainMenuScreen.Instance.doneParticle.SetActive (false);
	}


}
