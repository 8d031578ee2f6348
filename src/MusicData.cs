/// <summary>
/// The song being played.
/// </summary>
public class MusicData
{
    public static MusicData Current = new MusicData();
    public Track Track = new Track();
}
