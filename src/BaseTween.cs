using UnityEngine;

/// <summary>
/// Base of the UI tweens (TransitionMove, TransitionScale, TransitionRotate).
/// </summary>
public class BaseTween : MonoBehaviour
{
}

/// <summary>
/// Once stops at the end, Loop starts again from the beginning, PingPong turns back.
/// </summary>
public enum TweenType
{
    Once,
    Loop,
    PingPong
}

public enum EaseType
{
    Linear,
    EaseIn,
    EaseOut,
    EaseInOut
}

[System.Serializable]
public class TransitionParams
{
    public float duration = 1f;
    public float delay;
    public EaseType easing;
}

/// <summary>
/// The eased value at time t of duration, with t held within 0 and duration.
/// </summary>
public static class Easing
{
    public static float changeValue(float from, float to, float t, float duration, EaseType easing)
    {
        float p = duration <= 0 ? 1f : Mathf.Clamp(t, 0f, duration) / duration;
        switch (easing)
        {
            case EaseType.EaseIn:
                p = p * p;
                break;
            case EaseType.EaseOut:
                p = p * (2f - p);
                break;
            case EaseType.EaseInOut:
                p = p < 0.5f ? 2f * p * p : -1f + (4f - 2f * p) * p;
                break;
        }
        return from + (to - from) * p;
    }

    public static Vector2 changeVector2(Vector2 from, Vector2 to, float t, float duration, EaseType easing)
    {
        return new Vector2(changeValue(from.x, to.x, t, duration, easing), changeValue(from.y, to.y, t, duration, easing));
    }

    public static Vector3 changeVector3(Vector3 from, Vector3 to, float t, float duration, EaseType easing)
    {
        return new Vector3(changeValue(from.x, to.x, t, duration, easing), changeValue(from.y, to.y, t, duration, easing), changeValue(from.z, to.z, t, duration, easing));
    }
}
