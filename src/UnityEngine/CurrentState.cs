/*
 * Parameterless, void-returning delegate type; any matching method can be assigned to it.
 */
namespace UnityEngine {
	public delegate void CurrentState();
}
