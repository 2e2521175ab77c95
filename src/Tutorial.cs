using UnityEngine;

/// <summary>
/// The help image of the side the player is on, drawn over the match while showTutorial is set.
/// </summary>
public class Tutorial : MonoBehaviour
{
	public bool showTutorial = false;

	private static Tutorial _instance = null;

	public static Tutorial SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Tutorial)) as Tutorial;
			}
			return _instance;
		}
	}

	public void TutorialGUI()
	{
		gui.DrawTexture(0, 0, 960, 640, InGamecontroller.SharedInstance.isPlayerBatting ? IMAGE_TYPE.TEX_TUTORIAL_BATTING : IMAGE_TYPE.TEX_TUTORIAL_BOWLING);
	}
}
