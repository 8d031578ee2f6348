/*
 * Describes one cube to spawn: its type, playback time, lane and strength. Type and lane can be
 * changed later, while time and strength are fixed at construction. Sorting compares strength
 * only.
 */
using System;
using UnityEngine;

public class DobozData : IComparable<DobozData>
{
    readonly Vector3 _position;
    readonly Quaternion _rotation;
    KockaType _type;
    readonly float _time;
    int _lane;
    readonly float _strength;

    public DobozData (KockaType type, float time, int lane, float strength)
    {
        _type = type;
        _time = time;
        _lane = lane;
        _strength = strength;
    }

    public KockaType Type {
        get { return _type; }
        set { _type = value; }
    }

    public float Time {
        get { return _time; }
    }

    public int Lane {
        get { return _lane;}
        set { _lane = value; }
    }

    public float Strength
    {
        get { return _strength; }
    }

    public override string ToString ()
    {
        return string.Format ("[DobozData: Type={0}, Time={1}, Lane={2}]", Type, Time, Lane);
    }

    /// <summary>
    /// Equal strengths compare as equal whatever their time, type or lane.
    /// </summary>
    public int CompareTo(DobozData other)
    {
        return _strength.CompareTo(other._strength);
    }
}
