/*
 * Plays the host through HostProcess: each test starts one host process, mostly with Confirmed
 * saved values so play opens on the Game scene, sends commands with Run, and checks the printed
 * listing and the saved file. The process keeps running between Run calls, so each call continues
 * from where the last one left off.
 */
using Xunit;
using static HostProcess;

public class GameTests
{
    // From the start of play, a tap on frame 8 and one on frame 44 drop the ball through the right
    // basket's trigger at any of its rows, by frame 155.
    static readonly string[] s_score = { "click startButton", "wait 7", "tap 270 100", "wait 35", "tap 270 100", "wait 110" };

    [Fact]
    public void MenuStartPauseResumeAndHomeChangeTheStage()
    {
        // Members after the comma extend the JSON object that HostProcess wraps in braces, seeding
        // the counters the menu shows.
        using var host = new HostProcess(Confirmed + ",\"coin\":\"7\",\"highScore\":\"3\"");
        var menu = host.Run();
        Assert.Equal("7", Value(menu, "coinText", "text"));
        Assert.Equal("3", Value(menu, "highScoreText", "text"));
        // A hidden object has no listing line, so Lines is empty; fillAmount 1 is a full time bar.
        var play = host.Run("click startButton", "wait 10");
        Assert.Empty(Lines(play, "mainMenu"));
        Assert.Equal("0", Value(play, "gameScoreText", "text"));
        Assert.Equal("1", Value(play, "slider", "fillAmount"));
        Assert.True(Position(play, "player").y < 0);
        var pause = host.Run("click pauseButton");
        Assert.Single(Lines(pause, "pausePanel"));
        // The trailing space stops values that only start with 0, such as 0.5, from matching.
        Assert.Contains("timeScale 0 ", pause);
        var resume = host.Run("click backButton");
        Assert.Empty(Lines(resume, "pausePanel"));
        Assert.Contains("timeScale 1 ", resume);
        Assert.Single(Lines(host.Run("click pauseButton", "click homButton"), "mainMenu"));
    }

    [Fact]
    public void BallLandsBouncesTowardTheBasketAndWraps()
    {
        using var host = new HostProcess(Confirmed);
        var landed = host.Run("click startButton", "wait 60");
        Assert.Equal("down", Value(landed, "AudioManager", "lastOneShot"));
        // By frame 60 the ball has landed with the down clip, and its shadow sits at x 0 on ground
        // line y -4.
        Assert.Equal((0f, -4f), Position(landed, "ShawDow"));
        // A tap low on the 540x960 screen kicks the ball up and to the right; the shadow copies
        // its x but keeps y -4.
        var tapped = host.Run("tap 270 100", "wait 5");
        Assert.Equal("player", Value(tapped, "AudioManager", "lastOneShot"));
        var (x, y) = Position(tapped, "player");
        Assert.True(x > 0 && y > Position(landed, "player").y);
        Assert.Equal((x, -4f), Position(tapped, "ShawDow"));
        // More rightward kicks leave x negative, because the ball has wrapped round to the left.
        Assert.True(Position(host.Run("tap 270 100", "tap 270 100", "wait 100"), "player").x < 0);
    }

    [Fact]
    public void TapInTheTopBandDoesNothing()
    {
        using var host = new HostProcess(Confirmed);
        // y 800 is in the top band, where a tap plays no player clip and leaves x at 0.
        var output = host.Run("click startButton", "wait 60", "tap 270 800", "wait 5");
        Assert.Equal("down", Value(output, "AudioManager", "lastOneShot"));
        Assert.Equal(0, Position(output, "player").x);
    }

    [Fact]
    public void ScoringAddsScoreMovesTheBasketAndFliesACoin()
    {
        using var host = new HostProcess(Confirmed);
        // One basket scores 1, saves a high score of 1, shakes the camera and moves the basket
        // from the right side to the left.
        var scored = host.Run(s_score);
        Assert.Equal("1", Value(scored, "gameScoreText", "text"));
        Assert.Equal("1", host.Saved("highScore"));
        Assert.Equal("shake", Value(scored, "Main Camera", "state"));
        Assert.Single(Lines(scored, "leftBasket"));
        Assert.Empty(Lines(scored, "rightBasket"));
        Assert.NotNull(Value(scored, "minuteDir", "rot"));
        // 60 frames on, the coin effect clone is gone and the coin counter reads 1.
        var later = host.Run("wait 60");
        Assert.Equal("1", Value(later, "coinText", "text"));
        Assert.Empty(Lines(later, "efxBezierPrefab(Clone)"));
    }

    [Fact]
    public void UpwardPassThroughTheBasketScoresNothing()
    {
        using var host = new HostProcess(Confirmed);
        // These taps carry the ball up through the right basket from below, which leaves both the
        // score and the basket unchanged.
        var output = host.Run("click startButton", "tap 270 100", "wait 145", "tap 270 100", "wait 9", "tap 270 100", "wait 28");
        Assert.True(Position(output, "player").y > 3);
        Assert.Single(Lines(output, "rightBasket"));
        Assert.Equal("0", Value(output, "gameScoreText", "text"));
    }

    [Fact]
    public void EmptyTimeBarRefusesTapsAndEndsTheGame()
    {
        using var host = new HostProcess(Confirmed);
        // 2010 more frames drain the time bar to zero or below; a tap then plays no player clip,
        // and the game-over panel is still hidden, showing within the next 100 frames.
        var empty = host.Run(s_score.Append("wait 2010").Append("tap 270 100").ToArray());
        Assert.True(float.Parse(Value(empty, "slider", "fillAmount")) <= 0);
        Assert.NotEqual("player", Value(empty, "AudioManager", "lastOneShot"));
        Assert.Empty(Lines(empty, "gameOverPanel"));
        var over = host.Run("wait 100");
        Assert.Single(Lines(over, "gameOverPanel"));
        Assert.Equal("gameover", Value(over, "AudioManager", "lastOneShot"));
        var again = host.Run("click playButton");
        Assert.Empty(Lines(again, "gameOverPanel"));
        Assert.Equal("0", Value(again, "gameScoreText", "text"));
    }

    [Fact]
    public void SoundButtonAndPauseButtonOutsidePlayToggleSound()
    {
        using var host = new HostProcess(Confirmed);
        // In the menu, soundButton saves audio 1 and mutes, showing two disableSound markers;
        // pauseButton, clicked outside play, undoes both.
        var off = host.Run("click soundButton");
        Assert.Equal("1", host.Saved("audio"));
        Assert.Equal("True", Value(off, "AudioManager", "mute"));
        Assert.Equal(2, Lines(off, "disableSound").Count());
        var on = host.Run("click pauseButton");
        Assert.Equal("0", host.Saved("audio"));
        Assert.Equal("False", Value(on, "AudioManager", "mute"));
        Assert.Equal("menu", Value(on, "AudioManager", "clip"));
        Assert.Empty(Lines(on, "disableSound"));
        Assert.Equal("game", Value(host.Run("click startButton"), "AudioManager", "clip"));
    }

    [Fact]
    public void BallShopBuysThenSelectsTheBallForTheNextGame()
    {
        using var host = new HostProcess(Confirmed + ",\"coin\":\"100\"");
        // wait 1 lets the shop create its item clones; the fourth costs 30, so 100 coins leave 70,
        // and clicking it again selects it.
        var bought = host.Run("click shopCharButton", "wait 1", "click ballShopPrefabs(Clone) 4");
        Assert.Equal("70", Value(bought, "coinText", "text"));
        host.Run("click ballShopPrefabs(Clone) 4");
        // The fourth clone stands for ball id 3, which the next game uses.
        Assert.Equal("3", host.Saved("ball"));
        var played = host.Run("click shopCharBackButton", "click startButton");
        Assert.Equal("ball_3", Value(played, "_character(Clone)", "sprite"));
    }

    [Fact]
    public void ShopRefusesAnItemThatCostsAllTheCoins()
    {
        using var host = new HostProcess(Confirmed + ",\"coin\":\"30\"");
        // A 30-coin price against 30 coins is refused, so buying needs more coins than the price.
        var output = host.Run("click shopCharButton", "wait 1", "click ballShopPrefabs(Clone) 4");
        Assert.Contains("NOT ENOUGH COIN", output);
        Assert.Equal("30", host.Saved("coin"));
        Assert.Null(host.Saved("ball3"));
    }

    [Fact]
    public void MapShopBuysThenSelectsTheMapAtOnce()
    {
        using var host = new HostProcess(Confirmed + ",\"coin\":\"100\"");
        // Buying the 50-coin second map leaves map_0 on the ground; the next click applies map_1
        // at once, without a new game.
        var bought = host.Run("click shopMapButton", "wait 1", "click mapShopPrefabs(Clone) 2");
        Assert.Equal("50", Value(bought, "coinText", "text"));
        Assert.Equal("map_0", Value(bought, "battleGround", "material"));
        Assert.Equal("map_1", Value(host.Run("click mapShopPrefabs(Clone) 2"), "battleGround", "material"));
    }

    [Fact]
    public void RightClickKeepsTheSavedValues()
    {
        using var host = new HostProcess(Confirmed + ",\"coin\":\"100\"");
        host.Run("tap 10 10 right");
        Assert.Equal("100", host.Saved("coin"));
        Assert.Equal(Phrase, host.Saved("Mnemonic"));
    }

    [Fact]
    public void LinkButtonsOpenTheirLinks()
    {
        using var host = new HostProcess(Confirmed);
        var output = host.Run("click facebookButton", "click discordButton", "click twitterButton");
        Assert.Contains("OpenURL https://facebook.com", output);
        Assert.Contains("OpenURL https://discord.com", output);
        Assert.Contains("OpenURL https://twitter.com", output);
    }
}
