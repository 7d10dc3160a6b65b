// Stands in for the iTween tween library: only MoveTo, eased by the ease type set in
// Defaults when the move starts.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInBack,
        easeOutBack
    }

    public static class Defaults
    {
        /// <summary>
        /// Starts as linear here, the first enum value, while iTween's own default ease type is
        /// easeOutExpo.
        /// </summary>
        public static EaseType easeType;
    }

    private const float Overshoot = 1.70158f;

    // The tween that currently owns each moving object; an older one stops when replaced.
    private static readonly Dictionary<GameObject, iTween> current = new Dictionary<GameObject, iTween>();

    private Vector3 start;
    private Vector3 end;
    private float duration;
    private float elapsed;
    private EaseType ease;

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.start = target.transform.position;
        tween.end = position;
        tween.duration = time;
        tween.ease = Defaults.easeType;
        current[target] = tween;
    }

    private void Update()
    {
        iTween owner;
        if (!current.TryGetValue(gameObject, out owner) || owner != this)
        {
            Destroy(this);
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed >= duration)
        {
            transform.position = end;
            current.Remove(gameObject);
            Destroy(this);
            return;
        }
        transform.position = start + (end - start) * Ease(ease, elapsed / duration);
    }

    private static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.easeInBack:
                return t * t * ((Overshoot + 1f) * t - Overshoot);
            case EaseType.easeOutBack:
                t -= 1f;
                return t * t * ((Overshoot + 1f) * t + Overshoot) + 1f;
            default:
                return t;
        }
    }
}
