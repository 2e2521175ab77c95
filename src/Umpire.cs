using UnityEngine;

/// <summary>
/// The umpire: gives each decision, signals it and scores it.
/// </summary>
public class Umpire : MonoBehaviour
{
	public bool ShoulderNoBall;
	public bool showSixDecision;
	public bool showFourDecision;
	public bool stopCoroutine;

	public void UmpireStart()
	{
	}

	public void setUmpireDecisionTo(UMPIRE_DECISION decision)
	{
	}

	public void setUmpireDecisionAfter(UMPIRE_DECISION decision, float delay)
	{
	}

	private static Umpire _instance = null;

	public static Umpire SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Umpire)) as Umpire;
			}
			return _instance;
		}
	}
}
