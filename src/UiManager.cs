/*
 * Central menu and HUD controller, reached through a static instance set in Awake. Start builds
 * the ball and map shops and hooks the menu, shop, in-game and game-over buttons. Static helpers
 * redraw score and coin labels from GameStatistic and move the game between the WAIT, PLAY, PAUSE
 * and RESUME stages. StartGame and Home both reset the slider and clock, call AddScore(-1) and
 * redraw the labels. Outside play, the pause button toggles sound instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{
    public static UiManager instance;
    public GameObject shopBallContent, mapBallContent;
    public GameObject charShop, mapShop;
    public GameObject pausePanel,gameOverPanel;

    public ShopItem ballShopPrefabs, mapShopPrefabs;

    public GameObject mainMenu, timeSlider;

    public Sprite[] ballIconSprite, mapIconSprite;
    public Sprite pauseSprite, soundSprite;
    //Main Menu Buttons
    public Button startButton, shopCharButton, shopMapButton;

    //Shop Buttons
    public Button shopCharBackButton, shopMapBackButton;

    //InGame Buttons
    public Button pauseButton, soundButton, homButton, backButton;

    //GameOver Buttons
    public Button playButton, homeButton;

    public static GameObject tempBallSelect;
    public static GameObject tempMapSelect;

    public Text coinText, highScoreText, highScoreTextGO, gameScoreText, gameScoreTextGO;
    
    [Header(" Rate Game Links ")]
    public string iOSRateLink;
    public string androidRateLink;
    public string facebookLink;
    public string discordLink;
    public string twitterLink;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        ShopBallIconSet();
        startButton.onClick.AddListener(StartGame);
        shopCharButton.onClick.AddListener(CharacterShop);
        shopMapButton.onClick.AddListener(MapShop);
        shopCharBackButton.onClick.AddListener(ShopBack);
        shopMapBackButton.onClick.AddListener(ShopBack);
        pauseButton.onClick.AddListener(PauseOrSound);
        backButton.onClick.AddListener(Resume);
        homButton.onClick.AddListener(Home);
        playButton.onClick.AddListener(StartGame);
        homeButton.onClick.AddListener(Home);
        soundButton.onClick.AddListener(AudioManager.SetAudio);
    }

    public static void InItText()
    {
        // With false, neither helper changes totals: coins are left as they are, and the score
        // gets AddScore(0) before both are redrawn.
        SetCoinText(false, 0);
        SetScoreText(false);
    }

    public static void SetScoreText(bool addScore)
    {
        // A scored basket adds one point, then GameStatistic updates the high score before the
        // labels are redrawn.
        if (addScore)
        {
            GameStatistic.AddScore(1);
            GameStatistic.SetHighScore();
        }
        else
        {
            GameStatistic.AddScore(0);
        }

        // The in-game labels and the game-over labels are written from the same values.
        instance.gameScoreText.text = GameStatistic.GameScore.ToString();
        instance.gameScoreTextGO.text = GameStatistic.GameScore.ToString();

        instance.highScoreText.text = GameStatistic.HighScore.ToString();
        instance.highScoreTextGO.text = GameStatistic.HighScore.ToString();
    }

    public static void SetCoinText(bool addScore, int coinValue)
    {
        // coinValue is applied only when addScore is true; otherwise the label just shows the
        // current total.
        if (addScore)
            GameStatistic.AddCoin(coinValue);

        instance.coinText.text = GameStatistic.Coin.ToString();
    }

    private void ShopBallIconSet()
    {
        // Creates 27 ball entries, so ballIconSprite and ballPrice need at least 27 elements.
        // Index i ties each entry to its sprite, its price and its PlayerPrefs lock key.
        for (int i = 0; i < 27; i++)
        {
            var _ball = ballShopPrefabs.Spawn(shopBallContent.transform);
            _ball.type = ItemType.BALL;
            // Ball entries are shrunk to 0.3 scale, while map entries keep the prefab's scale.
            _ball.transform.localScale = Vector3.one * 0.3f;
            _ball.index = i;
            _ball.img.sprite = ballIconSprite[i];
            _ball.price = GameStatistic.instance.ballPrice[_ball.index].price;
            _ball.priceText.text = _ball.price.ToString();
        }

        // Creates four map entries, so mapIconSprite and mapPrice need at least four elements.
        for (int i = 0; i < 4; i++)
        {
            var _map = mapShopPrefabs.Spawn(mapBallContent.transform);
            _map.type = ItemType.MAP;
            _map.index = i;
            _map.img.sprite = mapIconSprite[i];
            _map.price = GameStatistic.instance.mapPrice[_map.index].price;
            _map.priceText.text = _map.price.ToString();
        }
    }

    public static void GameOver()
    {
        instance.gameOverPanel.SetActive(true);
    }

    public static void Home()
    {
        Time.timeScale = 1;
        instance.mainMenu.SetActive(true);
        instance.pausePanel.SetActive(false);
        instance.timeSlider.SetActive(false);
        instance.gameScoreText.gameObject.SetActive(false);
        instance.gameOverPanel.SetActive(false);
        // Away from play the pause button shows the sound sprite, because PauseOrSound toggles
        // audio there.
        instance.pauseButton.GetComponent<Image>().sprite = instance.soundSprite;
        ClockAnimation.Reset();
        TimeSlider.Reset();
        GameStatistic.AddScore(-1);
        AudioManager.CheckAudioStage();
        SetScoreText(false);
        AudioManager.PlayOneShoot(AudioState.CLICK);
        GameManager.gameStage = GameStage.WAIT;
    }

    void StartGame()
    {
        mainMenu.SetActive(false);
        timeSlider.SetActive(true);
        gameOverPanel.SetActive(false);
        gameScoreText.gameObject.SetActive(true);

        pauseButton.GetComponent<Image>().sprite = pauseSprite;

        // The score is changed and redrawn, and both timers are reset, before the stage switches
        // to PLAY.
        GameStatistic.AddScore(-1);
        SetScoreText(false);
        TimeSlider.Reset();
        ClockAnimation.Reset();
        AudioManager.PlayOneShoot(AudioState.CLICK);
        GameManager.gameStage = GameStage.PLAY;
    }

    public static void PauseOrSound()
    {
        // The pause panel opens while playing or already paused; in any other stage the same
        // button toggles audio.
        if (GameManager.gameStage == GameStage.PAUSE || GameManager.IsPlaying)
        {
            instance.pausePanel.SetActive(true);
            AudioManager.PlayOneShoot(AudioState.CLICK);
            GameManager.gameStage = GameStage.PAUSE;
        }
        else
        {
            AudioManager.SetAudio();
        }
    }

    public static void Resume()
    {
        instance.pausePanel.SetActive(false);
        AudioManager.PlayOneShoot(AudioState.CLICK);
        GameManager.gameStage = GameStage.RESUME;
    }

    void CharacterShop()
    {
        // The two shop panels never show together, and ShopBack hides both.
        charShop.SetActive(true);
        mapShop.SetActive(false);
        AudioManager.PlayOneShoot(AudioState.CLICK);
    }

    void MapShop()
    {
        charShop.SetActive(false);
        mapShop.SetActive(true);
        AudioManager.PlayOneShoot(AudioState.CLICK);
    }

    void ShopBack()
    {
        charShop.SetActive(false);
        mapShop.SetActive(false);
        AudioManager.PlayOneShoot(AudioState.CLICK);
    }

    /// <summary>
    /// Unlike the handlers above, these link openers are not registered in Start; each opens its
    /// stored URL and plays the click sound.
    /// </summary>
    public void OpenFacebookLink()
    {
        Application.OpenURL(facebookLink);
        AudioManager.PlayOneShoot(AudioState.CLICK);
    }

    public void OpenDiscordLink()
    {
        Application.OpenURL(discordLink);
        AudioManager.PlayOneShoot(AudioState.CLICK);
    }

    public void OpenTwitterLink()
    {
        Application.OpenURL(twitterLink);
        AudioManager.PlayOneShoot(AudioState.CLICK);
    }
}
