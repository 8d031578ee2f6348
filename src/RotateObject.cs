using UnityEngine;

/// <summary>
/// Turns its object by Speed degrees a second about each axis.
/// </summary>
public class RotateObject : MonoBehaviour
{
    public Vector3 Speed;

    void Update()
    {
        transform.localEulerAngles += Speed * Time.deltaTime;
    }
}
