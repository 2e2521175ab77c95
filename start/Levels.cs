// The start's levels: builds "MainMenu" and "InGame" in code, in their plainest working form, as the engine's
// player would load them from the game's scenes.
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Resets the engine stand-in to a phone screen of the given size, registers the levels and loads "MainMenu".
	/// </summary>
	public static void Start(int width = 960, int height = 640)
	{
		Engine.Reset(width, height);
		Engine.RegisterLevel("MainMenu", BuildMainMenu);
		InGameLevel.Register();
		Engine.LoadLevel("MainMenu");
	}

	static void BuildMainMenu()
	{
		MainCamera();

		GameObject managerObject = new GameObject("GameManager");
		GameManager manager = managerObject.AddComponent<GameManager>();
		manager.myTransform = managerObject.transform;
		manager.Astrix = new int[8];
		manager.numRows = 13;
		manager.rowSize = new Vector2(514f, 65f);
		manager.windowMargin = new Vector2(306f, 122f);
		manager.listMargin = new Vector2(21f, 10f);
		managerObject.AddComponent<GUIManager>();
		managerObject.AddComponent<ApplicationManager>();
		MySound sound = managerObject.AddComponent<MySound>();
		sound.soundClips = new AudioClip[]
		{
			new AudioClip("MAIN_MENU", 60f),
			new AudioClip("INGAME_CROWD_MUSIC", 60f),
			new AudioClip("CROWD_MEDIUM", 4f),
			new AudioClip("CHEER_GIRLS", 10f),
			new AudioClip("BALL_HIT", 0.5f)
		};
		managerObject.AddComponent<Store>();
		managerObject.AddComponent<Achievement>();
		managerObject.AddComponent<FlurryIntegration>();
		managerObject.AddComponent<RalletecAPIIntegration>();
	}

	public static Camera MainCamera()
	{
		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<AudioListener>();
		return cameraObject.AddComponent<Camera>();
	}
}
