/*
 * Bowler state identifiers; values jump from 6 to 11, then from 12 to 15.
 */
namespace UnityEngine {
	public enum BOWLER_STATES {
		IDLE = 0,
		IDLE_TO_RUN_POSE,
		RUNCYCLE,
		THROWBALL,
		BODY_SETTLEMENT_1,
		WALKCYCLE,
		FIELDER,
		BOWLER_FAST_RUN = 11,
		BOWLER_SPIN_RUN,
		BOWLER_RETURN_BACK = 15
	}
}
