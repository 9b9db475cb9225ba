/*
 * On wake, turns music and sound on in AppController and starts a looping clip on a new
 * AudioSource. The source is stored in a static field, so StopSound and PlaySound can control it
 * from anywhere without a reference. The field holds the source of the most recently woken copy.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuSound : MonoBehaviour
{
    public AudioClip SoundClip;

    [NonSerialized]
    private static AudioSource SoundSource;

    public virtual void Awake()
    {
        AppController.isMusic = true;
        AppController.isSound = true;
        SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        SoundSource.loop = true;
        SoundSource.clip = SoundClip;
        if (AppController.isMusic) {
            SoundSource.Play();
        }
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public static void StopSound()
    {
        SoundSource.Stop();
    }

    public static void PlaySound()
    {
        SoundSource.Play();
    }

    public virtual void Main()
    {
    }
}
