/*
 * Shows the player's rank label from server score thresholds. If the tutorial quest setting is on,
 * going online starts a coroutine that waits for the track's database id, fetches feedback for the
 * track and difficulty, and keeps it only when there is more than one entry. RecalculatePlace
 * picks the first entry at or below the current percentage.
 */
using Networking;
using MeldeNor.Networking;
using System.Collections;
using UnityEngine;

public class IngamePositionIndicator : MonoBehaviour
{
    public UILabel PositionLabel;
    public float InvokeInterval;
    public TweenAlpha Tweener;
    public TweenScale Scaler;
    public static IngamePositionIndicator Current;
    IngamePositionData[] _ingameFeedback;
    Work _getServerData;
    int _lastI = -1;

    public void OnDestroy()
    {
        Current = null;
        if (_getServerData != null)
        {
            _getServerData.Cancel();
        }
    }

    void Awake()
    {
        Current = this;
        if (Settings.Tutorial.TutorialQuest)
        {
            NetworkController.SubsribeMethod(NetworkStatus.Online, Callback, true);
        }
    }

    void Callback()
    {
        _getServerData = Work.Do(Setup(), true);
    }

    IEnumerator Setup()
    {
        // Polls every frame until the track has a database id.
        while (string.IsNullOrEmpty(MusicData.Current.Track.DatabaseId))
        {
            yield return null;
        }
        if (!MusicData.Current.Track.Found)
        {
            yield break;
        }
        Work<IngamePositionData[]> feedbackWork = Cache3.GetIngameFeedback(MusicData.Current.Track, (int) DifficultyLevel.CurrentDifficulty);
        yield return feedbackWork;
        if (feedbackWork.Status == WorkStatus.RanToCompletion && feedbackWork.Result != null && feedbackWork.Result.Length > 1)
        {
            _ingameFeedback = feedbackWork.Result;
            Tweener.PlayForward();
        }
        // Cleared so that OnDestroy does not cancel work that has already finished.
        _getServerData = null;
    }

    public void RecalculatePlace()
    {
        if (_ingameFeedback == null)
        {
            return;
        }
        float percentage = ScoreManager.Current.CurrentPercentage;
        int i = 0;
        // With thresholds 90, 70 and 0 and a score of 75, the scan stops at index 1.
        while (_ingameFeedback[i].Percentage > percentage)
        {
            i++;
        }
        // Only a change of rank updates the label and plays the scale pulse.
        if (_lastI != i)
        {
            Scaler.Play();
            _lastI = i;
            PositionLabel.text = _ingameFeedback[i].Key;
        }
    }
}
