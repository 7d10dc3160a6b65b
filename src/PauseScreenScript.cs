/*
 * Animates a pause panel with iTween. Start parks it at (-20, 0, 3), and BringItForward snaps it
 * to a local starting point and tweens it in. Each button handler tweens the panel away, triggers
 * the matching action on another object and destroys the panel after one second.
 */
using UnityEngine;


public class PauseScreenScript : MonoBehaviour
{

	public static PauseScreenScript instance;

	void Start ()
	{
		instance = this;
		transform.position = new Vector3 (-20, 0, 3);
	}

	internal void BringItForward ()
	{
		// Setting iTween.Defaults changes the ease for every later tween that relies on the
		// defaults, not only this one.
		iTween.Defaults.easeType = iTween.EaseType.easeOutBack;
		transform.localPosition = new Vector3 (6, 0, 2);
		iTween.MoveTo (gameObject, new Vector3 (-20, 20, 2), 0.8f);
	}

	internal void SendItBack ()
	{
		iTween.Defaults.easeType = iTween.EaseType.easeInBack;
		iTween.MoveTo (gameObject, new Vector3 (-14, 20, 2), 0.8f);
	}

	void ResumeButtonClicked ()
	{
		SendItBack ();
		// Resume sets the game state to Playing at once, and the playing objects reappear 0.5
		// seconds later.
		GamePlayManager.instance.Invoke ("ShowAllPlayingObjects", .5f);
		Game.gameState = Game.GameState.Playing;
		DestroyPauseScreen ();
		
	}

	void RestartButtonClicked ()
	{
		iTween.Defaults.easeType = iTween.EaseType.easeInBack;
		iTween.MoveTo (gameObject, new Vector3 (-26, 20, 2), 0.8f);
		GamePlayGUI.instance.Invoke ("RestartButtonClicked", 0f);
		DestroyPauseScreen ();
		
	}

	void MainMenuButtonClicked ()
	{
		iTween.Defaults.easeType = iTween.EaseType.easeInBack;
		iTween.MoveTo (gameObject, new Vector3 (-26, 20, 2), 0.8f);
		GamePlayGUI.instance.Invoke ("MainMenuButtonClicked", 1f);
		DestroyPauseScreen ();
	}

	void DestroyPauseScreen ()
	{
		// The one-second delay outlasts the 0.8-second tween, so the exit move can finish before
		// the panel is removed.
		Destroy (gameObject, 1f);
	}

	
}
