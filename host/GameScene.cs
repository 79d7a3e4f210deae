// The Game scene: camera, player and ball, battleground, baskets, ground, time bar, clock, panels,
// shops, sound, effects and the NFT wallet screen, with the values that the inspector would hold.
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static SceneBuilder;

public static class GameScene
{
    public static void Build()
    {
        // Tagged MainCamera, the tag Unity's Camera.main looks for; at z = -10 it sits in front of
        // objects at z = 0.
        var camera = Go("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        // An orthographic size is half the view's height, so 5 shows y from -5 to 5.
        camera.AddComponent<Camera>().orthographicSize = 5;
        camera.AddComponent<CameraController>().camAnim = camera.AddComponent<Animator>();

        var battleGroundHelper = Add<BattleGroundHelper>("battleGroundHelper");
        // Field makes a child named battleGround and stores that GameObject in the helper's field;
        // the MeshRenderer goes on that child, not on the helper.
        battleGroundHelper.mesh = Field(battleGroundHelper, "battleGround", battleGroundHelper.transform).gameObject.AddComponent<MeshRenderer>();
        // Four materials, map_0 to map_3, the same count as the map prices and map icons below.
        battleGroundHelper.bgMat = Enumerable.Range(0, 4).Select(i => new Material { name = "map_" + i }).ToArray();
        // The shadow is a child of the battleground helper; the player gets its transform below.
        var shadow = Add<SpriteRenderer>("ShawDow", battleGroundHelper.transform);
        shadow.sprite = Sprite("shadow");

        // The character object goes through Prefab before its SpriteRenderer is added, and the
        // player holds it in _character.
        var character = Prefab(Add<CharacterBase>("_character"));
        character.charSprite = character.gameObject.AddComponent<SpriteRenderer>();
        var player = Add<PlayerController>("player");
        player._character = character;
        player.characterRig = player.gameObject.AddComponent<Rigidbody2D>();
        player.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.53f, 0.53f);
        player.ShawDow = shadow.transform;
        var gameManager = Add<GameManager>("GameManager");
        // Set works by reflection, so GameManager's player field may be private, but the name must
        // match it exactly.
        Set(gameManager, "player", player);

        // Centred at y = -4.5 with height 1, the ground covers y -5 to -4, the bottom unit of the
        // camera's view, 20 units wide.
        var ground = Add<BoxCollider2D>("ground");
        ground.gameObject.tag = "groundside";
        ground.transform.position = new Vector3(0, -4.5f);
        ground.size = new Vector2(20, 1);
        var levelManager = Add<LevelManager>("LevelManager");
        // Both baskets sit at the origin; the sign puts each score trigger on opposite sides,
        // +0.55 for the left basket and -0.55 for the right.
        levelManager.leftBasket = Basket("leftBasket", 0.55f);
        levelManager.rightBasket = Basket("rightBasket", -0.55f);

        var timeSlider = Add<TimeSlider>("timeSlider");
        timeSlider.slider = Add<Image>("slider", timeSlider.transform);
        timeSlider.startColor = new Color(0, 1, 0);
        timeSlider.endColor = new Color(1, 0, 0);
        var clock = Add<ClockAnimation>("clock");
        // Both hands are children of the clock, stored as GameObjects in minuteDir and hourDir.
        Field(clock, "minuteDir", clock.transform);
        Field(clock, "hourDir", clock.transform);

        var statistic = Add<GameStatistic>("GameStatistic");
        // Prices step by 10, so ball 0 costs 0 and ball 26 costs 260; the four maps cost 0, 50,
        // 100 and 150.
        statistic.ballPrice = Enumerable.Range(0, 27).Select(i => new ItemData { price = 10 * i }).ToArray();
        statistic.mapPrice = Enumerable.Range(0, 4).Select(i => new ItemData { price = 50 * i }).ToArray();

        var efx = Add<TestEfxScript>("TestEfxScript");
        efx.sprites = new[] { Sprite("coin"), Sprite("star") };
        efx.efxPrefab = Effect<EffectScript>("efxPrefab");
        efx.efxBezierPrefab = Effect<BezierEffectScript>("efxBezierPrefab");

        // The wallet is built before the UI because the nftButton below takes wallet.Show as its
        // click handler.
        var wallet = BuildWallet();

        var ui = Add<UiManager>("UiManager");
        ui.facebookLink = "https://facebook.com";
        ui.discordLink = "https://discord.com";
        ui.twitterLink = "https://twitter.com";
        ui.timeSlider = timeSlider.gameObject;
        var menu = Field(ui, "mainMenu", ui.transform);
        Field<Button>(ui, "startButton", menu);
        Field<Button>(ui, "shopCharButton", menu);
        Field<Button>(ui, "shopMapButton", menu);
        // Its transform is kept as the parent of one disableSound marker.
        var soundButton = Field<Button>(ui, "soundButton", menu).transform;
        Field<Text>(ui, "highScoreText", menu);
        // These four buttons go in no field; their only wiring is the click listener.
        Button("facebookButton", menu, ui.OpenFacebookLink);
        Button("discordButton", menu, ui.OpenDiscordLink);
        Button("twitterButton", menu, ui.OpenTwitterLink);
        Button("nftButton", menu, wallet.Show);
        Field<Text>(ui, "coinText", ui.transform);
        Field<Text>(ui, "gameScoreText", ui.transform);
        // The pause button also gets an Image, and its transform parents the second disableSound
        // marker.
        var pauseButton = Field<Button>(ui, "pauseButton", ui.transform);
        pauseButton.gameObject.AddComponent<Image>();
        // The two shops, the pause panel and the game over panel start inactive; the host's click
        // finds only objects active in the hierarchy, so their buttons can't be clicked until the
        // panel is shown.
        var charShop = Field(ui, "charShop", ui.transform, false);
        Field(ui, "shopBallContent", charShop);
        Field<Button>(ui, "shopCharBackButton", charShop);
        var mapShop = Field(ui, "mapShop", ui.transform, false);
        Field(ui, "mapBallContent", mapShop);
        Field<Button>(ui, "shopMapBackButton", mapShop);
        var pausePanel = Field(ui, "pausePanel", ui.transform, false);
        Field<Button>(ui, "backButton", pausePanel);
        Field<Button>(ui, "homButton", pausePanel);
        var gameOverPanel = Field(ui, "gameOverPanel", ui.transform, false);
        Field<Button>(ui, "playButton", gameOverPanel);
        Field<Button>(ui, "homeButton", gameOverPanel);
        Field<Text>(ui, "gameScoreTextGO", gameOverPanel);
        Field<Text>(ui, "highScoreTextGO", gameOverPanel);
        ui.ballShopPrefabs = ShopItem<BallShop>("ballShopPrefabs");
        ui.mapShopPrefabs = ShopItem<MapShop>("mapShopPrefabs");
        // 27 ball icons, ball_icon_0 to ball_icon_26, and four map icons, the same counts as the
        // price tables.
        ui.ballIconSprite = Enumerable.Range(0, 27).Select(i => Sprite("ball_icon_" + i)).ToArray();
        ui.mapIconSprite = Enumerable.Range(0, 4).Select(i => Sprite("map_icon_" + i)).ToArray();
        ui.pauseSprite = Sprite("pause");
        ui.soundSprite = Sprite("sound");

        var audio = Add<AudioManager>("AudioManager");
        audio.source = audio.gameObject.AddComponent<AudioSource>();
        audio.backgroundClipMenu = new AudioClip { name = "menu" };
        audio.backgroundClipGame = new AudioClip { name = "game" };
        // Order sets the index: start 0, click 1, player 2, score 3, down 4, shop 5, gameover 6,
        // as AudioState names them.
        audio.clip = new[] { "start", "click", "player", "score", "down", "shop", "gameover" }
            .Select(n => new AudioClip { name = n }).ToArray();
        audio.disableSound = new[] { Go("disableSound", soundButton), Go("disableSound", pauseButton.transform) };
    }

    /// <summary>
    /// A sprite at the root and a thin 0.8 by 0.1 trigger child tagged scoreside, shifted sideways
    /// by scoreSide; the root is returned.
    /// </summary>
    static GameObject Basket(string name, float scoreSide)
    {
        var basket = Add<SpriteRenderer>(name);
        basket.sprite = Sprite("basket");
        var trigger = Add<BoxCollider2D>("scoreside", basket.transform);
        trigger.gameObject.tag = "scoreside";
        trigger.transform.localPosition = new Vector3(scoreSide, 0);
        trigger.size = new Vector2(0.8f, 0.1f);
        trigger.isTrigger = true;
        return basket.gameObject;
    }

    /// <summary>
    /// The effect shows the coin sprite through mainSprite; the new() constraint is what Add
    /// requires.
    /// </summary>
    static T Effect<T>(string name) where T : EffectScript, new()
    {
        var effect = Add<T>(name);
        effect.mainSprite = effect.gameObject.AddComponent<SpriteRenderer>();
        effect.mainSprite.sprite = Sprite("coin");
        return Prefab(effect);
    }

    /// <summary>
    /// Image and Button on the root, a selectedImg child, and a costGroup child holding priceText,
    /// all made into a prefab.
    /// </summary>
    static T ShopItem<T>(string name) where T : ShopItem, new()
    {
        var item = Add<T>(name);
        item.img = item.gameObject.AddComponent<Image>();
        item.btn = item.gameObject.AddComponent<Button>();
        Field<Image>(item, "selectedImg", item.transform);
        var costGroup = Field(item, "costGroup", item.transform);
        Field<Text>(item, "priceText", costGroup);
        return Prefab(item);
    }

    static NFTWalletManager BuildWallet()
    {
        var wallet = Add<NFTWalletManager>("NFTWalletManager");
        // All wallet controls sit under this panel, which starts inactive and is stored in no
        // field.
        var panel = Go("walletPanel", wallet.transform, false).transform;
        Field<Button>(wallet, "CopyAddress_Button", panel);
        Field<Button>(wallet, "RefreshBalance_Button", panel);
        Field<Button>(wallet, "MintNFT_Button", panel);
        Field<Button>(wallet, "DeleteData_Button", panel);
        Field<Text>(wallet, "Address_Text", panel);
        Field<TMP_InputField>(wallet, "Mnemonic_InputField", panel);
        Field<TextMeshProUGUI>(wallet, "mnemonicsInfo", panel);
        Field<TextMeshProUGUI>(wallet, "balanceInfo", panel);
        Field<TextMeshProUGUI>(wallet, "nftInfo", panel);
        Field(wallet, "mnemonicsPopup", panel, false);
        Field(wallet, "loadingPopup", panel, false);
        // The confirm button lives inside the inactive reset popup and calls wallet.DeleteData.
        Button("confirmResetButton", Field(wallet, "resetPopup", panel, false), wallet.DeleteData);
        Field(wallet, "commonKnivesScrollParent", panel);
        // A slot template: a Button with a sprite image, an inactive selected marker and a locked
        // child with the price text; the wallet keeps its GameObject.
        var slot = Add<Button>("knifeSlotPrefeb");
        Add<Image>("sprite", slot.transform);
        Go("selected", slot.transform, false);
        Add<TextMeshProUGUI>("price", Go("locked", slot.transform).transform);
        wallet.knifeSlotPrefeb = Prefab(slot).gameObject;
        // 27 sprites numbered from 1, ball_1 to ball_27, where the icons start at 0.
        wallet.knives = Enumerable.Range(1, 27).Select(i => Sprite("ball_" + i)).ToList();
        return wallet;
    }
}
