/*
 * Plays one-shot sound effects through a single static AudioSource captured in Start, gated by
 * GameData.yinxiao.
 */
using UnityEngine;

//播放声音的脚本
[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(AudioListener))]
public class AudioController : MonoBehaviour
{
    static AudioSource bbj_SoundEffect;

    // Use this for initialization
    void Start()
    {
        bbj_SoundEffect = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //播放音效
    public static void PlaySoundEffect(AudioClip externalAudioClip)
    {
		// Any value below 1 mutes effects; callers need Start to have run on an instance first or
		// the source is unset.
		if (GameData.yinxiao < 1) 
		{
			return;
		}
		Debug.Log("PlaySoundEffect");
        bbj_SoundEffect.PlayOneShot(externalAudioClip, BBJShuJu.bbjSoundVolume);

    }
    public static void PlayLoopMusic()
    {
        bbj_SoundEffect.Play();
    }

}
