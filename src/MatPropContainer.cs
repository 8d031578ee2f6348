/*
 * Pairs a material with a shader property id resolved once from its name.
 */
using UnityEngine;

class MatPropContainer
{
    public Material Mat;
    public int PropId;

    public MatPropContainer(Material mat, string name)
    {
        Mat = mat;
        PropId = Shader.PropertyToID(name);
    }
}
