/*
 * Banner identifiers; NONE is 0, so an uninitialised field holds NONE.
 */
namespace UnityEngine {
	public enum BANNERS {
		NONE = 0,
		BANNER_OPENING_BATSMEN,
		BANNER_BATSMAN_DETAILS,
		BANNER_BOWLER_TO_BATSMAN_DETAILS,
		BANNER_BOWLER_DETAILS,
		BANNER_UMPIRE_DETAILS
	}
}
