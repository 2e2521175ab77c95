/*
 * Logs application lifecycle events that arrive as calls to its methods, frees the cached textures
 * on a memory warning, and pauses a running match when the app goes to the background. It also
 * holds a static VendorId string that setVendorId normalises.
 */
using UnityEngine;
using System;

public class ApplicationManager : MonoBehaviour {
	/// <summary>
	/// Holds "NULL" until setVendorId is called.
	/// </summary>
	public static string VendorId="NULL";
	public void applicationDidBecomeActive()
	{
		Debug.Log("UNITY :: applicationDidBecomeActive");
	}

	public void applicationWillResignActive()
	{
		Debug.Log("UNITY :: applicationWillResignActive ");
	}

	public void applicationDidReceiveMemoryWarning()
	{
		Debug.Log("UNITY :: applicationDidReceiveMemoryWarning ");
		Images.ReleaseAllImages();
	}

	public void applicationWillTerminate()
	{
		Debug.Log("UNITY :: applicationWillTerminate ");
	}

	public void applicationWillEnterForeground()
	{
		Debug.Log("UNITY :: applicationWillEnterForeground ");
	}

	public void applicationDidEnterBackground()
	{
		Debug.Log("UNITY :: applicationDidEnterBackground ");
		// Pauses only during a match whose in-game controller is past the toss screens, so
		// backgrounding during the toss or in menus leaves the state unchanged.
		if (GameManager.SharedInstance != null && GameStates.currentState == GAME_STATE.INGAME && InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_RESULT) {
			GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
		}

	}

	public void setVendorId(string vendorId = "NULL") {
		ApplicationManager.VendorId = vendorId;
		// Trims whitespace and strips every hyphen, so " AB-12-CD " becomes "AB12CD".
		ApplicationManager.VendorId = ApplicationManager.VendorId.Trim().Replace( "-", string.Empty );
	}
}
