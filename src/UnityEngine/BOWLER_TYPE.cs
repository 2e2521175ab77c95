/*
 * Bowler categories, with NONE last at 4 rather than at the default 0.
 */
namespace UnityEngine {
	public enum BOWLER_TYPE {
		FAST_BOWLER,
		MEDIUM_FAST_BOWLER,
		SPIN_BOWLER,
		ALL_ROUNDER,
		NONE
	}
}
