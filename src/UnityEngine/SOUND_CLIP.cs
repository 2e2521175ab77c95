/*
 * Each value indexes MySound.soundClips, so the clip array must follow this order.
 */
namespace UnityEngine {
	public enum SOUND_CLIP {
		MAIN_MENU,
		INGAME_CROWD_MUSIC,
		CROWD_MEDIUM,
		CHEER_GIRLS,
		BALL_HIT
	}
}
