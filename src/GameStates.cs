using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The menu state machine: each GAME_STATE has the screen method GUIManager.OnGUI calls while it is current.
/// </summary>
public static class GameStates
{
	public static GAME_STATE currentState;
	public static GAME_STATE previousState;
	public static CurrentState _currentState;

	static Dictionary<GAME_STATE, CurrentState> registeredStates = new Dictionary<GAME_STATE, CurrentState>();

	public static void RegisterStates(GAME_STATE state, CurrentState stateMethod)
	{
		registeredStates[state] = stateMethod;
	}

	public static void SetCurrent_State_TO(GAME_STATE state)
	{
		previousState = currentState;
		currentState = state;
		registeredStates.TryGetValue(state, out _currentState);
	}
}
