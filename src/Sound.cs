/// <summary>
/// Each value is cast to an index into PlayAudio.Clips.
/// </summary>
public enum Sound
{
    BadCubeSound
}
