/*
 * Tweens localScale between the vectors from and to with Easing.changeVector3, using an elapsed
 * time t_ that counts up forward and down in reverse. Start (when runOnStart is set) or start()
 * fills currentParam_ and calls startTransition, which begins at once or after the delay; Update
 * then scales each frame and snaps to the reached end. By type, the end then stops, restarts or
 * reverses the scaling, invoking completeAction. With oneTime set, the component destroys itself
 * at the first end.
 */
using UnityEngine;
using UnityEngine.Events;

public class TransitionScale : BaseTween
{
    public float duration = 1f;
    public Vector3 from;
    public Vector3 to;
    public float delay;
    public bool runOnStart = true;
    public TweenType type;
    public bool oneTime = true;
    public EaseType easing;
    public UnityEvent completeAction;
    public TransitionParams[] transitionParams;

    private bool isRunning_;
    /// <summary>
    /// Only localScale is used, but the lookup is for a RectTransform, so the object needs one.
    /// </summary>
    private RectTransform transform_;
    private int dir_ = 1;
    private float t_;

    private TransitionParams currentParam_;

    private void Awake()
    {
        transform_ = transform.GetComponent<RectTransform>();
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
        // For example, with from (0,0,0), to (1,1,1) and linear easing, the scale passes
        // (0.5,0.5,0.5) halfway through the duration.
        transform_.localScale = Easing.changeVector3(from, to, t_, currentParam_.duration, currentParam_.easing);

        if (dir_ == 1 && t_ >= currentParam_.duration || dir_ == -1 && t_ <= 0)
        {
            transform_.localScale = dir_ == 1 ? to : from;

            switch (type)
            {
                // Listeners run, then runtime-added ones are removed so they fire once; exceptions
                // are not caught.
                case TweenType.Once: isRunning_ = false;
                    completeAction.Invoke();
                    completeAction.RemoveAllListeners();
                    break;
                // Restarts from the beginning of the current direction, so the scale pops back and
                // grows again.
                case TweenType.Loop: t_ = dir_ == 1 ? 0f : currentParam_.duration;
                    transform_.localScale = dir_ == 1 ? from : to;
                    completeAction.Invoke();
                    break;
                // Holds t_ at the end and flips direction for the next frame.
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

    /// <summary>
    /// A zero or negative delay is stored as 0 and scaling starts now; otherwise delayStart runs
    /// after the delay via Invoke.
    /// </summary>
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
    /// An index of -1 or past the end uses the inspector values; reverse begins at the full
    /// duration.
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
    /// Sets the scale, despite the name; a running tween overrides it on its next frame.
    /// </summary>
    public void resetPositionToBegin()
    {
        transform_.localScale = from;
    }

    public void resetPositionToEnd()
    {
        transform_.localScale = to;
    }
}
