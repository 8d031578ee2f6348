/*
 * Holds the bad cube's two meshes; Awake sets Current.
 */
using UnityEngine;

public class DobozManager : MonoBehaviour
{
    public static DobozManager Current;
    public Mesh BadCubeMesh;
    public Mesh BadCubeMeshLod;

    void Awake()
    {
        Current = this;
    }
}
