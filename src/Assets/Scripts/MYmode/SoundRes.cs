/*
 * Pool of one-shot audio sources: Start adds fifteen AudioSource components, and each play request
 * takes the first one not currently playing. A separate gunSoundSource is created but is not part
 * of the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundRes : MonoBehaviour {
	AudioSource gunSoundSource;
	List<AudioSource>SoundSourceList = new List<AudioSource> ();
	// Use this for initialization
	void Start () {

		for (int i = 0; i < 15; i++) {
			AudioSource sound = this.gameObject.AddComponent<AudioSource> ();
			sound.clip = null;
			sound.volume = 0.5f;
			sound.loop = false;
			SoundSourceList.Add (sound);
		}

		gunSoundSource = this.gameObject.AddComponent<AudioSource>();
		gunSoundSource.clip = null;
		gunSoundSource.volume = 0.5f;
		gunSoundSource.loop = false;
	}

	/// 播放指定音乐
	public void playSound(AudioClip ac,float volume)
	{
		AudioSource sd = getAS_idle ();
		if (sd != null) {
			sd.clip = ac;
			sd.volume = volume;
			sd.loop = false;
			sd.Play ();
		}
	}
	public void playSoundLoop(AudioClip ac,float volume)
	{
		AudioSource sd = getAS_idle ();
		if (sd != null) {
			sd.clip = ac;
			sd.volume = volume;
			sd.loop = true;
			sd.Play ();
		}
	}

	private AudioSource getAS_idle()
	{
		for (int i = 0; i < SoundSourceList.Count; i++) {
			AudioSource sd = SoundSourceList [i];
			if (!sd.isPlaying) {
				return sd;
			}
		}

		// If all fifteen sources are busy, or Start has not yet run, this returns null and the
		// request is dropped. Looping sounds keep their source busy until stopped.
		return null;
	}
}
