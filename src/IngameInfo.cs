using UnityEngine;

/// <summary>
/// What happened in this round, for its statistics.
/// </summary>
public class IngameInfo : MonoBehaviour
{
    public static IngameInfo Current;
    public int AmmoConsumed;
    public int NumberOfBlockCubeCollected;

    void Awake()
    {
        Current = this;
    }
}
