/*
 * Plays looping background music and one-shot effects through a single AudioSource. Every static
 * member reads the singleton that Awake sets, so none of them can run before Awake. A saved
 * "audio" preference holds 0 for sound on and 1 for muted. SetAudio flips it, and CheckAudioStage
 * applies it to the source's mute flag and the sound-off icons. PlayBackground then picks the menu
 * or game loop from GameManager's stage, or stops playback when muted.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public AudioSource source;
    public GameObject[] disableSound;
    public AudioClip backgroundClipMenu;
    public AudioClip backgroundClipGame;
    public AudioClip[] clip;

    public static bool CanPlay
    {
        get { return !instance.source.mute; }
    }

    public static int AudioStage
    {
        get { return PlayerPrefs.GetInt("audio"); }
        set { PlayerPrefs.SetInt("audio", value); }
    }

    void Awake()
    {
        instance = this;

        if (source == null)
        {
            source = GetComponent<AudioSource>();
        }
    }

    public static void SetAudio()
    {
        // A stored value other than 0 or 1 is left as it is here, and CheckAudioStage then treats
        // it as muted.
        if (AudioStage == 0)
        {
            AudioStage = 1;
        }
        else if (AudioStage == 1)
        {
            AudioStage = 0;
        }

        CheckAudioStage();
    }

    public static void CheckAudioStage()
    {
        if (AudioStage == 0)
        {
            instance.source.mute = false;
            foreach (var c in instance.disableSound)
            {
                c.SetActive(false);
            }
        }
        else
        {
            instance.source.mute = true;
            foreach (var c in instance.disableSound)
            {
                c.SetActive(true);
            }
        }

        PlayBackground();
    }

    public static void HideDisableIcon()
    {
        // Only element 1 is hidden, so disableSound must have at least two entries.
        instance.disableSound[1].SetActive(false);
    }

    public static void PlayBackground()
    {
        if (CanPlay)
        {
            // In RESUME, GAMEOVER or RESTART the current clip is kept and simply restarted.
            if (GameManager.gameStage == GameStage.WAIT)
            {
                instance.source.clip = instance.backgroundClipMenu;
            }
            else if (GameManager.gameStage == GameStage.PLAY || GameManager.gameStage == GameStage.PAUSE)
            {
                instance.source.clip = instance.backgroundClipGame;
            }

            // Play starts the clip from its beginning on each call, even if the same loop was
            // already playing.
            instance.source.Play();
            instance.source.loop = true;
        }
        else
        {
            instance.source.clip = null;
            instance.source.Stop();
        }

    }

    public static void PlayOneShoot(int index)
    {
        // index must lie inside the clip array, or the lookup throws.
        instance.source.PlayOneShot(instance.clip[index]);
    }
}
