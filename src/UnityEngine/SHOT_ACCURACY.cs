/*
 * Timing grades for a shot, from very early to very late, plus NONE.
 */
namespace UnityEngine {
	public enum SHOT_ACCURACY {
		VERY_EARLY,
		EARLY,
		PERFECT,
		LATE,
		VERY_LATE,
		NONE
	}
}
