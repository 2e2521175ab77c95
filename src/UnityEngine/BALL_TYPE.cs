/*
 * Classifies a delivery as legal, a no-ball, or a wide.
 */
namespace UnityEngine {
	public enum BALL_TYPE {
		GOOD_BALL,
		NO_BALL,
		WIDE_BALL
	}
}
