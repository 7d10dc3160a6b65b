/*
 * Tweens a RectTransform's anchoredPosition between from and to with Easing.changeVector2, driven
 * by an elapsed time t_ that counts up when playing forward and down in reverse. Start (when
 * runOnStart is set) or start() builds currentParam_ and calls startTransition, which sets
 * isRunning_ at once or after the delay; Update then moves the element each frame. At an end it
 * snaps exactly to that end, then by type either stops, restarts or reverses, invoking
 * completeAction. With oneTime set, the component destroys itself at the first end it reaches,
 * whatever the type.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class TransitionMove : BaseTween
{
    public float duration = 1f;
    public Vector2 from;
    public Vector2 to;
    public float delay;
    public bool runOnStart = true;
    public TweenType type;
    public bool oneTime = true;
    public EaseType easing;
    public UnityEvent completeAction;
    /// <summary>
    /// Optional presets chosen by index in start; -1 or an index past the end falls back to the
    /// inspector fields.
    /// </summary>
    public TransitionParams[] transitionParams;

    private bool isRunning_;
    private RectTransform rectTransform_;
    /// <summary>
    /// 1 while moving from 'from' to 'to', -1 in reverse; it scales the time step in Update.
    /// </summary>
    private int dir_ = 1;
    private float t_;

    /// <summary>
    /// Null until Start with runOnStart or start() fills it. Update reads it only once
    /// startTransition has set isRunning_.
    /// </summary>
    private TransitionParams currentParam_;

    private void Awake()
    {
        rectTransform_ = GetComponent<RectTransform>();
    }

    // Use this for initialization
    void Start()
    {
        if (runOnStart)
        {
            currentParam_ = new TransitionParams();
            currentParam_.duration = duration;
            currentParam_.delay = delay;
            currentParam_.easing = easing;
            startTransition();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!isRunning_) return;

        // With a duration of 1 and 0.02 s frames, t_ reaches 1 after 50 forward frames.
        t_ += Time.deltaTime * dir_;
        rectTransform_.anchoredPosition = Easing.changeVector2(from, to, t_, currentParam_.duration, currentParam_.easing);

        // && binds tighter than ||, so each direction checks only its own end.
        if (dir_ == 1 && t_ >= currentParam_.duration || dir_ == -1 && t_ <= 0)
        {
            rectTransform_.anchoredPosition = dir_ == 1 ? to : from;

            switch (type)
            {
                // Listeners run, then the runtime-added ones are removed so they fire only once.
                // Exceptions from them are swallowed here, though not in the Loop or PingPong
                // branches.
                case TweenType.Once: isRunning_ = false;
                    try
                    {
                        completeAction.Invoke();
                        completeAction.RemoveAllListeners();
                    } catch (System.Exception) { }

                    break;
                // Jumps back to the start of the same direction, so the movement repeats without
                // reversing.
                case TweenType.Loop: t_ = dir_ == 1 ? 0f : currentParam_.duration;
                    rectTransform_.anchoredPosition = dir_ == 1 ? from : to;
                    completeAction.Invoke();
                    break;
                // Holds t_ at the reached end and flips direction, so the next frame heads back.
                case TweenType.PingPong: t_ = dir_ == 1 ? currentParam_.duration : 0f;
                    dir_ *= -1;
                    completeAction.Invoke();
                    break;
            }

            if (oneTime)
            {
                Destroy(this);
            }
        }
    }

    void delayStart()
    {
        isRunning_ = true;
    }

    void startTransition()
    {
        // A zero or negative delay is stored as 0 and the tween starts this frame; otherwise
        // delayStart is invoked by name after the delay.
        if (currentParam_.delay <= 0)
        {
            currentParam_.delay = 0f;
            isRunning_ = true;
        }
        else
        {
            Invoke("delayStart", currentParam_.delay);
        }
    }

    public void playForward()
    {
        start(true);
    }

    public void playReverse()
    {
        start(false);
    }

    /// <summary>
    /// Picks a preset or the inspector values, then sets t_ at the chosen end: 0 forward, duration
    /// in reverse.
    /// </summary>
    public void start(bool forward = true, int trIndex = -1)
    {
        if (trIndex == -1 || trIndex >= transitionParams.Length)
        {
            currentParam_ = new TransitionParams();
            currentParam_.duration = duration;
            currentParam_.delay = delay;
            currentParam_.easing = easing;
        } else
        {
            currentParam_ = transitionParams[trIndex];
        }

        t_ = forward ? 0 : currentParam_.duration;
        dir_ = forward ? 1 : -1;

        startTransition();
    }

    /// <summary>
    /// Only places the element; a running tween overwrites it on its next frame.
    /// </summary>
    public void resetPositionToBegin()
    {
        rectTransform_.anchoredPosition = from;
    }

    public void resetPositionToEnd()
    {
        rectTransform_.anchoredPosition = to;
    }
}
