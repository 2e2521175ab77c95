/*
 * Plays and stops clips by keeping one AudioSource per clip on each target object, recognised
 * again by comparing its clip with soundClips[(int)clip]. Every static call goes through the
 * scene's one MySound, which is looked up once and then cached. soundON only gates starting a
 * clip, and switching it off through setSoundMode stops every AudioSource in the scene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the game's clips, one AudioSource per clip on the object that asks, while sound is on.
/// </summary>
public class MySound : MonoBehaviour
{
	/// <summary>
	/// One clip per SOUND_CLIP, in that order.
	/// </summary>
	public AudioClip[] soundClips;
	public bool soundON = true;

	private static MySound _instance = null;

	public static MySound SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(MySound)) as MySound;
			}
			return _instance;
		}
	}

	public static void playSound(SOUND_CLIP clip, Transform target, bool loop)
	{
		if (!SharedInstance.soundON)
		{
			return;
		}
		AudioSource source = getSource(clip, target);
		if (source == null)
		{
			source = target.gameObject.AddComponent<AudioSource>();
			source.clip = SharedInstance.soundClips[(int)clip];
		}
		// A source that is already playing is left as it is, so a repeat call neither restarts it
		// nor changes its loop setting.
		if (!source.isPlaying)
		{
			source.loop = loop;
			source.Play();
		}
	}

	public static void StopSound(SOUND_CLIP clip, Transform target)
	{
		AudioSource source = getSource(clip, target);
		if (source != null)
		{
			source.Stop();
		}
	}

	public static void StopSoundAfter(SOUND_CLIP clip, Transform target, float delay)
	{
		SharedInstance.StartCoroutine(SharedInstance.StopSoundDelay(clip, target, delay));
	}

	IEnumerator StopSoundDelay(SOUND_CLIP clip, Transform target, float delay)
	{
		yield return new WaitForSeconds(delay);
		// The target may be destroyed during the wait, and Unity's null check on it then skips the
		// stop.
		if (target != null)
		{
			StopSound(clip, target);
		}
	}

	static AudioSource getSource(SOUND_CLIP clip, Transform target)
	{
		foreach (AudioSource source in target.GetComponents<AudioSource>())
		{
			if (source.clip == SharedInstance.soundClips[(int)clip])
			{
				return source;
			}
		}
		return null;
	}

	public void setSoundMode(bool soundMode)
	{
		// Sources are stopped only when sound goes from on to off, not on repeated off calls.
		if (soundON && !soundMode)
		{
			foreach (AudioSource source in FindObjectsOfType(typeof(AudioSource)))
			{
				source.Stop();
			}
		}
		soundON = soundMode;
	}
}
