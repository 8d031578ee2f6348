/// <summary>
/// A cube on the track, taken from a pool: it is due at DobozTime of the song, at CurrentDistance
/// along the track.
/// </summary>
class CubeScript : MonoPoolObject
{
    public float DobozTime;
    public float CurrentDistance;

    public void Hide()
    {
        Virtualize();
    }
}
