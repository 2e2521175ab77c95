/*
 * Delivery lengths ordered from fullest, YORKER at 0, to shortest, BOUNCER at 4.
 */
namespace UnityEngine {
	public enum BALL_LENGTH_TYPES {
		YORKER = 0,
		FULL_PITCHED,
		GOOD_LENGTH,
		SHORT_PITCHED,
		BOUNCER
	}
}
