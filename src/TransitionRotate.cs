/*
 * Tweens the Z rotation between the angles from and to, using the scalar Easing.changeValue and an
 * elapsed time t_ that counts up forward and down in reverse. Start (when runOnStart is set) or
 * start() sets currentParam_ and calls startTransition, which starts at once or after the delay;
 * Update then rotates each frame and snaps to the reached end. By type, the end then stops,
 * restarts or reverses the rotation, invoking completeAction. With useDelayInLoop, Loop and
 * PingPong wait for the delay again before each new cycle, and oneTime destroys the component at
 * the first end.
 */
using UnityEngine;
using UnityEngine.Events;

public class TransitionRotate : BaseTween
{
    public float duration = 1f;
    public float from;
    public float to;
    public float delay;
    /// <summary>
    /// When set, each Loop or PingPong cycle pauses, then restarts through startTransition, so a
    /// positive delay is waited again.
    /// </summary>
    public bool useDelayInLoop = false;
    public bool runOnStart = true;
    public TweenType type;
    public bool oneTime = true;
    public EaseType easing;
    public UnityEvent completeAction;
    public TransitionParams[] transitionParams;

    private Transform transform_;
    private bool isRunning_;
    private int dir_ = 1;
    private float t_;

    private TransitionParams currentParam_;

    private void Awake()
    {
        transform_ = transform;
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

        t_ += Time.deltaTime * dir_;
        // Assigning the angle times Vector3.forward sets X and Y rotation to 0, so only Z
        // survives.
        transform_.eulerAngles = Easing.changeValue(from, to, t_, currentParam_.duration, currentParam_.easing) * Vector3.forward;

        if (dir_ == 1 && t_ >= currentParam_.duration || dir_ == -1 && t_ <= 0)
        {
            transform_.eulerAngles = dir_ == 1 ? Vector3.forward * to : Vector3.forward * from;

            switch (type)
            {
                // Listeners run, then the runtime-added ones are removed; no exception handling
                // surrounds them here.
                case TweenType.Once: isRunning_ = false;
                    completeAction.Invoke();
                    completeAction.RemoveAllListeners();
                    break;
                case TweenType.Loop: t_ = dir_ == 1 ? 0f : currentParam_.duration;
                    transform_.eulerAngles = dir_ == 1 ? Vector3.forward * from : Vector3.forward * to;
                    completeAction.Invoke();

                    // Stopping and restarting puts the next cycle behind the delay. With a delay
                    // of 0 or less, it resumes at once.
                    if (useDelayInLoop)
                    {
                        isRunning_ = false;
                        startTransition();
                    }
                    break;
                // Holds t_ at the reached end and flips direction, then may wait the delay like
                // Loop does.
                case TweenType.PingPong: t_ = dir_ == 1 ? currentParam_.duration : 0f;
                    dir_ *= -1;
                    completeAction.Invoke();

                    if (useDelayInLoop)
                    {
                        isRunning_ = false;
                        startTransition();
                    }
                    break;
            }

            // This also applies to Loop and PingPong, so those run for only one cycle when oneTime
            // is set.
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
    /// An index of -1 or past the end uses the inspector values. Reverse starts at the full
    /// duration and counts down to 0.
    /// </summary>
    public void start(bool forward = true, int trIndex = -1)
    {
        if (trIndex == -1 || trIndex >= transitionParams.Length)
        {
            currentParam_ = new TransitionParams();
            currentParam_.duration = duration;
            currentParam_.delay = delay;
            currentParam_.easing = easing;
        }
        else
        {
            currentParam_ = transitionParams[trIndex];
        }

        t_ = forward ? 0 : currentParam_.duration;
        dir_ = forward ? 1 : -1;

        startTransition();
    }

    /// <summary>
    /// Sets the Z angle to from, despite the name; a running tween overwrites it on the next frame.
    /// </summary>
    public void resetAlphaToBegin()
    {
        transform_.eulerAngles = Vector3.forward * from;
    }

    public void resetAlphaToEnd()
    {
        transform_.eulerAngles = Vector3.forward * to;
    }
}
