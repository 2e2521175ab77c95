/*
 * Batting hand; RH_BATSMAN is 0 and therefore the default value.
 */
namespace UnityEngine {
	public enum BATSMAN_TYPE {
		RH_BATSMAN,
		LH_BATSMAN
	}
}
