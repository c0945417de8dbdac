// The host's part, as the engine would play it: registers the scenes (laid out in code, their fields
// wired as the inspector would), loads the splash and runs the frame loop, feeding the input of one
// session, and prints a line at each step.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The scene builders fill these in when SceneManager runs them, so the loop below can reach each
// scene's objects; each stays null until its scene has been built.
SettingsManazer settings = null;
SoundManazer sound = null;
LevelSelector selector = null;
GameQuitter quitter = null;
PlayerMovement ball = null;
CPTimelineTrigger checkpoint = null;
GamePlayUIController gameUI = null;
VirtualJoyStick pad = null;
LevelFader fader = null;

// AddScene only stores the builder; the lambda runs when SceneManager loads the scene, so the
// fields wired inside it exist only from then on.
Engine.AddScene("Splash", () =>
{
    var splash = Make<SplashScreenChanger>("Splash");
    splash.OtherSceneName = "Menu";
    splash.screenTime = 0.2f;
});

Engine.AddScene("Menu", () =>
{
    settings = Make<SettingsManazer>("Settings");
    settings.menuOptions = new GameObject("Menu options");
    settings.SettingsOptions = new GameObject("Settings panel");
    settings.Credits = new GameObject("Credits panel");
    settings.onImg = new GameObject("Sound on image");
    settings.offImg = new GameObject("Sound off image");
    settings.soundOnBtn = new GameObject("Sound on button");
    settings.soundOffBtn = new GameObject("Sound off button");
    sound = Make<SoundManazer>("Sound");
    sound.audioObject = Make<AudioSource>("Music");
    sound.audioBtns = new[] { new GameObject("Mute button"), new GameObject("Unmute button") };
    selector = Make<LevelSelector>("Level selector");
    settings.leveSelector = selector.gameObject;
    selector.fader = fader = Make<LevelFader>("Fader");
    selector.levleButtons = new[] { Make<Button>("Level 1"), Make<Button>("Level 2") };
    selector.LockedImages = new[] { new GameObject("Level 1 lock"), new GameObject("Level 2 lock") };
    quitter = Make<GameQuitter>("Quit");
});

Engine.AddScene("Level01", () =>
{
    // Camera.main picks an active object's camera tagged MainCamera, so scripts asking for the
    // main camera get this one.
    var camera = Make<Camera>("Main Camera", "MainCamera");
    camera.transform.position = new Vector3(0, 5, -10);

    var moveKnob = new GameObject("Knob");
    moveKnob.AddComponent<RectTransform>();
    moveKnob.AddComponent<Image>();
    var movePad = new GameObject("Move pad");
    var padRect = movePad.AddComponent<RectTransform>();
    // With a zero pivot and a 300 by 300 size, the pad's rect runs from 0 to 300 on each axis, so
    // the later pointer at (300, 150) is the middle of its right edge.
    padRect.sizeDelta = new Vector2(300, 300);
    padRect.pivot = Vector2.zero;
    movePad.AddComponent<Image>();
    moveKnob.transform.SetParent(padRect);
    pad = movePad.AddComponent<VirtualJoyStick>();

    var body = Make<Rigidbody>("Ball", "Player");
    body.useGravity = false;
    body.gameObject.AddComponent<Collider>();
    ball = body.gameObject.AddComponent<PlayerMovement>();
    var loader = body.gameObject.AddComponent<Checkpoint_loader>();
    var stars = body.gameObject.AddComponent<WinDisplayer>();
    var ads = body.gameObject.AddComponent<AdsManazer>();
    ball.moveSpeed = 15;
    ball.drag = 3;
    ball.levelToUnlock = 2;
    ball.deathHeight = -10;
    ball.moveJoystic = pad;
    ball.scoreText = Make<Text>("Score");
    ball.durationText = Make<Text>("Duration");
    ball.retryRemaining = Make<Text>("Attempts");
    ball.retryBtn = new GameObject("Retry button");
    ball.mainMenuBtn = new GameObject("Main menu button");
    // This also moves the host's fader from the menu's fader to the Level complete object, which
    // is the one sent MoveTo("Menu") after the win.
    ball.levelCompletedBtn = (fader = Make<LevelFader>("Level complete")).gameObject;
    ball.levelFailed = new GameObject("Level failed");
    ball.l_F_withCheckpoint = new GameObject("Level failed, checkpoint");
    ball.jumpBtn = new GameObject("Jump button");
    ball.pickupSource = Make<AudioSource>("Pickup sound");
    // Prefab drops the shield from the scene list, so it gets no frame messages and serves only as
    // the template that Instantiate copies.
    ball.shieldFx = Engine.Prefab(Make<Shield_Distructor>("Shield").gameObject);
    ball.shieldIntiatePos = ball.transform;
    loader.other = ball;
    // The loader, the checkpoint trigger and the ball share one Level failed, checkpoint panel, so
    // any of them showing or hiding it is seen by all.
    loader.retryBtn = ball.l_F_withCheckpoint;
    stars._1Stars = 10;
    stars._3Stars = 30;
    stars._Stars = new[] { new GameObject("Star 1"), new GameObject("Star 2"), new GameObject("Star 3") };
    ads._button = new GameObject("Watch ad button");

    gameUI = Make<GamePlayUIController>("Gameplay UI");
    gameUI.other = ball;
    gameUI.PausedScreen = new GameObject("Paused screen");
    gameUI.cam_free = new GameObject("Free camera");
    gameUI.cam_joy = new GameObject("Joystick camera");
    gameUI.cam_joyStick = new GameObject("Camera pad");
    gameUI.withIntro = new GameObject("With intro");
    gameUI.withoutIntro = new GameObject("Without intro");
    gameUI.introCutsceneCam = new GameObject("Intro cutscene camera");

    var zones = new[] { Make<Collider>("Gem", "Pickup"), Make<Collider>("Checkpoint"), Make<Collider>("Enemy", "Enemy"), Make<Collider>("Win zone", "WinPos") };
    zones[0].transform.position = new Vector3(3, 0, 0);
    zones[1].transform.position = new Vector3(6, 0, 0);
    zones[2].transform.position = new Vector3(8, 0, -3);
    zones[3].transform.position = new Vector3(14, 0, 0);
    zones[3].size = new Vector3(2, 2, 6);
    Array.ForEach(zones, zone => zone.isTrigger = true);
    checkpoint = zones[1].gameObject.AddComponent<CPTimelineTrigger>();
    checkpoint.other = ball;
    checkpoint.player = ball.gameObject;
    checkpoint.retryBtn = ball.l_F_withCheckpoint;
    checkpoint.deathScreen = ball.levelFailed;
    checkpoint.angelObject = new GameObject("Angel");
});

SceneManager.LoadScene("Splash");
Engine.Step();
Console.WriteLine("> Splash shown");
// Only the Menu builder sets settings, so this steps through the splash until the menu exists; the
// extra Step lets Engine.Step, which sends Start first in a frame, start the menu's behaviours
// before the host calls them.
while (settings == null)
    Engine.Step();
Engine.Step();
Console.WriteLine("> Menu shown after the splash; levelReached = " + PlayerPrefs.GetInt("levelReached"));

settings.SoundMute(true);
Engine.Step();
Console.WriteLine("> Sound off: music muted = " + sound.audioObject.mute);
settings.SoundMute(false);
Engine.Step();
Console.WriteLine("> Sound on: music muted = " + sound.audioObject.mute);
settings.LevelSelectorActivator();
Engine.Step();
Console.WriteLine("> Level selector: level 1 open = " + selector.levleButtons[0].interactable + ", level 2 open = "
    + selector.levleButtons[1].interactable + ", level 2 lock shown = " + selector.LockedImages[1].activeSelf);
selector.SelectLevel("Level01");
Engine.Step(2);
Console.WriteLine("> Level01 loaded: ball at " + ball.transform.position + ", score " + ball.scoreText.text);

Input.SetAxis("Horizontal", 1);
// Holding Horizontal at 1 until x reaches 7 carries the ball beyond x 3 and x 6, where the gem and
// the checkpoint sit, and ends the push short of the enemy's x 8; the 50 frames after release are
// one second of game time at scale 1.
while (ball.transform.position.x < 7)
    Engine.Step();
Input.SetAxis("Horizontal", 0);
Engine.Step(50);
Console.WriteLine("> Rolled right to " + ball.transform.position + ": score " + ball.scoreText.text
    + ", checkpoint taken = " + (PlayerPrefs.GetInt("CheckActivated") == 1) + ", angel shown = " + checkpoint.angelObject.activeSelf);

// SetKey holds a key until it is released, so Escape is set for exactly one Step.
Input.SetKey(KeyCode.Escape, true);
Engine.Step();
Input.SetKey(KeyCode.Escape, false);
Console.WriteLine("> Escape: paused screen = " + gameUI.PausedScreen.activeSelf + ", time scale " + Time.timeScale);
gameUI.Resume();
Engine.Step();
Console.WriteLine("> Resume: paused screen = " + gameUI.PausedScreen.activeSelf + ", time scale " + Time.timeScale);

Input.SetAxis("Vertical", -1);
// With no frame cap, this loop ends only once one of the two failure panels is active.
while (!ball.levelFailed.activeSelf && !ball.l_F_withCheckpoint.activeSelf)
    Engine.Step();
Input.SetAxis("Vertical", 0);
Console.WriteLine("> Touched the enemy at " + ball.transform.position + ": level failed = " + ball.levelFailed.activeSelf
    + ", attempts " + ball.retryRemaining.text + ", time scale " + Time.timeScale);

// The ad stub is ready and reports Finished unless the host changes it, so any result callback
// runs at once inside this call.
ball.GetComponent<AdsManazer>().ShowAd();
Engine.Step();
Console.WriteLine("> Watched the rewarded ad: attempts " + ball.retryRemaining.text);

checkpoint.LoadCheckpoint();
checkpoint.MenuDeactivator();
Engine.Step();
Console.WriteLine("> Loaded the checkpoint: ball at " + ball.transform.position + ", attempts " + ball.retryRemaining.text
    + ", level failed = " + ball.levelFailed.activeSelf);

pad.OnPointerDown(new PointerEventData { position = new Vector2(300, 150) });
while (!ball.isPlayerWon)
    Engine.Step();
pad.OnPointerUp(new PointerEventData());
Engine.Step();
// The star readout is the first active star's position plus one, so no star shown prints 0 and
// Star 1 shown prints 1, whatever the others show.
Console.WriteLine("> Joystick rolled the ball into the win zone at " + ball.transform.position + ": level complete = "
    + ball.levelCompletedBtn.activeSelf + ", stars " + (Array.FindIndex(ball.GetComponent<WinDisplayer>()._Stars, s => s.activeSelf) + 1)
    + ", levelReached = " + PlayerPrefs.GetInt("levelReached"));

fader.MoveTo("Menu");
Engine.Step(2);
settings.LevelSelectorActivator();
Engine.Step();
Console.WriteLine("> Back in the menu: level 2 open = " + selector.levleButtons[1].interactable + ", level 2 lock shown = "
    + selector.LockedImages[1].activeSelf);
// Quit sets Engine's quit flag, which Step's loop checks, so this Step and any after it run no
// frames.
quitter.Quit();
Engine.Step();
Console.WriteLine("> Quit: the loop runs no more frames");

// A GameObject adds itself to Engine's object list when built, so each made object is in the scene
// at once.
static T Make<T>(string name, string tag = "Untagged") where T : Component, new() =>
    new GameObject(name) { tag = tag }.AddComponent<T>();
