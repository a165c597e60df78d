/*
 * Handles in-game button presses by forwarding each one to GameController.SharedController().
 * Attack and pause run only while interaction is allowed and the game has started. Resume needs
 * interaction to be blocked, which is the paused case. Restart may also show an interstitial ad.
 */
using UnityEngine;

public class GameplayClickHandler : MonoBehaviour {

	void Start () {
	
	}
	
    public void AttackClicked()
    {			
        if (GameController.SharedController ().CanInteract && GameController.SharedController().HasGameStarted) {    
            GameController.SharedController ().player.Attack ();
        }
    }

    public void PauseClicked()
    {
        if (GameController.SharedController ().CanInteract && GameController.SharedController().HasGameStarted) 
        {
            GameController.SharedController().PauseGame(true);
        }
    }
    
    public void HomeClicked()
    {                
        GameController.SharedController ().HomePressed ();
    
    }

    public void RestartClicked()
    {
        GameController.SharedController ().RestartPressed ();
        Controller.UpdateRestartCount ();
        int currentCount = Controller.GetRestartCount ();
        // Reads the count after UpdateRestartCount, so the current restart is included. Counts 2,
        // 4, 6 and so on show an interstitial, on Android only.
        if (currentCount > 0 && currentCount % 2 == 0) {
            if(Application.platform == RuntimePlatform.Android)
            AdManager.ShowInterstial();
        }
    }

    public void ResumeClicked()
    {
        if (!GameController.SharedController ().CanInteract && GameController.SharedController ().HasGameStarted) 
        {
      	 GameController.SharedController().PauseGame(false);
        }
    }
    
    public void AdventuresPlayClicked()
    {
        GameController.SharedController ().AdventuresPlayClicked ();

    }

    public void UpgradesClicked()
    {
        GameController.SharedController ().UpgradesPressed ();
    }
    
    
    public void CameraClicked()
    {
        Camera.main.GetComponent<KTCamera>().SwitchCamera();
    }
    
    public void CallClicked()
    {
        GameController.SharedController().AskForHelp();
    }

    public void ShowMoreGames()
    {
        // Called on every platform. ShowInterstial itself limits showing to devices and non-pro
        // builds.
        AdManager.ShowInterstial();
    }
}
