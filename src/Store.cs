/*
 * Tracks bought power-ups, where a product counts as owned when its PlayerPrefs int under
 * GameManager.StoreProducts[(int)id] is 1. Start copies the owned batting and bowling powers into
 * the two public lists. UnLock spends TotalCoinsEarned, saves the new balance and the ownership
 * flag, and raises a success or insufficient-coins flag on GameManager.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The power-ups bought with coins: owned while the product's PlayerPrefs flag is 1.
/// </summary>
public class Store : MonoBehaviour
{
	public List<STORE> StoreBattingUnLockList = new List<STORE>();
	public List<STORE> StoreBowlingUnLockList = new List<STORE>();

	private static STORE[] battingPowers = { STORE.SPRING_BAT, STORE.VAMPIRE_BATSMAN, STORE.BAT_MAD_UMPIRE };
	private static STORE[] bowlingPowers = { STORE.FIRE_BALL, STORE.SPEED_BALL, STORE.BALL_MAD_UMPIRE };

	private static Store _instance = null;

	public static Store SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Store)) as Store;
			}
			return _instance;
		}
	}

	void Start()
	{
		foreach (STORE storeId in battingPowers)
		{
			if (isUnLock(storeId))
			{
				StoreBattingUnLockList.Add(storeId);
			}
		}
		foreach (STORE storeId in bowlingPowers)
		{
			if (isUnLock(storeId))
			{
				StoreBowlingUnLockList.Add(storeId);
			}
		}
	}

	public bool isUnLock(STORE storeId)
	{
		return PlayerPrefs.GetInt(GameManager.SharedInstance.StoreProducts[(int)storeId]) == 1;
	}

	public void UnLock(STORE storeId)
	{
		GameManager manager = GameManager.SharedInstance;
		int price = manager.StoreCoinsBuyValue[(int)storeId];
		// Having exactly enough coins passes: with 100 coins and a price of 100, the balance
		// becomes 0 and the product is bought.
		if (manager.TotalCoinsEarned < price)
		{
			manager.store_popup_insufficient_coins = true;
			return;
		}
		manager.TotalCoinsEarned -= price;
		PlayerPrefs.SetInt("TotalCoinsEarned", manager.TotalCoinsEarned);
		PlayerPrefs.SetInt(manager.StoreProducts[(int)storeId], 1);
		// An id in neither array is still saved as owned but is added to no list.
		if (System.Array.IndexOf(battingPowers, storeId) >= 0)
		{
			StoreBattingUnLockList.Add(storeId);
		}
		else if (System.Array.IndexOf(bowlingPowers, storeId) >= 0)
		{
			StoreBowlingUnLockList.Add(storeId);
		}
		manager.store_popup_success = true;
	}

	public void Lock(STORE storeId)
	{
		// Only the saved flag is cleared, and the unlock lists keep the id until Start rebuilds
		// them.
		PlayerPrefs.SetInt(GameManager.SharedInstance.StoreProducts[(int)storeId], 0);
	}
}
