using UnityEngine;

/// <summary>
/// The non-striking batsman at the bowler's end.
/// </summary>
public class Runner : MonoBehaviour
{
	public void StartRunner()
	{
	}

	public void spawnRunner()
	{
	}

	public void setCurrentStateTo(BATSMAN_STATES state)
	{
	}

	private static Runner _instance = null;

	public static Runner SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Runner)) as Runner;
			}
			return _instance;
		}
	}
}
