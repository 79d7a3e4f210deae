/*
 * Drains a fill bar during play once the score is at least 1, tinting it from the start colour to
 * the end colour. After the bar is empty, 2 more seconds of play must pass before the game-over
 * stage is set. Reset refills the bar and restarts both timers, and the static members act on the
 * last instance that ran Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeSlider : MonoBehaviour
{
    static TimeSlider instance;
    public Image slider;
    public Color startColor;
    public Color endColor;
    public float minusSpeed = 0.0005f;
    float colorTimer;
    Color32 color;
    float timer;

    private void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (GameManager.IsPlaying)
        {
            if (GameStatistic.GameScore < 1)
                return;
            // The drain is per frame, not per second: at 0.0005 a full bar empties in 2000 frames.
            slider.fillAmount -= minusSpeed;
            if (slider.fillAmount <= 0)
            {
                if (GameManager.gameStage != GameStage.GAMEOVER)
                {
                    timer += Time.deltaTime;
                    if (timer >= 2)
                    {
                        GameManager.gameStage = GameStage.GAMEOVER;
                        AudioManager.PlayOneShoot(AudioState.GAMEOVER);
                    }
                }
            }

            // colorTimer reaches 1 after 400 frames, and Color32.Lerp clamps it beyond that, so
            // the bar stays at the end colour.
            colorTimer += 0.0025f;
            color = Color32.Lerp(startColor, endColor, colorTimer);
            slider.color = color;
        }
    }

    public static bool IsCanPlay => instance.slider.fillAmount > 0;

    public static void Reset()
    {
        instance.timer = 0;
        instance.slider.fillAmount = 1f;
        instance.slider.color = instance.startColor;
        instance.colorTimer = 0;
    }
}
