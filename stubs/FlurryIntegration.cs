// Stand-in for the analytics service: writes each event's name to the log; nothing leaves the machine.
using UnityEngine;

public class FlurryIntegration : MonoBehaviour
{
	private static FlurryIntegration _instance = null;

	public static FlurryIntegration SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(FlurryIntegration)) as FlurryIntegration;
			}
			return _instance;
		}
	}

	public void LogEventsFlurry(string eventName)
	{
		Debug.Log("Analytics event: " + eventName);
	}
}
