using UnityEngine;

/// <summary>
/// The track's surface: segment i is a strip of the track's width from point i to point i + 1.
/// </summary>
class VertexMapping
{
    readonly Vector3[] _points;
    readonly Vector3 _halfWidth;

    public VertexMapping(Vector3[] points, float width)
    {
        _points = points;
        _halfWidth = new Vector3(width / 2f, 0f, 0f);
    }

    public int VertexCount
    {
        get { return 4; }
    }

    /// <summary>
    /// Fills the segment at index and moves index on; false past the last segment.
    /// </summary>
    public bool Generate(ref int index, Vector3[] vertices, Vector2[] uvs)
    {
        if (index >= _points.Length - 1)
            return false;
        for (int i = 0; i < VertexCount; i++)
        {
            vertices[i] = _points[index + i / 2] + (i % 2 == 0 ? Vector3.zero - _halfWidth : _halfWidth);
            uvs[i] = new Vector2(i % 2, index + i / 2);
        }
        index++;
        return true;
    }
}
