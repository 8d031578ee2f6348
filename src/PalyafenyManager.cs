using UnityEngine;

/// <summary>
/// Colours the track lights: their material's start and end colours.
/// </summary>
class PalyafenyManager : MonoBehaviour
{
    public static PalyafenyManager Current;
    public Material FenyMaterial;
    MatPropContainer _start, _end;

    void Awake()
    {
        Current = this;
        _start = new MatPropContainer(FenyMaterial, "_StartColor");
        _end = new MatPropContainer(FenyMaterial, "_EndColor");
    }

    public void SetFenyColors(Color32 start, Color32 end)
    {
        _start.Mat.SetColor(_start.PropId, start);
        _end.Mat.SetColor(_end.PropId, end);
    }
}
