// Stand-in for UnityEngine.AudioSource: plays nothing, but keeps what it would play for the host to show.
namespace UnityEngine;

public class AudioSource : Component
{
    public AudioClip clip;
    public bool mute;
    public bool loop;
    public bool isPlaying;
    public AudioClip lastOneShot;

    public void Play() => isPlaying = true;

    public void Stop() => isPlaying = false;

    public void PlayOneShot(AudioClip oneShot) => lastOneShot = oneShot;
}
