/*
 * Button handlers that sign in, submit a fixed score of 500 to the configured leaderboard, show
 * that leaderboard and show an interstitial ad.
 */
using UnityEngine;

public class LeaderBoardTest : MonoBehaviour {
	private string leaderboadrId="YOUR_LEADERBOARD_ID";


	public void OnGPSSignInClicked()
	{
		GoogleGameCenter.beginSignIn();

	}
	

	public void OnGPSHighScoreClicked()
	{
		GoogleGameCenter.SubmitScore(leaderboadrId,500);
	}
	
	public void OnGPSShowScoreClicked()
	{
		GoogleGameCenter.showLeaderboard(leaderboadrId);
	}

	public void ShowConsoliAds()
	{
		ConsoliAds.Instance.ShowInterstitial (0);
	}
}
