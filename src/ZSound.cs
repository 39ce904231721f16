/*
 * Plays one of two assigned clips through one shared AudioSource at volume 0.7, replacing the clip
 * it held.
 */
using UnityEngine;


public class ZSound : MonoBehaviour
{
	public AudioClip snd1;
	public AudioClip snd2;
	public AudioSource _audioSrc;

	public void SoundClick1()
	{
		
		_audioSrc.clip = snd1;
		
		
		_audioSrc.volume = 0.7f;
		_audioSrc.Play();
    }
	public void SoundClick2()
	{
		_audioSrc.clip = snd2;
		_audioSrc.volume = 0.7f;
		_audioSrc.Play();
	}

    
}
