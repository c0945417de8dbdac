/*
 * Exercises the menu side: the splash timer, the menu panels, the sound, intro and control
 * settings, level locks, the loading screen and quitting. PlayerPrefs is the link between screens.
 * A settings call stores a key, and a level or sound script, wired up separately, shows the result
 * after the next Engine.Step. Scene loads are observed through builders registered with
 * Engine.AddScene, which only record that they ran.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// With a 1-second screen time, 45 frames are too few and 55 are enough. The first load also
    /// stores levelReached as 1. The load clears the scene and the builder adds nothing back, so
    /// over the next 300 frames only the second splash can load again. That second load leaves an
    /// existing value of 3 untouched.
    /// </summary>
    [Fact]
    public void SplashLoadsTheNextSceneAfterItsTimeAndSeedsTheFirstLevelOnce()
    {
        int loads = 0;
        Engine.AddScene("Menu", () => loads++);
        var splash = Make<SplashScreenChanger>();
        splash.OtherSceneName = "Menu";
        splash.screenTime = 1;
        Engine.Step(45);
        Assert.Equal(0, loads);
        Assert.False(PlayerPrefs.HasKey("levelReached"));
        Engine.Step(10);
        Assert.Equal(1, loads);
        Assert.Equal(1, PlayerPrefs.GetInt("levelReached"));

        PlayerPrefs.SetInt("levelReached", 3);
        Make<SplashScreenChanger>().OtherSceneName = "Menu";
        Engine.Step(300);
        Assert.Equal(2, loads);
        Assert.Equal(3, PlayerPrefs.GetInt("levelReached"));
    }

    /// <summary>
    /// Each open call must show its panel in place of the main menu, and each close call must
    /// reverse it. Log holds everything written to the console, so the last assert expects the
    /// store page link to be written there.
    /// </summary>
    [Fact]
    public void EachMenuPanelReplacesTheMainMenuAndGoesBack()
    {
        var menu = Wired<SettingsManazer>();
        Engine.Step();
        Assert.True(menu.menuOptions.activeSelf);
        Assert.False(menu.SettingsOptions.activeSelf || menu.leveSelector.activeSelf || menu.Credits.activeSelf);
        var panels = new (System.Action open, System.Action close, GameObject panel)[]
        {
            (menu.SettingsActivator, menu.SettingsDeactivator, menu.SettingsOptions),
            (menu.LevelSelectorActivator, menu.LevelSelectorDeActivator, menu.leveSelector),
            (menu.CreditsActivator, menu.CreditsDeActivator, menu.Credits),
            (menu.RateUs, menu.CloseRateUs, menu.rateGame),
        };
        foreach (var (open, close, panel) in panels)
        {
            open();
            Assert.True(panel.activeSelf);
            Assert.False(menu.menuOptions.activeSelf);
            close();
            Assert.False(panel.activeSelf);
            Assert.True(menu.menuOptions.activeSelf);
        }
        menu.Sure();
        Assert.Contains("Open URL https://play.google.com/store/apps/details?id=", Log.ToString());
    }

    /// <summary>
    /// Engine.Step after each call gives SoundManazer a frame before its state is checked. Muting
    /// stores Sound as 0, mutes the audio and swaps audioBtns[0] for audioBtns[1]. Unmuting stores
    /// 1 and swaps them back.
    /// </summary>
    [Fact]
    public void SoundOffIsStoredAndMutesTheMusicThenOnTurnsItBack()
    {
        var menu = Wired<SettingsManazer>();
        var sound = Wired<SoundManazer>();
        Engine.Step();
        menu.SoundMute(true);
        Engine.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.True(sound.audioObject.mute);
        Assert.False(sound.audioBtns[0].activeSelf);
        Assert.True(sound.audioBtns[1].activeSelf);
        Assert.True(menu.offImg.activeSelf && menu.soundOffBtn.activeSelf);
        menu.SoundMute(false);
        Engine.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.False(sound.audioObject.mute);
        Assert.True(sound.audioBtns[0].activeSelf);
        Assert.True(menu.onImg.activeSelf && menu.soundOnBtn.activeSelf);
    }

    /// <summary>
    /// Without a stored LIntro the level starts without the intro. The setting is inverted:
    /// LevelIntro(false) stores 1 and shows the intro with its camera, while LevelIntro(true)
    /// stores 0 and hides both.
    /// </summary>
    [Fact]
    public void LevelIntroSettingShowsTheIntroAndItsCameraOrNot()
    {
        var menu = Wired<SettingsManazer>();
        var level = Wired<GamePlayUIController>();
        Engine.Step();
        Assert.True(level.withoutIntro.activeSelf);
        Assert.False(level.withIntro.activeSelf || level.introCutsceneCam.activeSelf);
        menu.LevelIntro(false);
        Engine.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("LIntro"));
        Assert.True(level.withIntro.activeSelf && level.introCutsceneCam.activeSelf);
        Assert.False(level.withoutIntro.activeSelf);
        menu.LevelIntro(true);
        Engine.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("LIntro"));
        Assert.False(level.withIntro.activeSelf || level.introCutsceneCam.activeSelf);
    }

    /// <summary>
    /// The chosen number is stored as Controll and maps to array index choice minus one. Choice 1
    /// highlights activatedImages[0], hides controllBtns[0] and makes the level use cam_free.
    /// Choice 3 uses index 2 and the two joystick cameras.
    /// </summary>
    [Fact]
    public void ControlTypeIsHighlightedStoredAndPicksTheCamera()
    {
        var choice = Wired<UIControllManazer>();
        var level = Wired<GamePlayUIController>();
        choice.UiController(1);
        Engine.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("Controll"));
        Assert.True(choice.activatedImages[0].activeSelf);
        Assert.False(choice.activatedImages[2].activeSelf || choice.controllBtns[0].activeSelf);
        Assert.True(level.cam_free.activeSelf);
        Assert.False(level.cam_joy.activeSelf || level.cam_joyStick.activeSelf);
        choice.UiController(3);
        Engine.Step();
        Assert.True(choice.activatedImages[2].activeSelf);
        Assert.False(choice.activatedImages[0].activeSelf || choice.controllBtns[2].activeSelf);
        Assert.True(level.cam_joy.activeSelf && level.cam_joyStick.activeSelf);
        Assert.False(level.cam_free.activeSelf);
    }

    /// <summary>
    /// With levelReached at 2, buttons 1 and 2 are usable and button 3 is locked, with its lock
    /// image showing. Both level screens must follow this same rule. Selecting a level while paused
    /// must load it on the next frame and set the time scale back to 1.
    /// </summary>
    [Fact]
    public void LevelsPastTheReachedOneAreLockedAndAChosenLevelLoads()
    {
        string loaded = null;
        Engine.AddScene("Level02", () => loaded = "Level02");
        PlayerPrefs.SetInt("levelReached", 2);
        var selector = Make<LevelSelector>();
        selector.fader = Make<LevelFader>();
        selector.levleButtons = new[] { Make<Button>(), Make<Button>(), Make<Button>() };
        selector.LockedImages = new[] { new GameObject("Lock 1"), new GameObject("Lock 2"), new GameObject("Lock 3") };
        var unlocker = Make<LevelUnlockerManazer>();
        unlocker.levelBtns = new[] { Make<Button>(), Make<Button>(), Make<Button>() };
        unlocker.imagesToBeDeleted = new[] { new GameObject("Mark 1"), new GameObject("Mark 2"), new GameObject("Mark 3") };
        Engine.Step();
        foreach (var buttons in new[] { selector.levleButtons, unlocker.levelBtns })
            Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(buttons, b => b.interactable));
        foreach (var locks in new[] { selector.LockedImages, unlocker.imagesToBeDeleted })
            Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(locks, i => i.activeSelf));

        Time.timeScale = 0;
        selector.SelectLevel("Level02");
        Engine.Step();
        Assert.Equal("Level02", loaded);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// The loading screen must show at once, before any frame. After two frames exactly one hint is
    /// showing. The bar reads 0.333, which matches one 0.3 climb of progress over the 0.9 at which
    /// the scene manager finishes. The third frame reaches 0.9 and loads the scene.
    /// </summary>
    [Fact]
    public void LoadingScreenShowsAHintAndTheProgressThenTheSceneLoads()
    {
        bool loaded = false;
        Engine.AddScene("Level01", () => loaded = true);
        var loading = Wired<BgLevelLoader>();
        loading.LoadingBar = Make<Slider>();
        foreach (var hint in loading.RandomHints)
            hint.SetActive(false);
        Engine.Step();
        loading.LoadScene("Level01");
        Assert.True(loading.loadingScreen.activeSelf);
        Engine.Step(2);
        Assert.Single(loading.RandomHints, h => h.activeSelf);
        Assert.Equal(0.333f, loading.LoadingBar.value, 3);
        Assert.Equal("Loading....33%", loading.percentage.text);
        Assert.False(loaded);
        Engine.Step();
        Assert.True(loaded);
    }

    /// <summary>
    /// Quitting must stop the clock: five more frames leave Time.time at 0.
    /// </summary>
    [Fact]
    public void QuitEndsTheGame()
    {
        Make<GameQuitter>().Quit();
        Engine.Step(5);
        Assert.Equal(0, Time.time);
    }
}
