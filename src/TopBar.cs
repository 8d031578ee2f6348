using UnityEngine;

public class TopBar : MonoBehaviour
{
    public TweenScale ScaleTween;
}
