using UnityEngine;

/// <summary>
/// The camera that shows reward and unlock popups over the scene.
/// </summary>
public class InGameRewardScreenFix : MonoBehaviour
{
    public static InGameRewardScreenFix Current;
    public Camera RewardCamera;

    void Awake()
    {
        Current = this;
    }

    public void EnableRewardCamera()
    {
        RewardCamera.gameObject.SetActive(true);
    }
}
