using UnityEngine;

/// <summary>
/// Spreads partitioned work over frames: it runs on one frame of every FramePartitions.
/// </summary>
class FrameScheduler
{
    public static readonly FrameScheduler Instance = new FrameScheduler();
    public int FramePartitions = 1;

    public bool ShouldRun(bool partitioned)
    {
        return !partitioned || Time.frameCount % FramePartitions == 0;
    }
}
