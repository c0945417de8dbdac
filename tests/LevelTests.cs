/*
 * Runs level scripts for trigger zones, hazards, spinners, lifts, spawners, breakables and a
 * second character through the engine loop, then checks the objects those scripts show, hide,
 * move, create or destroy. Each test builds its objects in code and calls Engine.Step for a set
 * number of frames before asserting. Zones and visitors are trigger boxes. Physics.Step only
 * reports a pair when the boxes are closer than their mean size on every axis, so placing or
 * moving a box is how a test makes a zone fire or let go.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Adds a trigger box to a wired script object and puts it on the x axis. Zones made 10 apart
    /// never touch each other, since default 1-unit boxes overlap only under 1 unit apart. A box
    /// placed at the same x is 0 away, so it does overlap.
    /// </summary>
    static T Zone<T>(float x) where T : Component, new()
    {
        var zone = Wired<T>();
        var box = zone.gameObject.AddComponent<Collider>();
        box.isTrigger = true;
        zone.transform.position = new Vector3(x, 0, 0);
        return zone;
    }

    /// <summary>
    /// Checks three things for every zone script. Boxes tagged "Other" switch nothing. Each zone's
    /// own tag switches it. Lifting the visitors 5 units, which is past the 1-unit overlap, runs
    /// the leave handling: gravity is reset, the gate comes back and its colour returns.
    /// </summary>
    [Fact]
    public void ZoneSwitchesActOnTheirTagAloneAndAntiGravityUndoesOnLeaving()
    {
        var hazard = Zone<hazardActivator>(0);
        var hurdle = Zone<HurdleDeactivator>(10);
        hurdle.gameObject.AddComponent<Renderer>();
        hurdle.activatorColor = Color.red;
        var gate = Zone<GateUnlocker>(20);
        gate.gameObject.AddComponent<Renderer>();
        gate.activatorColor = Color.green;
        var crates = Zone<CrateActivator>(30);
        var falls = Zone<FallsDeactivator>(40);
        var suttige = Zone<SuttigeActivator>(50);
        var obstacle = Zone<obstacleDestructor>(60);
        var antiGravity = Zone<AntiGravity>(70);
        antiGravity.newGravity = 2;
        var lift = Zone<LiftTrigger>(80);
        var animator = lift.gameObject.AddComponent<Animator>();
        // Pairs each zone's x position with the tag that zone is expected to respond to. For
        // example, the gate at 20 takes "Unlocker" and the obstacle at 60 takes "Player_fireball".
        var visits = new[] { (0, "Player"), (10, "Player"), (20, "Unlocker"), (30, "Crate"), (40, "Player"), (50, "EtcPlayer"),
            (60, "Player_fireball"), (70, "Player"), (80, "Player") };
        Engine.Step();
        var others = visits.Select(v => Box("Other", new Vector3(v.Item1, 0, 0))).ToList();
        Engine.Step(2);
        // Rebuilt on every call, so it reads each switch's state as it is now; true means
        // switched. Indexes 9 and 10 reach the end of the 11-object arrays that Wired gives, so a
        // script must act on the whole array to pass.
        bool[] switched() => new[]
        {
            hazard.steelHazard.activeSelf, !gate.gate.activeSelf, crates.RotatingObjects[9].activeSelf && !crates.idleObjects[9].activeSelf,
            falls.objectsToAdded[10].activeSelf && !falls.objectsToRemoved[10].activeSelf,
            suttige.suttigeRotator[10].activeSelf && !suttige.suttigeIdle[10].activeSelf, !obstacle.obstacle.activeSelf,
            Physics.gravity.y == 2, animator.GetBool("isUp"), !Engine.Objects.Contains(hurdle.hurdle),
        };
        Assert.All(switched(), Assert.False);
        // Deactivating the "Other" boxes first leaves the visitors as the only new contacts.
        others.ForEach(o => o.gameObject.SetActive(false));
        var visitors = visits.Select(v => Box(v.Item2, new Vector3(v.Item1, 0, 0))).ToList();
        Engine.Step(2);
        Assert.All(switched(), Assert.True);
        Assert.Equal(Color.red, hurdle.GetComponent<Renderer>().material.color);
        Assert.Equal(Color.green, gate.GetComponent<Renderer>().material.color);

        visitors.ForEach(v => v.transform.position += new Vector3(0, 5, 0));
        Engine.Step(2);
        // Expects -9.8 rather than the -9.81 that Physics.gravity started with, so the value on
        // leaving is the one the anti-gravity script writes.
        Assert.Equal(-9.8f, Physics.gravity.y);
        Assert.True(gate.gate.activeSelf);
        Assert.Equal(gate.initialColor, gate.GetComponent<Renderer>().material.color);
    }

    /// <summary>
    /// Expects the swing to pass through angle1, then angle2, then angle3. After 40 frames, a
    /// forward y between -0.1 and -0.5 means the hammer is still easing toward 30 degrees: a full
    /// 30-degree tilt would give exactly -0.5.
    /// </summary>
    [Fact]
    public void HammerSwingsThroughItsAnglesAndEasesTowardEach()
    {
        var hammer = Make<HammerRotator>();
        hammer.angle1 = 30;
        hammer.angle2 = -30;
        hammer.angle3 = 0;
        hammer.resetTime = 1;
        Engine.Step(40);
        Assert.Equal(30, hammer.tiltAngle);
        float y = hammer.transform.forward.y;
        Assert.True(y < -0.1f && y > -0.5f, y.ToString());
        Engine.Step(20);
        Assert.Equal(-30, hammer.tiltAngle);
        Engine.Step(50);
        Assert.Equal(0, hammer.tiltAngle);
    }

    /// <summary>
    /// The hazard moves its own transform between Up at y 5 and Down at the origin. By frame 90 it
    /// is above 3; 20 frames later its target is Down and it has started back.
    /// </summary>
    [Fact]
    public void HazardGoesUpAndDownInTurn()
    {
        var hazard = Make<HazardMover>();
        hazard.steelHazard = hazard.transform;
        hazard.up = new GameObject("Up").transform;
        hazard.up.position = new Vector3(0, 5, 0);
        hazard.down = new GameObject("Down").transform;
        Engine.Step(90);
        float top = hazard.transform.position.y;
        Assert.True(top > 3, top.ToString());
        Engine.Step(20);
        Assert.Equal(hazard.down.position, hazard.newPosition);
        Assert.True(hazard.transform.position.y < top);
    }

    /// <summary>
    /// Each entry gives the frames to run and whether Go should show, with Danger always the
    /// opposite. With a 1-second wait, the checks fall at frames 75, 105 and 155.
    /// </summary>
    [Fact]
    public void ElectricityTakesTurnsOfDangerAndGo()
    {
        var electric = Wired<ElectricController>();
        electric.timeForWait = 1;
        foreach (var (frames, go) in new[] { (75, false), (30, true), (50, false) })
        {
            Engine.Step(frames);
            Assert.Equal(go, electric.Go.activeSelf);
            Assert.Equal(!go, electric.Danger.activeSelf);
        }
    }

    /// <summary>
    /// Both spinners are expected to turn a quarter turn, from facing +z to facing +x, in 50
    /// frames.
    /// </summary>
    [Fact]
    public void RotatorsSpinAtTheirRates()
    {
        var rotator = Make<Rotator>();
        rotator.y = 90;
        rotator.Rotaion_speed = 1;
        var gate = Make<GateRotator>();
        gate.gate = gate.gameObject;
        gate.rotSpeed = 90;
        Engine.Step(50);
        AssertNear(Vector3.right, rotator.transform.forward);
        AssertNear(Vector3.right, gate.transform.forward);
    }

    /// <summary>
    /// The kinematic body keeps Physics.Step from moving the lift, so only the script does. The
    /// lift stays at y 0 for 20 frames with nobody aboard. Once a Player box overlaps it, the lift
    /// ends at the end point's 3, or at most 0.05 above it.
    /// </summary>
    [Fact]
    public void LiftRisesOnceThePlayerBoardsAndStopsAtItsEndPoint()
    {
        var lift = Zone<ElivatorMovement>(0);
        lift.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        lift.startPoint = lift.transform;
        lift.endPoint = new GameObject("End").transform;
        lift.endPoint.position = new Vector3(0, 3, 0);
        lift.elivatorSpeed = 2;
        Engine.Step(20);
        Assert.Equal(0, lift.transform.position.y);
        Box("Player");
        Engine.Step(150);
        Assert.InRange(lift.transform.position.y, 3, 3.05f);
    }

    /// <summary>
    /// Gravity is off, so the only motion is the script's; 50 frames are expected to carry the AI
    /// one unit along +z.
    /// </summary>
    [Fact]
    public void AiWalksForwardOneUnitASecond()
    {
        var ai = Make<AiControllerTest>();
        ai.gameObject.AddComponent<Rigidbody>().useGravity = false;
        Engine.Step(50);
        AssertNear(Vector3.forward, ai.transform.position);
    }

    /// <summary>
    /// Only "(Clone)" names are counted, so the two prefab objects themselves are left out. Both
    /// spawners fire every 0.5 s, and 51 frames are expected to give two shots from each. Fired
    /// arrows end up as children of the bow, which is why the first shot is found through arrowPos.
    /// That arrow must be gone after 55 more frames, given its 1.5 s lifetime.
    /// </summary>
    [Fact]
    public void SpawnersFireMovingCopiesAtTheirRateAndArrowsGoAfterTheirTime()
    {
        var arrowPrefab = Make<Rigidbody>("Arrow");
        arrowPrefab.useGravity = false;
        arrowPrefab.gameObject.AddComponent<ArrowDestructor>().destroyTime = 1.5f;
        var arrows = Make<ArrowInitiator>();
        arrows.Arrow_obj = arrowPrefab;
        Engine.Prefab(arrowPrefab.gameObject);
        arrows.arrowPos = new GameObject("Bow").transform;
        arrows.desiredTime = 0.5f;
        arrows.diseredVector = Vector3.right;
        arrows.speed = 4;
        var ballPrefab = Make<Rigidbody>("Fire ball");
        ballPrefab.useGravity = false;
        var fire = Make<FireBallInitiaor>();
        fire.Fire_ball = Engine.Prefab(ballPrefab.gameObject).GetComponent<Rigidbody>();
        fire.prefab_intiator = new GameObject("Muzzle").transform;
        fire.speed = 5;
        fire.fireRate = 0.5f;
        Engine.Step(51);
        var shots = Engine.Objects.Where(o => o.name == "Arrow(Clone)" || o.name == "Fire ball(Clone)").ToList();
        Assert.Equal(2, shots.Count(o => o.name == "Arrow(Clone)"));
        Assert.Equal(2, shots.Count(o => o.name == "Fire ball(Clone)"));
        Assert.All(shots, s => Assert.True(s.transform.position.x > 0));
        Assert.Equal(new Vector3(5, 0, 0), shots.First(o => o.name == "Fire ball(Clone)").GetComponent<Rigidbody>().velocity);
        var first = arrows.arrowPos.GetChild(0).gameObject;
        Engine.Step(55);
        Assert.DoesNotContain(first, Engine.Objects);
    }

    /// <summary>
    /// One frame lets the scripts start before the click and the Fire1 press. The broken copy must
    /// appear where the crate stood, at (2, 0, 0). The explosion must be an active copy placed at
    /// the explosion_instance spot.
    /// </summary>
    [Fact]
    public void ClickedDestructibleBreaksAndFireBlowsUpTheEnemy()
    {
        var crate = Make<Destructible>();
        crate.transform.position = new Vector3(2, 0, 0);
        crate.destroyedVersion = Engine.Prefab(new GameObject("Broken"));
        var blast = Wired<BlastEnemy>();
        blast.explosion_instance = new GameObject("Spot").transform;
        blast.explosion_instance.position = new Vector3(1, 2, 3);
        Engine.Step();
        crate.gameObject.SendMessage("OnMouseDown");
        Input.PressButton("Fire1");
        Engine.Step(2);
        Assert.DoesNotContain(crate.gameObject, Engine.Objects);
        Assert.Equal(new Vector3(2, 0, 0), Engine.Objects.Single(o => o.name == "Broken(Clone)").transform.position);
        Assert.DoesNotContain(blast.aiEnemy, Engine.Objects);
        var explosion = Engine.Objects.Single(o => o.name == "explosion(Clone)");
        Assert.True(explosion.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), explosion.transform.position);
    }

    /// <summary>
    /// A touch at (150, 300) is the top centre of the pad, which means straight ahead; 50 frames
    /// should take the character about 10 along z. Releasing stops the run animation. A jump shows
    /// its flag for under 55 frames, and a second jump is accepted later. A touch at (330, 150)
    /// lies right of the side pad and should move the character about 3 along x. Dragging to -30
    /// switches the animation to the left.
    /// </summary>
    [Fact]
    public void SecondCharacterRunsJumpsAndSidestepsByItsPads()
    {
        Make<Camera>().gameObject.tag = "MainCamera";
        var ethan = Make<EthanMovement>();
        ethan.Aj = ethan.gameObject;
        var run = ethan.moveJoystic = Pad<testForPLayerMove>();
        run.anim = run.gameObject.AddComponent<Animator>();
        var side = ethan.sideMoveJoystick = Pad<TestForSideMove>();
        side.anim = side.gameObject.AddComponent<Animator>();
        Engine.Step();
        run.OnPointerDown(Touch(150, 300));
        Engine.Step(50);
        AssertNear(new Vector3(0, 0, 10), ethan.transform.position, 0.3f);
        Assert.True(run.anim.GetBool("isRunning"));
        run.OnPointerUp(Touch(0, 0));
        Assert.False(run.anim.GetBool("isRunning"));
        run.MoveEthan();
        Assert.True(run.anim.GetBool("isJumping"));
        Engine.Step(55);
        Assert.False(run.anim.GetBool("isJumping"));
        Engine.Step(25);
        run.MoveEthan();
        Engine.Step(30);
        Assert.True(run.anim.GetBool("isJumping"));

        side.OnPointerDown(Touch(330, 150));
        Engine.Step(50);
        Assert.True(side.anim.GetBool("isRunningRight") && !side.anim.GetBool("isRunningLeft"));
        AssertNear(new Vector3(3, 0, 10), ethan.transform.position, 0.3f);
        side.OnDrag(Touch(-30, 150));
        Assert.True(side.anim.GetBool("isRunningLeft") && !side.anim.GetBool("isRunningRight"));
    }
}
