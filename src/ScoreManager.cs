using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager Current;
    public int Score;
    public int MaxScore;
    public int DisplayedScore;
    /// <summary>
    /// The score shown when the track's maximum is reached; -1 shows the score itself.
    /// </summary>
    public int NormValue = -1;

    void Awake()
    {
        Current = this;
    }

    public float NormScore
    {
        get { return (float)Score * NormValue / MaxScore; }
    }

    public float CurrentPercentage
    {
        get { return 100f * Score / MaxScore; }
    }
}
