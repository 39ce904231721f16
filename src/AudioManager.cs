/*
 * Plays short sound effects through one shared AudioSource. Each method assigns a clip and calls
 * Play, so a new effect replaces whatever that source was playing. Awake stores the component in
 * the static instance, which the detection and line scripts call.
 */
using UnityEngine;
public class AudioManager : MonoBehaviour {

    public AudioClip Klik;
    public AudioClip Completed;
    public AudioClip GameOver;
    public AudioClip Swipe;
    public AudioClip Loptice;

    public AudioClip BackZvuk;

    public AudioSource AudioEffects;

    public static AudioManager instance;
    public void Awake()
    {
        instance = this;
    }
    public void KlikFunc()
    {
        
        AudioEffects.clip = Klik;
        AudioEffects.Play();
    }

    public void CompletedFunc()
    {

        AudioEffects.clip = Completed;
        AudioEffects.Play();
    }
    public void SwipeFunc()
    {

        AudioEffects.clip = Swipe;
        AudioEffects.Play();
    }
    public void BackFunc()
    {

        AudioEffects.clip = GameOver;
        AudioEffects.Play();
    }
    public void LopticeFunc()
    {

        AudioEffects.clip = Loptice;
        AudioEffects.Play();
    }

    public void Close()
    {
        AudioEffects.clip = BackZvuk;
        AudioEffects.Play();
    }



}
