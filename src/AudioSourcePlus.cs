using UnityEngine;

/// <summary>
/// The song's source; playTime is how far the song has played.
/// </summary>
public class AudioSourcePlus : MonoBehaviour
{
    public static AudioSourcePlus Current;
    public AudioSource Song;

    void Awake()
    {
        Current = this;
    }

    public float playTime
    {
        get { return Song.time; }
    }
}
