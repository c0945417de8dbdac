/*
 * Tests the ball from Ball() and the scripts around it: movement by keys and pads, joystick maths,
 * the orbit camera, jumping, pickups and shields, the ways to die, checkpoints, winning, the score
 * tally, pausing, ads and pop-ups. State passes between scripts and tests through PlayerPrefs keys
 * such as attempts, CheckActivated, PlayerX and levelReached. The Advertisement fields ready and
 * outcome decide how an ad goes. Timed checks put their frame counts on either side of the
 * scripts' timers.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PlayerTests : GameTest
{
    /// <summary>
    /// Turning the camera 90 degrees about y makes its right point along -z and its forward along
    /// +x. Horizontal input should therefore push the ball toward -z with almost no x. A top-centre
    /// touch on the joystick should then push it along +x, the camera's forward.
    /// </summary>
    [Fact]
    public void KeysPushTheBallAlongTheCameraAndTheJoystickReplacesThem()
    {
        var ball = Ball();
        Camera.main.transform.Rotate(0, 90, 0);
        var body = ball.GetComponent<Rigidbody>();
        Engine.Step();
        Input.SetAxis("Horizontal", 1);
        Engine.Step(25);
        Assert.True(body.velocity.z < -1 && Math.Abs(body.velocity.x) < 0.01f, body.velocity.ToString());
        ball.moveJoystic.OnPointerDown(Touch(150, 300));
        Engine.Step(25);
        Assert.True(body.velocity.x > 1, body.velocity.ToString());
    }

    /// <summary>
    /// With the pivot at the lower left of the 300 by 300 pad, a touch maps to touch divided by
    /// 150, minus 1. So (75, 225) gives (-0.5, 0.5), which becomes the x and z of the direction. A
    /// touch at (300, 300) gives (1, 1); its length √2 is capped to 1, giving 0.7071 on each axis.
    /// The knob is expected at the direction times 100 on screen. With the pivot moved to the upper
    /// right, the offset becomes +1 instead, so (-75, -225) gives (0.5, -0.5).
    /// </summary>
    [Fact]
    public void JoystickMapsTheTouchByItsPivotAndCapsItsLengthAtOne()
    {
        var pad = Pad<VirtualJoyStick>();
        var knob = pad.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().rectTransform;
        Engine.Step();
        pad.OnDrag(Touch(75, 225));
        AssertNear(new Vector3(-0.5f, 0, 0.5f), pad.InputDirection);
        pad.OnDrag(Touch(300, 300));
        AssertNear(new Vector3(0.7071f, 0, 0.7071f), pad.InputDirection);
        AssertNear(new Vector3(70.71f, 70.71f, 0), knob.anchoredPosition, 0.1f);
        pad.OnPointerUp(Touch(0, 0));
        Assert.Equal(Vector3.zero, pad.InputDirection);
        Assert.Equal(Vector3.zero, (Vector3)knob.anchoredPosition);
        ((RectTransform)pad.transform).pivot = new Vector2(1, 1);
        pad.OnDrag(Touch(-75, -225));
        AssertNear(new Vector3(0.5f, 0, -0.5f), pad.InputDirection);
    }

    /// <summary>
    /// A touch at (300, 150) is full right on the camera pad. After 180 frames the camera is
    /// expected to be 5 units from the target at (1, 0, 0), standing at (-4, 0, 0) and facing it
    /// along +x. Vertical input also drives the arrow-key player along +z, and the corrector is
    /// expected to face +x.
    /// </summary>
    [Fact]
    public void FreeCameraOrbitsItsTargetByItsPadAndOtherControlsMove()
    {
        var orbit = Make<FreeCamera>();
        orbit.cameraJoyStick = Pad<VirtualJoyStick>();
        orbit.lookAt = new GameObject("Target").transform;
        orbit.lookAt.position = new Vector3(1, 0, 0);
        var arrows = Make<PlayerMoveWithArrow>();
        arrows.player = Make<Rigidbody>();
        arrows.player.useGravity = false;
        arrows.camTransfrom = new GameObject("Camera").transform;
        var corrector = Make<CameraCorrector>();
        Engine.Step();
        orbit.cameraJoyStick.OnPointerDown(Touch(300, 150));
        Input.SetAxis("Vertical", 1);
        Engine.Step(180);
        AssertNear(new Vector3(-4, 0, 0), orbit.transform.position);
        AssertNear(Vector3.right, orbit.transform.forward);
        Assert.True(arrows.player.velocity.z > 1);
        AssertNear(Vector3.right, corrector.transform.forward);
    }

    /// <summary>
    /// Gravity is off in Ball(), so any height gained comes from the jump. The button must still be
    /// hidden at 150 frames and back by 165, which brackets three seconds at 50 frames each.
    /// </summary>
    [Fact]
    public void JumpLiftsTheBallAndHidesTheButtonForThreeSeconds()
    {
        var ball = Ball();
        Engine.Step();
        ball.Jump(true);
        Engine.Step(10);
        Assert.True(ball.transform.position.y > 1);
        Assert.False(ball.jumpBtn.activeSelf);
        Engine.Step(140);
        Assert.False(ball.jumpBtn.activeSelf);
        Engine.Step(15);
        Assert.True(ball.jumpBtn.activeSelf);
    }

    /// <summary>
    /// The pickup box at the origin overlaps the ball. Within two frames it is hidden, the score
    /// reads 10, the pickup sound plays and a shield copy becomes the ball's first child. The
    /// shield must outlast 242 frames and be gone by 262, either side of five seconds.
    /// </summary>
    [Fact]
    public void PickupIsTakenScoredAndGivesAShieldForFiveSeconds()
    {
        var ball = Ball();
        var gem = Box("Pickup");
        Engine.Step(2);
        Assert.False(gem.gameObject.activeSelf);
        Assert.Equal("10", ball.scoreText.text);
        Assert.True(ball.pickupSource.isPlaying);
        var shield = ball.transform.GetChild(0).gameObject;
        Assert.Equal("Shield(Clone)", shield.name);
        Engine.Step(240);
        Assert.Contains(shield, Engine.Objects);
        Engine.Step(20);
        Assert.DoesNotContain(shield, Engine.Objects);
    }

    /// <summary>
    /// With one attempt left, each death must stop the ball and show a failure panel. The
    /// checkpoint panel shows only when CheckActivated is 1; otherwise the plain failure panel
    /// shows. The fall case places a DeathHeightIndicator box on the ball with a new height of 1.
    /// The bomber case first expects the bomb to show and its body to hide. It is the one case
    /// where the time scale is not checked.
    /// </summary>
    [Theory]
    [InlineData("enemy")]
    [InlineData("fall")]
    [InlineData("bomber")]
    [InlineData("enemy after a checkpoint")]
    public void DeathShowsTheFailurePanelAndStopsPlay(string death)
    {
        var ball = Ball();
        PlayerPrefs.SetInt("attempts", 1);
        Engine.Step();
        if (death == "fall")
        {
            var indicator = Box("Untagged").gameObject.AddComponent<DeathHeightIndicator>();
            indicator.cheight = ball;
            indicator.newHeight = 1;
        }
        else if (death == "bomber")
        {
            var bomber = Box("Untagged").gameObject.AddComponent<Bomber>();
            bomber.bomb = new GameObject("Bomb");
            bomber.bombBody = new GameObject("Body");
            bomber.player = ball;
            Engine.Step(2);
            Assert.True(bomber.bomb.activeSelf);
            Assert.False(bomber.bombBody.activeSelf);
        }
        else
        {
            PlayerPrefs.SetInt("CheckActivated", death == "enemy" ? 0 : 1);
            Box("Enemy");
        }
        Engine.Step(3);
        bool checkpointPanel = death == "enemy after a checkpoint";
        Assert.Equal(checkpointPanel, ball.l_F_withCheckpoint.activeSelf);
        Assert.Equal(!checkpointPanel, ball.levelFailed.activeSelf);
        Assert.Equal(0, ball.moveSpeed);
        if (death != "bomber")
            Assert.Equal(0, Time.timeScale);
    }

    /// <summary>
    /// The ball at 5.5 is 0.5 from the zone at 5, inside the 1-unit overlap, so the checkpoint
    /// fires. The stored PlayerX is the zone's 5, not the ball's 5.5. After a death, loading the
    /// checkpoint must put the ball back at (5, 0, 0) with no rotation. Retries go from 2 to 1, the
    /// panels close, time runs again and speed returns to 15.
    /// </summary>
    [Fact]
    public void CheckpointIsStoredAndLoadingItPutsTheBallBackForOneAttempt()
    {
        var ball = Ball();
        var zone = Box("Untagged", new Vector3(5, 0, 0));
        var checkpoint = zone.gameObject.AddComponent<CPTimelineTrigger>();
        checkpoint.angelObject = new GameObject("Angel");
        checkpoint.retryBtn = ball.l_F_withCheckpoint;
        checkpoint.deathScreen = ball.levelFailed;
        checkpoint.other = ball;
        checkpoint.player = ball.gameObject;
        PlayerPrefs.SetInt("attempts", 2);
        Engine.Step();
        Assert.False(checkpoint.angelObject.activeSelf);
        ball.transform.position = new Vector3(5.5f, 0, 0);
        Engine.Step(2);
        Assert.True(checkpoint.angelObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("CheckActivated"));
        Assert.Equal(5, PlayerPrefs.GetFloat("PlayerX"));

        ball.transform.position = new Vector3(20, 0, 0);
        Box("Enemy", ball.transform.position);
        Engine.Step(2);
        Assert.True(ball.l_F_withCheckpoint.activeSelf);
        ball.transform.rotation = Quaternion.Euler(0, 90, 0);
        checkpoint.LoadCheckpoint();
        checkpoint.MenuDeactivator();
        Engine.Step();
        AssertNear(new Vector3(5, 0, 0), ball.transform.position);
        Assert.Equal(Quaternion.identity, ball.transform.rotation);
        Assert.Equal("1", ball.retryRemaining.text);
        Assert.False(ball.l_F_withCheckpoint.activeSelf || ball.levelFailed.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(15, ball.moveSpeed);
    }

    /// <summary>
    /// A PlayerX left from before must be deleted when the level starts. A CheckPoint box at the
    /// ball's spot saves (3, 1, 2), loading returns the ball there, and DeleteCheckpoint removes
    /// all three keys.
    /// </summary>
    [Fact]
    public void CheckpointLoaderSavesLoadsAndDeletesItsOwnPosition()
    {
        PlayerPrefs.SetFloat("PlayerX", 9);
        var ball = Ball();
        var loader = ball.GetComponent<Checkpoint_loader>();
        Engine.Step();
        Assert.False(PlayerPrefs.HasKey("PlayerX"));
        ball.transform.position = new Vector3(3, 1, 2);
        Box("CheckPoint", ball.transform.position);
        Engine.Step();
        ball.transform.position = new Vector3(8, 0, 0);
        loader.LoadCheckpoint();
        AssertNear(new Vector3(3, 1, 2), ball.transform.position);
        Assert.False(ball.l_F_withCheckpoint.activeSelf);
        loader.DeleteCheckpoint();
        Assert.False(PlayerPrefs.HasKey("PlayerX") || PlayerPrefs.HasKey("PlayerY") || PlayerPrefs.HasKey("PlayerZ"));
    }

    /// <summary>
    /// The pickup's 10 points are stored as jemsScore. levelReached rises to the ball's
    /// levelToUnlock of 2. Duration 0.6 matches the 30 frames before the win at 50 a second. A
    /// second win with levelReached already at 5 must leave it at 5, so progress is never lowered.
    /// </summary>
    [Fact]
    public void WinStoresProgressAndScoresAndShowsTheLevelComplete()
    {
        var ball = Ball();
        PlayerPrefs.SetInt("levelReached", 1);
        Box("Pickup");
        Engine.Step(30);
        Box("WinPos");
        Engine.Step();
        Assert.Equal(2, PlayerPrefs.GetInt("levelReached"));
        Assert.Equal(10, PlayerPrefs.GetInt("jemsScore"));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("Duration"), 2);
        Assert.True(ball.levelCompletedBtn.activeSelf && ball.isPlayerWon);

        PlayerPrefs.SetInt("levelReached", 5);
        Box("WinPos");
        Engine.Step();
        Assert.Equal(5, PlayerPrefs.GetInt("levelReached"));
    }

    /// <summary>
    /// Engine.Reset gives each case a new engine. With thresholds 10 and 30, a count of 10 shows
    /// star index 0, counts 11 and 29 show index 1, and 30 shows index 2. Exactly one star may show
    /// each time.
    /// </summary>
    [Fact]
    public void WinShowsTheStarOfTheCountsBand()
    {
        foreach (var (count, star) in new[] { (10, 0), (11, 1), (29, 1), (30, 2) })
        {
            Engine.Reset();
            var ball = Ball();
            var stars = ball.gameObject.AddComponent<WinDisplayer>();
            stars._Stars = new[] { new GameObject("1"), new GameObject("2"), new GameObject("3") };
            stars._1Stars = 10;
            stars._3Stars = 30;
            Engine.Step();
            ball.count = count;
            ball.isPlayerWon = true;
            Engine.Step();
            Assert.Equal(star, Array.FindIndex(stars._Stars, s => s.activeSelf));
            Assert.Single(stars._Stars, s => s.activeSelf);
        }
    }

    /// <summary>
    /// On any frame where the hearts have not reached their final text, the duration text must
    /// still be empty, so the tallies run in turn. A zero tally is expected as empty text rather
    /// than "0".
    /// </summary>
    [Theory]
    [InlineData(20, 2, 5)]
    [InlineData(0, 0, 5)]
    public void ScoreViewerTalliesGemsHeartsAndDurationInTurn(int gems, int attempts, float duration)
    {
        var ball = Ball();
        var score = Wired<ScoreViewer>();
        score.player = ball;
        score.Speed = 10;
        PlayerPrefs.SetInt("attempts", attempts);
        PlayerPrefs.SetFloat("Duration", duration);
        Engine.Step();
        ball.count = gems;
        string hearts = attempts == 0 ? "" : attempts.ToString();
        for (int frame = 0; frame < 150; frame++, Engine.Step())
            if (score.HeartText.text != hearts)
                Assert.Equal("", score.durationText.text);
        Assert.Equal(gems == 0 ? "" : gems.ToString(), score.jemsText.text);
        Assert.Equal(hearts, score.HeartText.text);
        Assert.Equal(duration.ToString(), score.durationText.text);
    }

    /// <summary>
    /// Escape is held for one frame only. While paused, with the time scale at 0, the Horizontal
    /// input must leave the ball at the origin. After Resume, the same input moves it along +x.
    /// </summary>
    [Fact]
    public void EscapePausesAndResumeGoesOn()
    {
        var ball = Ball();
        var level = Wired<GamePlayUIController>();
        level.other = ball;
        Engine.Step();
        Input.SetKey(KeyCode.Escape, true);
        Engine.Step();
        Input.SetKey(KeyCode.Escape, false);
        Input.SetAxis("Horizontal", 1);
        Engine.Step(10);
        Assert.True(level.PausedScreen.activeSelf && ball.isPaused);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Vector3.zero, ball.transform.position);
        level.Resume();
        Engine.Step(10);
        Assert.False(level.PausedScreen.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(ball.transform.position.x > 0);
    }

    /// <summary>
    /// A stored adFlag of 9 with AdsManazer present must play the video, logged twice, and set both
    /// the stored flag and the ball's flag to 0. After Engine.Reset, a ball without AdsManazer
    /// starting from the same 9 must leave the flag at 1.
    /// </summary>
    [Fact]
    public void NinthTryShowsTheVideoAndResetsTheCount()
    {
        var ball = Ball();
        ball.isAlive = true;
        ball.gameObject.AddComponent<AdsManazer>()._button = new GameObject("Ad button");
        Engine.Step();
        PlayerPrefs.SetInt("adFlag", 9);
        Engine.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("adFlag"));
        Assert.Equal(0, ball.flag);
        Assert.Equal(2, Log.ToString().Split('\n').Count(l => l.StartsWith("Ad shown: video")));

        Engine.Reset();
        PlayerPrefs.SetInt("adFlag", 9);
        Ball();
        Engine.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("adFlag"));
    }

    /// <summary>
    /// The ad button stays hidden while no ad is ready and shows once one is. Only Finished results
    /// add attempts: the first gives 2, skipped and failed ads keep 2, and a second finish makes 4.
    /// </summary>
    [Fact]
    public void AdButtonShowsOnceReadyAndOnlyAFinishedAdGivesTwoAttempts()
    {
        var ball = Ball();
        var ads = ball.gameObject.AddComponent<AdsManazer>();
        ads._button = new GameObject("Ad button");
        Advertisement.ready = false;
        Engine.Step(3);
        Assert.False(ads._button.activeSelf);
        Advertisement.ready = true;
        Engine.Step();
        Assert.True(ads._button.activeSelf);
        foreach (var (outcome, attempts) in new[] { (ShowResult.Finished, 2), (ShowResult.Skipped, 2), (ShowResult.Failed, 2), (ShowResult.Finished, 4) })
        {
            Advertisement.outcome = outcome;
            ads.ShowAd();
            Assert.Equal(attempts, PlayerPrefs.GetInt("attempts"));
        }
    }

    /// <summary>
    /// Each pop-up zone is a trigger box on the x axis that fires when the ball is moved onto it.
    /// It must show its message and set the time scale to 0, and its dismiss method must set it
    /// back to 1. In the end the alert is hidden, while the hurdle message object is destroyed.
    /// </summary>
    [Fact]
    public void PopUpsShowTheirMessageAndPauseUntilDismissed()
    {
        var ball = Ball();
        var alert = Box("Untagged", new Vector3(5, 0, 0)).gameObject.AddComponent<AlertTrigger>();
        alert.alertImage = new GameObject("Alert");
        alert.pScript = ball;
        var informer = Box("Untagged", new Vector3(10, 0, 0)).gameObject.AddComponent<hurdleInformer>();
        informer.hurdleInformerButton = new GameObject("Information");
        informer.player = ball.gameObject;
        Engine.Step();
        Assert.False(alert.alertImage.activeSelf || informer.hurdleInformerButton.activeSelf);
        foreach (var (at, message, dismiss) in new (float, GameObject, Action)[]
            { (5, alert.alertImage, alert.RemoveAlert), (10, informer.hurdleInformerButton, informer.RemoveInformerButton) })
        {
            ball.transform.position = new Vector3(at, 0, 0);
            Engine.Step(2);
            Assert.True(message.activeSelf);
            Assert.Equal(0, Time.timeScale);
            dismiss();
            Engine.Step(2);
            Assert.Equal(1, Time.timeScale);
        }
        Assert.False(alert.alertImage.activeSelf);
        Assert.DoesNotContain(informer.hurdleInformerButton, Engine.Objects);
    }
}
