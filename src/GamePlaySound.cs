/*
 * Starts a looping background clip at 0.4 volume when the first copy wakes while music is on. The
 * static AudioBegin flag and DontDestroyOnLoad keep that single source playing across scenes
 * instead of stacking copies.
 */
using System;
using UnityEngine;

[Serializable]
public class GamePlaySound : MonoBehaviour
{
    public AudioClip SoundClip;

    private AudioSource SoundSource;

    [NonSerialized]
    public static bool AudioBegin;

    public virtual void Awake()
    {
        // Later copies, and any that wake while music is off, add no source and are not kept
        // across loads.
        if (AppController.isMusic && !AudioBegin) {
            DontDestroyOnLoad(gameObject);
            SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
            SoundSource.loop = true;
            SoundSource.clip = SoundClip;
            SoundSource.volume = 0.4f;
            SoundSource.Play();
            AudioBegin = true;
        }
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
