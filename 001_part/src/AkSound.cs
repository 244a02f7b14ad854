/*
 * Plays looping menu music, plus one-shot button and cash sounds, through a single AudioSource
 * that Start adds and shares statically. The saved "music" preference decides playback: 1 plays
 * the music outside the GamePlay scene and 2 stops it. Each frame, Update brings the source in
 * line with that setting and the loaded scene.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
[System.Serializable()]
public class AkSound : MonoBehaviour
{
    public AudioClip menuBg;
    [System.NonSerialized()]
    public static int isMusicEnabled;
    [System.NonSerialized()]
    public static AkSound @delegate;
    [System.NonSerialized()]
    public static AudioSource backgroungMusic;
    public AudioClip buttonSound;
    public AudioClip cashSpentSound;
    public virtual void Awake()
    {
        // Set in Awake so other scripts can already reach this instance from their Start.
        AkSound.@delegate = this;
    }
    public virtual void Start()
    {
        AkSound.backgroungMusic = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
        AkSound.backgroungMusic.loop = true;
        AkSound.backgroungMusic.playOnAwake = true;
        AkSound.backgroungMusic.clip = menuBg;
        AkSound.backgroungMusic.rolloffMode = AudioRolloffMode.Linear;
        AkSound.backgroungMusic.volume = 0.5f;
        AkSound.backgroungMusic.priority = 100;
        AkSound.backgroungMusic.pitch = 1;
        AkSound.isMusicEnabled = PlayerPrefs.GetInt("music");
        if (!AkSound.backgroungMusic.isPlaying && AkSound.isMusicEnabled == 1)
        {
            AkSound.backgroungMusic.Play();
        }
    }
    public virtual void Update()
    {
        // Stops the music when it is switched off or the GamePlay scene is loaded.
        if ((AkSound.isMusicEnabled == 2 && AkSound.backgroungMusic.isPlaying) || (AkSound.backgroungMusic.isPlaying && Application.loadedLevelName == "GamePlay"))
        {
            AkSound.backgroungMusic.Stop();
        }
        if (AkSound.isMusicEnabled == 1 && !AkSound.backgroungMusic.isPlaying && Application.loadedLevelName != "GamePlay")
        {
            AkSound.backgroungMusic.Play();
        }
    }
    public virtual void playButtonSound()
    {
        // Sound effects share the music's source and play whether or not the music is enabled.
        AkSound.backgroungMusic.PlayOneShot(buttonSound);
    }
    public virtual void playCashSound()
    {
        AkSound.backgroungMusic.PlayOneShot(cashSpentSound);
    }
}
