/*
 * Event data carrying the cube that the event concerns.
 */
using System;

class CubeEventArgs : EventArgs
{
    public CubeScript Cube;
    public CubeEventArgs (CubeScript cube)
    {
        Cube = cube;
    }
}
