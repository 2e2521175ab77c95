/*
 * Effect identifiers numbered from 0; EFFECT_6_RUNS is 4 because there is no five-run entry, and
 * NONE ends at 16.
 */
namespace UnityEngine {
	public enum EFFECTS {
		EFFECT_1_RUN = 0,
		EFFECT_2_RUNS,
		EFFECT_3_RUNS,
		EFFECT_4_RUNS,
		EFFECT_6_RUNS,
		EFFECT_50_RUNS,
		EFFECT_100_RUNS,
		EFFECT_FREE_HITS,
		EFFECT_NO_BALL,
		EFFECT_NOT_OUT,
		EFFECT_OUT,
		EFFECT_POWER_PLAY,
		EFFECT_RUN_OUT,
		EFFECT_WIDE,
		MAIN_MENU_CHARACTER,
		DUCK_ANIMATION,
		NONE
	}
}
