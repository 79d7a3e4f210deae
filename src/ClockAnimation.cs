/*
 * Turns clock hands only while the game is playing, the time slider allows it and at least one
 * point has been scored.
 */
using UnityEngine;

public class ClockAnimation : MonoBehaviour
{
    private static ClockAnimation instance;

    public GameObject minuteDir;
    public GameObject hourDir;

    private float timer;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (!TimeSlider.IsCanPlay || !GameManager.IsPlaying || GameStatistic.GameScore < 1) return;
        // Each step is per frame rather than per second, so the speed follows the frame rate: 2.5
        // degrees clockwise per frame.
        minuteDir.transform.Rotate(Vector3.forward * -5 / 2);

        // The timer also counts frames: 0.02 per frame reaches 1.2 after about 60 frames, then the
        // hour hand moves 5 degrees.
        timer += 0.02f;

        if(timer >= 1.2f)
        {
            timer = 0;
            hourDir.transform.Rotate(Vector3.forward * -5);
        }
    }

    /// <summary>
    /// Only the hands are zeroed here; the timer keeps its partial count.
    /// </summary>
    public static void Reset()
    {
        instance.minuteDir.transform.eulerAngles = Vector3.zero;
        instance.hourDir.transform.eulerAngles = Vector3.zero;
    }

}
