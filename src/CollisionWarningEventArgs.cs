/*
 * Event data for a cube that takes a snapshot, at construction, of how far away it is in playback
 * time and in distance from the ship.
 */
using System;

class CollisionWarningEventArgs : EventArgs
{

    public float TimeDifference;
    public float DistanceDifference;
    public CubeScript Cube;

    public CollisionWarningEventArgs (CubeScript cube)
    {
        Cube = cube;
        // Positive when the cube's time is still ahead of playback.
        TimeDifference = cube.DobozTime - AudioSourcePlus.Current.playTime;
        DistanceDifference = cube.CurrentDistance - Ship.Current.Distance;
    }

}
