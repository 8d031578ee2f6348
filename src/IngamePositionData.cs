namespace Networking
{
    /// <summary>
    /// A rank on a track: its name, and the score percentage that reaches it.
    /// </summary>
    public class IngamePositionData
    {
        public float Percentage;
        public string Key;
    }
}
