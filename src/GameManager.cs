using UnityEngine;

public enum GameStage
{
    WAIT,
    PLAY,
    PAUSE,
    RESUME,
    GAMEOVER,
    RESTART
}

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public delegate void OnGameStageDelegate(GameStage stage);

    [SerializeField]
    private GameStage currGameStage;
    public static GameStage gameStage
    {
        get { return instance.currGameStage; }
        // Handlers only fire on an actual change, so setting the same state again does nothing.
        set
        {
            if (instance.currGameStage != value)
            {
                instance.currGameStage = value;
                if (OnGameStageChange != null)
                {
                    OnGameStageChange(instance.currGameStage);
                }
            }
        }
    }

    public static OnGameStageDelegate OnGameStageChange;

    [SerializeField]
    private PlayerController player;
    public static PlayerController Player
    {
        get { return instance.player; }
    }

    public static bool IsPlaying
    {
        get { return instance.currGameStage == GameStage.PLAY || instance.currGameStage == GameStage.RESUME; }
    }

    public static int CurrBall
    {
        get { return PlayerPrefs.GetInt("ball"); }
        set { PlayerPrefs.SetInt("ball", value); }
    }
    public static int CurrMap
    {
        get { return PlayerPrefs.GetInt("map"); }
        set { PlayerPrefs.SetInt("map", value); }
    }

    void Awake()
    {
        instance = this;

        // The delegate is static, so every Awake adds another subscription.
        OnGameStageChange += OnGameStageChanged;
    }

    void Start ()
    {
        // WAIT is also the field's default value, so the setter would see no change: fire it directly.
        currGameStage = GameStage.WAIT;
        OnGameStageChange(currGameStage);
    }

    private void Update()
    {
#if UNITY_EDITOR
        // In the editor only, a right mouse click wipes every saved value, including coins, purchases
        // and high score.
        if (Input.GetMouseButtonDown(1))
        {
            PlayerPrefs.DeleteAll();
        }
#endif
    }

    private void OnGameStageChanged(GameStage stage)
    {
        // RESTART has no handler here.
        switch (stage)
        {
            case GameStage.WAIT:
                Wait();
                break;
            case GameStage.PLAY:
                Play();
                break;
            case GameStage.PAUSE:
                Pause();
                break;
            case GameStage.RESUME:
                Resume();
                break;
            case GameStage.GAMEOVER:
                GameOver();
                break;
        }
    }

    void GameOver()
    {
        UiManager.GameOver();
    }

    void Pause()
    {
        // A timeScale of 0 also stops effects and anything else driven by Time.deltaTime until
        // Resume.
        Time.timeScale = 0;

        UiManager.PauseOrSound();
    }

    void Resume()
    {
        Time.timeScale = 1;
        UiManager.Resume();
    }

    void Wait()
    {
        BattleGroundHelper.SetBackground();
        UiManager.InItText();
        UiManager.Home();
        Player.Wait();
        AudioManager.PlayBackground();
    }

    void Play()
    {
        Player.PlayGame();
        LevelManager.StartGame();
        BattleGroundHelper.SetBackground();
        AudioManager.PlayBackground();
        // Clip 0 is the start sound, and HideDisableIcon assumes at least two sound icons.
        AudioManager.PlayOneShoot(0);
        AudioManager.HideDisableIcon();
    }
}
