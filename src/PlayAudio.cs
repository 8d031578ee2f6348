using UnityEngine;

/// <summary>
/// Plays the game's sounds through one AudioSource; Clips holds a clip for each Sound.
/// </summary>
public class PlayAudio : MonoBehaviour
{
    public static PlayAudio Current;
    public AudioSource Source;
    public AudioClip[] Clips;

    void Awake()
    {
        Current = this;
    }

    public void Play(Sound sound)
    {
        Source.clip = Clips[(int)sound];
        Source.Play();
    }
}
