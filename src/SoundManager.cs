using UnityEngine;

/// <summary>
/// Music plays on BGM, looping power-up sounds on otherLoop, and effects on oneshot.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioSource BGM, otherLoop, oneshot;

    public AudioClip bgm, _buttonClickSound, _jumpSound, _Slide, _coinsPickUp, alphabetSound, unicornPowerUpSound;

    void Awake()
    {
        Instance = this;
    }

    public void Play_BGM(AudioClip clip)
    {
        BGM.clip = clip;
        BGM.Play();
    }

    public void Play_OneShot(AudioClip clip)
    {
        oneshot.PlayOneShot(clip);
    }

    public void Play_OtherLoop(AudioClip clip)
    {
        otherLoop.clip = clip;
        otherLoop.Play();
    }
}
