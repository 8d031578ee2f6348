using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's coroutine task, stepped once a frame by a runner behaviour made on first use.
/// Yielding null waits a frame, yielding a Work waits for it to end; an exception faults the work.
/// </summary>
public class Work
{
    static Runner _runner;
    readonly IEnumerator _routine;
    readonly List<Action<Work>> _continuations = new List<Action<Work>>();
    Work _waitFor;

    protected Work(IEnumerator routine)
    {
        _routine = routine;
    }

    public WorkStatus Status { get; private set; }

    public bool IsFaulted { get { return Status == WorkStatus.Faulted; } }

    /// <summary>
    /// With startNow the first step runs at once instead of on the next frame.
    /// </summary>
    public static Work Do(IEnumerator routine, bool startNow = false)
    {
        return Start(new Work(routine), startNow);
    }

    public static Work<T> Do<T>(IEnumerator routine)
    {
        return Start(new Work<T>(routine), false);
    }

    public static Work Delay(float seconds)
    {
        return Do(WaitUntil(Time.time + seconds));
    }

    static IEnumerator WaitUntil(float time)
    {
        while (Time.time < time)
            yield return null;
    }

    static W Start<W>(W work, bool startNow) where W : Work
    {
        if (_runner == null)
            _runner = new GameObject("Work").AddComponent<Runner>();
        if (!startNow || !work.Step())
            _runner.Works.Add(work);
        return work;
    }

    public void Cancel()
    {
        if (Status == WorkStatus.Running)
            End(WorkStatus.Canceled);
    }

    /// <summary>
    /// Runs the action when the work ends, however it ends; at once if it has.
    /// </summary>
    public void ContinueWith(Action<Work> action)
    {
        if (Status == WorkStatus.Running)
            _continuations.Add(action);
        else
            action(this);
    }

    protected virtual void Yielded(object value)
    {
    }

    /// <summary>
    /// Runs one step unless it waits for another work; true once the work has ended.
    /// </summary>
    bool Step()
    {
        if (Status != WorkStatus.Running || _waitFor != null && _waitFor.Status == WorkStatus.Running)
            return Status != WorkStatus.Running;
        var end = WorkStatus.RanToCompletion;
        try
        {
            if (_routine.MoveNext())
            {
                _waitFor = _routine.Current as Work;
                Yielded(_routine.Current);
                return false;
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            end = WorkStatus.Faulted;
        }
        End(end);
        return true;
    }

    void End(WorkStatus status)
    {
        Status = status;
        foreach (var action in _continuations)
            action(this);
        _continuations.Clear();
    }

    class Runner : MonoBehaviour
    {
        internal readonly List<Work> Works = new List<Work>();

        void Update()
        {
            foreach (var work in Works.ToArray())
                if (work.Step())
                    Works.Remove(work);
        }
    }
}
