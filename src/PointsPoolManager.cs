/*
 * Spawns floating "+N" score labels from a pool of ten prefab copies, alternating the left and
 * right animations. With a normalized score, the label shows how far the rounded score has risen
 * past what was already shown; otherwise it shows the raw amount.
 */
using LinqHack;
using UnityEngine;

class PointsPoolManager : MonoBehaviour
{
    public static PointsPoolManager Current;
    public GameObjectPool<GainedPointPoolObject> pool;
    [SerializeField]
    GainedPointPoolObject GainedPointPrefab;
    int _dispayedScore;
    public bool SpawnLeft = true;
    void Awake ()
    {
        Current = this;
        pool = new GameObjectPool <GainedPointPoolObject> (10, GainedPointPrefab, transform);
    }

    public void OnDestroy ()
    {
        Current = null;
    }

    public void OnPointCollected (int amount)
    {
        int value = 0;
        // A NormValue of -1 selects the raw amount instead.
        if (ScoreManager.Current.NormValue != -1) {
            float fullScore = ScoreManager.Current.NormScore;
            int normScore = (int)MathUtils.RoundToNearestMultiple (fullScore, 10);
            // A normScore of 1230 with 1200 already shown spawns +30 and records 1230 as shown.
            int diff = normScore - _dispayedScore;
            if (diff > 0) {
                value = diff;
                _dispayedScore += value;
            } else {
                // Spawns nothing when the normalized score has not risen.
                return;
            }
        }
        else {
            value = amount;
        }

        GainedPointPoolObject gpp = pool.Get ();
        gpp.realPoint = value;
        gpp.point = value;
        gpp.Label.text = "+" + value;
        if (SpawnLeft)
            gpp.GetComponent<Animation> ().Play ("MiniLabelAnimLeft");
        else
            gpp.GetComponent<Animation> ().Play ("MiniLabelAnimRight");
        // Alternates sides for the next label.
        SpawnLeft = !SpawnLeft;
    }
}
