/*
 * The umpire's states: idle, nodding, or one of the signalled decisions.
 */
namespace UnityEngine {
	public enum UMPIRE_DECISION {
		IDLE,
		OUT,
		NODDING,
		NO_BALL,
		WIDE,
		FOUR,
		SIX
	}
}
