using UnityEngine;

/// <summary>
/// What a kind of cube looks like at each level of detail and what collecting it does.
/// </summary>
interface ICubeLogic
{
    Mesh GetMesh(int lod);
    void Collect(CubeScript cube);
}
