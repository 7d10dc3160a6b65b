using UnityEngine;

public class ExitMenuScript : BaseMenu {

    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ExitYesCallBack()
    {
        Application.Quit();
    }

    /// <summary>
    /// Going back pops the exit menu and pushes the main menu again.
    /// </summary>
    public void ExitNoCallBack()
    {
        MenuManager.Instance.PopMenu();
        MenuManager.Instance.PushMenu(GameManager.GameState.MainMenu);
    }
}
