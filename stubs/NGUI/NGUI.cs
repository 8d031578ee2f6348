// Stand-in for NGUI (the user-interface kit): only the widgets, tweens and event delegates that
// the game's scripts use, with plain working bodies. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text;
}

public class UISprite : UIWidget
{
    public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UILocalize : MonoBehaviour
{
    public string key;
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback _callback;
    readonly bool _oneShot;

    EventDelegate(Callback callback, bool oneShot)
    {
        _callback = callback;
        _oneShot = oneShot;
    }

    public static void Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
    {
        list.Add(new EventDelegate(callback, oneShot));
    }

    /// <summary>
    /// Runs each delegate of the list, dropping the one-shot ones; a null list does nothing.
    /// </summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
            return;
        for (int i = 0; i < list.Count;)
        {
            var d = list[i];
            if (d._oneShot)
                list.RemoveAt(i);
            else
                i++;
            d._callback();
        }
    }
}

/// <summary>
/// Runs while enabled, from its factor towards 1 (forward) or 0 over its duration, applies the
/// value each frame, then stops and executes onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float tweenFactor;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    bool _forward = true;

    public void Play(bool forward = true)
    {
        _forward = forward;
        enabled = true;
    }

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    void Update()
    {
        tweenFactor = Mathf.Clamp01(tweenFactor + (_forward ? Time.deltaTime : -Time.deltaTime) / duration);
        OnUpdate(tweenFactor);
        if (tweenFactor == (_forward ? 1f : 0f))
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor)
    {
        var widget = GetComponent<UIWidget>();
        if (widget != null)
            widget.color.a = Mathf.Lerp(from, to, factor);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = from + (to - from) * factor;
    }
}
