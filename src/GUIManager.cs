/*
 * Handles the Escape key as a back button and draws the GUI each frame. Update moves between game
 * states depending on the current one, closes open store or tournament popups, and opens or closes
 * an exit prompt on the main menu. OnGUI scales the GUI, calls the current state's draw delegate,
 * draws the exit prompt on top while disabling the controls beneath it, and finally covers
 * everything with the loading screen while GameManager reports loading.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {
	/// <summary>
	/// True while the exit prompt is shown; OnGUI reads it to disable the state's controls and draw
	/// the prompt.
	/// </summary>
	bool exit_popup=false;
	/// <summary>
	/// Counts Escape presses on the main menu so that a second press closes the prompt again.
	/// </summary>
	int backkeypresscount=0;
	void Start() {
		gui.SetQualityLevel ();
	}

	void PopUp_Exit() {
		gui.DrawTexture(192, 120, 568, 386, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label (350, 225, 250, 150, "Do you want to Exit From the Game ? ", 16, Color.white, TextAnchor.UpperCenter);

		if(gui.Button (525, 350, 121, 67, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE)) {
			Application.Quit();
		}
		
		if(gui.Button (300, 350, 121, 67, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE)) {
			exit_popup=false;
			backkeypresscount=0;
			// Choosing No closes the prompt, resets the press count and sets the time scale back
			// to 1.
			Time.timeScale=1f;
		}
	}	
	void Update() {
		// No Escape press is handled while gui.backkeypressflag is set.
		if (Input.GetKeyDown (KeyCode.Escape) && !gui.backkeypressflag) {
			print (GameStates.currentState + "Obtavan");
			if (GameStates.currentState == GAME_STATE.MAIN_MENU) {
				backkeypresscount++;
				// The first press sets the count to 1 and opens the prompt; the check below closes
				// it on the second press.
				exit_popup=true;
			}
			else if(GameStates.currentState == GAME_STATE.INGAME) {
				GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
			}
			else if(GameStates.currentState == GAME_STATE.PAUSE_MENU) {
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			}
			else if(GameStates.currentState == GAME_STATE.PAUSE_TO_MAIN_MENU) {
				GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
			}
			else if(GameStates.currentState == GAME_STATE.SCORE_BOARD) {
				GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
			}
			else if(GameManager.SharedInstance.store_popup || GameManager.SharedInstance.store_popup_success || GameManager.SharedInstance.store_popup_Not_Succesfull || GameManager.SharedInstance.store_popup_insufficient_coins) {
				GameManager.SharedInstance.store_popup=false;
				GameManager.SharedInstance.store_popup_insufficient_coins=false;
				GameManager.SharedInstance.store_popup_Not_Succesfull=false;
				GameManager.SharedInstance.store_popup_success=false;
			}
			else if(GameManager.SharedInstance.Tournament_PopUp_Flag) {
				GameManager.SharedInstance.Tournament_PopUp_Flag=false;
			}
			else{  
				// With nothing else to close, the press only sets the shared flag, which then
				// blocks Escape handling until it is cleared.
				gui.backkeypressflag=true;
			}
			// With the count at 2, the prompt is closed and the count resets, so presses toggle
			// the prompt.
			if(exit_popup && (backkeypresscount>=2)){
				backkeypresscount=0;
				exit_popup=false;
			}
		} 
		if (InGamecontroller.SharedInstance) {
			print(InGamecontroller.SharedInstance.currentState);
		}
	}


	void OnGUI() {
		
		gui.setGUIScale();
		if(exit_popup){ 
			// Disabling the GUI first makes the state's controls draw but ignore input while the
			// prompt is up.
			GUI.enabled=false;
		}
		if(GameStates._currentState != null) {
			GameStates._currentState();
		}
		if(exit_popup) {
			// Re-enabled before PopUp_Exit so the Yes and No buttons respond.
			GUI.enabled=true;
			PopUp_Exit();
		}

		// Drawn last, so the loading screen covers the state's GUI and the prompt.
		if (GameManager.SharedInstance.isLoading) {
			gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_LOADING_SCREEN);
		}
	}
}
