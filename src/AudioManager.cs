using UnityEngine;

/// <summary>
/// Plays the game's sounds, by index into Clips, on the AudioSource beside it.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public AudioClip[] Clips;
    AudioSource source;

    void Awake()
    {
        instance = this;
        source = GetComponent<AudioSource>();
    }

    public static void Play(int index, bool loop)
    {
        instance.source.clip = instance.Clips[index];
        instance.source.loop = loop;
        instance.source.Play();
    }
}
