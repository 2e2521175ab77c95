// The stumps at the batsman's end, knocked over when bowled or stumped.
using UnityEngine;

/// <summary>
/// The stumps at the batsman's end, instantiated from the Stumps_Batsman prefab for each ball. Its
/// Animation holds one clip per STUMPS_ANIMATION, named after it.
/// </summary>
public class Stumps : MonoBehaviour
{
	public void play(STUMPS_ANIMATION stumpsAnimation)
	{
		animation.Play(stumpsAnimation.ToString());
	}

	private static Stumps _instance = null;

	public static Stumps SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Stumps)) as Stumps;
			}
			return _instance;
		}
	}
}
