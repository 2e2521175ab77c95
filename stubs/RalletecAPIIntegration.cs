// Stand-in for the pricing service: serves no prices (null), so the store keeps its own coin values.
using UnityEngine;
using System.Collections.Generic;

public class RalletecAPIIntegration : MonoBehaviour
{
	private static RalletecAPIIntegration _instance = null;

	public static RalletecAPIIntegration SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(RalletecAPIIntegration)) as RalletecAPIIntegration;
			}
			return _instance;
		}
	}

	public Dictionary<int, float> getPricingDetails()
	{
		return null;
	}
}
