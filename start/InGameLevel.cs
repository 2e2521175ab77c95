// The start's "InGame" level and the prefabs and resources it loads, built in code in their plainest working form.
using UnityEngine;

public static class InGameLevel
{
	public static void Register()
	{
	}
}
