/*
 * Plays the game's audio through a static Instance, using three sources. BG_Source holds the
 * background music, switched between menu and gameplay clips; _audioSource plays effects;
 * TickAudioSource plays only the tick. Awake starts the menu music, so BG_Source must be assigned
 * by then. Most effects use PlayOneShot and overlap, while JumpSound, SlideSound and
 * Play_LevelComplete_Sound replace the source's clip and restart it.
 */
using UnityEngine;

public class _SoundManager : MonoBehaviour
{

    public static _SoundManager Instance;

    bool isSoundOn;

    public AudioSource _audioSource, BG_Source,TickAudioSource;

    [Header("BGMs")]
    [Space(10)]
    public AudioClip _gameplaySounds,MenuSounds;

    [Header("--------------------------")]
    [Header("SFXs")]
    [Space(10)]
    public AudioClip _buttonClickSound;
    public AudioClip _deathSound,_objectPickUp,_coinsPickIp,_SlideSound,_jumpSound,_flying,_hitCar,_WaterFall,_Running,_FallScreaming,tickSound;


    private void Awake()
    {
        Instance = this;
        // Runs in Awake, so menu music starts before any Start method.
        MenuSound();


    }

    // play button click sound 
    public void Play_ButtonClick_Sound()
    {
        // PlayOneShot layers over whatever the source is already playing.
        _audioSource.PlayOneShot(_buttonClickSound);

    }


    /// <summary>
    /// Stops the current clip, then plays _jumpSound as the source's clip.
    /// </summary>
    public void Play_LevelComplete_Sound()
    {
        _audioSource.Stop();
        _audioSource.clip = _jumpSound;
        _audioSource.Play();

    }



    public void Play_Gameplay_Sound()
    {
        BG_Source.clip = _gameplaySounds;
        BG_Source.Play();


    }

    /// <summary>
    /// Mutes instead of pausing, so clips keep playing silently. TickAudioSource is left audible.
    /// </summary>
    public void Pause_Resume_GameplaySounds(bool isPaused)
    {
        if (isPaused)
        {
            _audioSource.mute = true;
            BG_Source.mute = true;

        }
        else
        {
            _audioSource.mute = false;
            BG_Source.mute = false;
        }

    }



    public void JumpSound()
    {

        // Setting the clip and calling Play restarts the source, cutting off a jump or slide clip
        // already playing; one-shots are not replaced.
        _audioSource.clip = _jumpSound;
        _audioSource.Play();

    }
    public void SlideSound()
    {

        _audioSource.clip = _SlideSound;
        _audioSource.Play();

    }
    public void DeathSound()
    {
        _audioSource.PlayOneShot(_deathSound);
     
    }

    public void FlyingSound()
    {
        _audioSource.PlayOneShot(_flying);
    }


    public void HitCarSound()
    {
        _audioSource.PlayOneShot(_hitCar);

    }

    public void ObjectPickUp()
    {
        _audioSource.PlayOneShot(_objectPickUp);
    }


    public void CoinPickUp()
    {
        _audioSource.PlayOneShot(_coinsPickIp);
    }

    public void FallingSound()
    {

        _audioSource.PlayOneShot(_FallScreaming);

    }

    public void WaterFall()
    {
        // Both clips play together as overlapping one-shots.
        _audioSource.PlayOneShot(_FallScreaming);
        _audioSource.PlayOneShot(_WaterFall);
    }

    public void MenuSound()
    {
        BG_Source.clip = MenuSounds;
        BG_Source.Play();


    }
    public void TickSound()
    {
        // Uses its own source, so pause muting does not silence the tick.
        TickAudioSource.PlayOneShot(tickSound);

    }

}
