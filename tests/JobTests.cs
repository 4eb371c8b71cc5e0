using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One test for each job of the game, played as the example plays it.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void HomeScreenAndStartOfARun()
    {
        // Thirty frames on the home screen must leave the hero at z 0, so nothing moves forward
        // before the first tap.
        Frames(30);
        Assert.Equal("camfront", Camera.main.name);
        Assert.True(Shown("tap") && Shown("highscore") && !Shown("score") && !Shown("pause"));
        Assert.Equal(0, At.z);

        // A tap on the right half starts the run just as StartRun's left tap does, and the run
        // swaps the main camera from camfront to camback.
        scene.Tap(600, 100);
        Assert.True(PONMenu.playing);
        Assert.Equal("camback", Camera.main.name);
        Assert.True(Shown("t1") && Shown("score") && Shown("pause") && !Shown("tap"));
        Assert.Equal("0", GameObject.Find("score").GetComponent<GUIText>().text);
        Assert.Contains("animation run B (cross-fade 0s) on Eric", Printed());
        // The check expects sixty frames to cover exactly forwardSpeed units, to two decimals; at
        // the run speed of 12, z grows by 12.
        float z = At.z;
        Frames(60);
        Assert.Equal(z + myFirstPersonController.forwardSpeed, At.z, 2);
    }

    [Fact]
    public void SwipeControls()
    {
        StartRun();
        // StartRun raises the speed to 12, so it is zeroed here to leave the jump as the only
        // forward motion.
        myFirstPersonController.forwardSpeed = 0;
        float z = At.z;
        // An upward swipe of 200 pixels starts a jump that is 1 to 5 units ahead after 3 frames
        // and settles 6 ahead after 13.
        scene.Swipe(100, 100, 100, 300);
        Frames(3);
        Assert.InRange(At.z, z + 1, z + 5);
        Frames(10);
        Assert.Equal(z + 6, At.z, 3);
        Assert.True(GestureDetection.jumping);
        var printed = Printed();
        Assert.Contains("sound jump on Player", printed);
        Assert.Contains("animation jump on Eric", printed);

        // A downward swipe raises hitting and shows the sword in the same call, before any frame
        // runs.
        scene.Swipe(100, 300, 100, 100);
        Assert.True(GestureDetection.hitting && scene.Sword.renderer.enabled);
        Assert.Contains("animation attack 4 on Eric", Printed());

        // Each tuple is a horizontal swipe and the lane x expected after it. The second right
        // swipe stays at 3.5, so the right edge clamps. Left swipes step 3.5, 0, -3.5 and then
        // clamp. A 200-pixel swipe to the right from x 100 brings the hero back to 0.
        foreach (var (x1, x2, lane) in new[] { (0, 400, 3.5f), (0, 400, 3.5f), (399, 0, 0f), (399, 0, -3.5f), (399, 0, -3.5f), (100, 300, 0f) })
        {
            scene.Swipe(x1, 240, x2, 240);
            Frames(10);
            Assert.Equal(lane, At.x, 3);
        }
    }

    [Fact]
    public void TapControls()
    {
        StartRun();
        myFirstPersonController.forwardSpeed = 0;
        float z = At.z;
        // A right-side tap during a run makes an edge jump of 5 units, against the swipe jump's 6.
        scene.Tap(600, 100);
        Frames(15);
        Assert.Equal(z + 5, At.z, 3);
        var printed = Printed();
        Assert.Contains("animation edge jump up on Eric", printed);
        Assert.Contains("log: double tap2", printed);

        Frames(30);
        // A left tap plays the plain jump and logs both double tap and single tap1, yet z stays at
        // z + 5, so this jump adds no distance.
        scene.Tap(100, 100);
        printed = Printed();
        Assert.Contains("animation jump on Eric", printed);
        Assert.Contains("log: double tap\n", printed);
        Assert.Contains("log: single tap1", printed);
        Assert.Equal(z + 5, At.z, 3);

        // Two taps on the pause spot pause and then resume; although the spot lies on the right
        // half, neither tap may start an edge jump.
        scene.Tap(740, 440);
        Printed();
        scene.Tap(740, 440);
        Assert.DoesNotContain("edge jump up", Printed());
    }

    [Fact]
    public void TrackGeneration()
    {
        var updater = scene.Player.GetComponent<UpdaterScript>();
        // StartRun builds one ground plane, sets forwardSpeed to 12 and carSpeed to 1.
        StartRun();
        Assert.Equal(1, Count("builtPlane2(Clone)"));
        Assert.Equal(12, myFirstPersonController.forwardSpeed);
        Assert.Equal(1, UpdaterScript.carSpeed);
        scene.Swipe(0, 240, 400, 240);
        Frames(10);
        Assert.Equal(2, updater.xposcount);
        // The score set here must reach the GUI text once frames run.
        UpdaterScript.score = 7;
        // Passing z 36 spawns exactly one block group, onewood or twowood, placed between z 245
        // and 246.
        Until(() => At.z > 36);
        var group = Object.FindObjectsOfType<Transform>().Single(t => t.name is "onewood(Clone)" or "twowood(Clone)");
        Assert.InRange(group.position.z, 245, 246);
        Assert.Equal("7", updater.guiscore.text);
    }

    [Fact]
    public void PlantsScoringAndCrash()
    {
        StartRun();
        // A plant passed in the left lane scores 1 and sets tapSide to 2. One passed in the right
        // lane scores again and sets tapSide to 1.
        Place(scene.OneWood, "Plant05_e", GameScene.Left, 2);
        Frames(30);
        Assert.Equal((1, 2), (UpdaterScript.score, UpdaterScript.tapSide));
        Place(scene.OneWood, "Plant05_f", GameScene.Right, 2);
        Frames(30);
        Assert.Equal((2, 1), (UpdaterScript.score, UpdaterScript.tapSide));
        Assert.True(PONMenu.playing);
        // Crash puts a plant on the hero's own spot, which ends the run and plays the hit sound
        // and the death animation.
        Crash();
        Assert.False(PONMenu.playing);
        var printed = Printed();
        Assert.Contains("sound hit on Plant05_f", printed);
        Assert.Contains("animation death (cross-fade 0.2s) on Eric", printed);
    }

    [Theory]
    [InlineData("agent", typeof(Agentcollider), false)]
    [InlineData("lion", typeof(LIONCOLLIDER), true)]
    [InlineData("lycan", typeof(Lycancollider), true)]
    [InlineData("spider", typeof(spidercollider), true)]
    public void Enemies(string kind, Type script, bool stopsCars)
    {
        // Lions and spiders come from the twowood template group, the other kinds from onewood.
        var group = kind is "lion" or "spider" ? scene.TwoWood : scene.OneWood;
        StartRun();
        // The downward swipe arms hitting before the enemy is met 3 units ahead in the middle
        // lane.
        scene.Swipe(100, 300, 100, 100);
        var enemy = Place(group, kind, 0, 3);
        var body = enemy.transform.Find("outter");
        var bodyAt = enemy.transform.position;
        Frames(30);
        Assert.True(PONMenu.playing);
        // Each enemy script has a public killed field, read here by reflection from the first
        // instance among the enemy's children.
        Assert.True((bool)script.GetField("killed").GetValue(enemy.GetComponentsInChildren(script)[0]));
        // Where the enemy has an outter child, the kill must knock it 3 units sideways and 20
        // forward.
        if (body != null)
        {
            Assert.Equal(3, Math.Abs(body.position.x - bodyAt.x), 3);
            Assert.Equal(bodyAt.z + 20, body.position.z, 3);
        }
        Assert.Contains($"sound {(kind == "lion" ? "kill" : "kick")} on {kind}", Printed());

        // With hitting off and carSpeed 5, moving the killed enemy onto the hero must not end the
        // run.
        GestureDetection.hitting = false;
        UpdaterScript.carSpeed = 5;
        enemy.transform.position = At + new Vector3(0, 1, 3);
        Frames(30);
        Assert.True(PONMenu.playing);

        // A fresh enemy met without hitting ends the run. The lion, lycan and spider set carSpeed
        // to 0 while the agent leaves it at 5, and only the lion plays its attack animation.
        Place(group, kind, 0, 3);
        Frames(30);
        Assert.False(PONMenu.playing);
        Assert.Equal(stopsCars ? 0 : 5, UpdaterScript.carSpeed);
        var printed = Printed();
        Assert.Contains("animation death", printed);
        Assert.Equal(kind == "lion", printed.Contains("animation Attack_Start on lion"));
    }

    [Fact]
    public void GroundSectionsAndLanding()
    {
        StartRun();
        scene.Swipe(100, 100, 100, 300);
        scene.Swipe(100, 300, 100, 100);
        UpdaterScript.tapSide = 2;
        // Printed is emptied here so the run animation checked below is the one replayed on
        // landing.
        Printed();
        // Running onto a ground plane placed 3 ahead clears jumping and hitting, hides the sword
        // and sets tapSide back to 0.
        Object.Instantiate(scene.BuiltPlane2, At + new Vector3(0, 0.1f, 3), Quaternion.identity);
        Frames(30);
        Assert.False(GestureDetection.jumping || GestureDetection.hitting || scene.Sword.renderer.enabled);
        Assert.Equal(0, UpdaterScript.tapSide);
        Assert.Contains("animation run B (cross-fade 0s) on Eric", Printed());

        // The trigger ignores Eric's collider but clears jumping for the Player's. The collision
        // handlers of both collision and planeplayercollision clear it for Eric.
        var ground = Object.FindObjectsOfType<collision>()[0];
        GestureDetection.jumping = true;
        ground.OnTriggerEnter(scene.Eric.GetComponent<Collider>());
        Assert.True(GestureDetection.jumping);
        ground.OnTriggerEnter(scene.Player.GetComponent<Collider>());
        Assert.False(GestureDetection.jumping);
        GestureDetection.jumping = true;
        ground.OnCollisionEnter(new Collision { gameObject = scene.Eric });
        Assert.False(GestureDetection.jumping);
        GestureDetection.jumping = true;
        ground.GetComponent<planeplayercollision>().OnCollisionEnter(new Collision { gameObject = scene.Eric });
        Assert.False(GestureDetection.jumping);
    }

    [Fact]
    public void GameOverScreen()
    {
        // A stored high score of 9 keeps finalHsTitle hidden after the crash; once it is lowered
        // to 0, one frame is enough to show the title.
        PlayerPrefs.SetInt("High_Score", 9);
        StartRun();
        Crash();
        Assert.True(Shown("homeButton") && Shown("playButton") && Shown("finalScore"));
        Assert.False(Shown("finalHsTitle") || Shown("score") || Shown("pause"));
        PlayerPrefs.SetInt("High_Score", 0);
        Host.Frame();
        Assert.True(Shown("finalHsTitle"));
    }

    [Fact]
    public void PauseMenu()
    {
        // A tap at the top right of the home screen opens the store page and leaves the game on
        // home.
        scene.Tap(700, 40);
        Assert.Contains("open URL market://details?id=com.example.runner.game", Printed());
        Assert.True(PONMenu.home && !PONMenu.playing);

        StartRun();
        // The pause spot sets timeScale to 0 and relabels the button Resume, so z stays put over
        // the following 30 frames.
        scene.Tap(740, 440);
        var pause = GameObject.Find("pause").GetComponent<TextMesh>();
        Assert.Equal((0f, "Resume"), (Time.timeScale, pause.text));
        float z = At.z;
        Frames(30);
        Assert.Equal(z, At.z);
        scene.Tap(740, 440);
        Assert.Equal((1f, "Pause"), (Time.timeScale, pause.text));

        Frames(20);
        var plant = Crash();
        UpdaterScript.score = 4;
        // After a crash, a tap at x 500 replays. It removes the plant, saves score 4 as both
        // This_Score and High_Score, and restarts near z 0.
        scene.Tap(500, 240);
        Assert.False(Alive(plant));
        Assert.Equal((4, 4), (PlayerPrefs.GetInt("This_Score"), PlayerPrefs.GetInt("High_Score")));
        Assert.True(PONMenu.playing);
        Assert.InRange(At.z, 0, 0.5f);

        Crash();
        // A tap at x 300 on the game over screen returns home instead.
        scene.Tap(300, 240);
        Assert.True(PONMenu.home);
    }

    [Fact]
    public void ReturnHome()
    {
        PlayerPrefs.SetInt("Total_Coin", 120);
        PlayerPrefs.SetInt("High_Score", 5);
        StartRun();
        Frames(60);
        Crash();
        (UpdaterScript.score, UpdaterScript.coincount, UpdaterScript.carSpeed) = (7, 15, 5);
        scene.Tap(300, 240);
        Assert.Equal((7, 15, 135, 7), (PlayerPrefs.GetInt("This_Score"), PlayerPrefs.GetInt("This_Coin_Score"), PlayerPrefs.GetInt("Total_Coin"), PlayerPrefs.GetInt("High_Score")));
        Assert.Equal("7", GameObject.Find("highscore").GetComponent<GUIText>().text);
        Assert.Equal("135", GameObject.Find("totalcoin").GetComponent<GUIText>().text);
        Assert.Contains("android: com.unity3d.player.UnityPlayer.currentActivity.Launch()", Printed());
        // Going home puts the hero back at z 0, sets forwardSpeed to 0 and carSpeed to 1, and
        // gives Eric a fixed home position.
        Assert.Equal((0f, 0f, 1f), (At.z, myFirstPersonController.forwardSpeed, UpdaterScript.carSpeed));
        Assert.Equal(new Vector3(0.07933104f, 1, 0.1917926f), scene.Eric.transform.position);
        Assert.Equal("camfront", Camera.main.name);

        StartRun();
        UpdaterScript.score = 2;
        // The back key during a run, plus one frame, saves score 2 as This_Score but keeps
        // High_Score at 7.
        scene.Back();
        Host.Frame();
        Assert.Equal((2, 7), (PlayerPrefs.GetInt("This_Score"), PlayerPrefs.GetInt("High_Score")));
    }

    [Fact]
    public void AndroidBackKey()
    {
        StartRun();
        // Back stops play at once, and home comes a frame later. On the game over screen back also
        // goes home, and only back on the home screen quits.
        scene.Back();
        Assert.False(PONMenu.playing);
        Host.Frame();
        Assert.True(PONMenu.home);

        StartRun();
        Crash();
        scene.Back();
        Host.Frame();
        Assert.True(PONMenu.home && !Host.quit);

        scene.Back();
        Assert.True(Host.quit);
        Assert.Contains("quit", Printed());
    }

    [Fact]
    public void MovingHazardsAndPickups()
    {
        var car = Place(scene.OneWood, "car", GameScene.Left, 100);
        var van = Place(scene.TwoWood, "car", GameScene.Right, 100);
        // A car at x 6, outside the lanes, must stay at z 100.
        var parked = Place(scene.OneWood, "car", 6, 100);
        var pickup = Place(scene.OneWood, "pickup", GameScene.Right, 100);
        Host.Frame();
        var wheel = car.transform.Find("wheel");
        float z = car.transform.position.z, y = pickup.transform.position.y, speed = UpdaterScript.carSpeed;
        Frames(6);
        // Lane cars of both groups move by Step times carSpeed each frame and stay level with each
        // other.
        Assert.Equal(z - 6 * Host.Step * speed, car.transform.position.z, 3);
        Assert.Equal(car.transform.position.z, van.transform.position.z, 3);
        Assert.Equal(100, parked.transform.position.z);
        Assert.NotEqual(Quaternion.identity, wheel.rotation);
        // The pickup rises over the first frames and is lower again by frame 24.
        float up = pickup.transform.position.y;
        Assert.True(up > y);
        Frames(18);
        Assert.True(pickup.transform.position.y < up);
    }

    [Fact]
    public void ClearingTheTrack()
    {
        var ahead = Place(scene.OneWood, "Plant05_e", GameScene.Left, 10);
        var behind = Place(scene.OneWood, "Plant05_e", GameScene.Left, -2);
        var car = Place(scene.OneWood, "car", GameScene.Left, 10);
        var parked = Place(scene.OneWood, "car", 6, 10);
        // Starting a run removes the plant and lane car ahead, but keeps the plant behind and the
        // car at x 6.
        StartRun();
        Assert.False(Alive(ahead) || Alive(car));
        Assert.True(Alive(behind) && Alive(parked));

        var plant = Place(scene.OneWood, "Plant05_e", GameScene.Left, 1);
        car = Place(scene.OneWood, "car", GameScene.Left, 1);
        Host.Frame();
        // carSpeed 0 keeps the car still, so only the hero's progress removes things: a plant once
        // Eric is 13 to 13.5 past it, a car once 20 to 20.5 past.
        UpdaterScript.carSpeed = 0;
        Until(() => !Alive(plant));
        Assert.InRange(scene.Eric.transform.position.z - plant.transform.position.z, 13, 13.5f);
        Until(() => !Alive(car));
        Assert.InRange(scene.Eric.transform.position.z - car.transform.position.z, 20, 20.5f);

        car = Place(scene.OneWood, "car", GameScene.Left, 40);
        // The back key also removes a lane car 40 ahead.
        scene.Back();
        Assert.False(Alive(car));
    }

    [Fact]
    public void Tutorial()
    {
        StartRun();
        Host.Frame();
        var t1 = scene.T1.GetComponent<GUITexture>();
        var t2 = scene.T2.GetComponent<GUITexture>();
        Assert.Equal(new Rect(-200, -120, 800, 400), t1.pixelInset);
        Assert.True(Shown("t1") && !Shown("t2"));
        // t2's inset follows its texture: 128 by 256 becomes 240 by 480 at x 200, keeping the 1:2
        // ratio.
        t2.texture = new Texture { width = 128, height = 256 };
        Frames(180);
        Assert.True(!Shown("t1") && Shown("t2"));
        Assert.Contains("animation tutorial on t2", Printed());
        Assert.Equal(new Rect(200, -120, 240, 480), t2.pixelInset);
        // Another 180 frames hide t2 as well.
        Frames(180);
        Assert.False(Shown("t2"));
    }

    [Fact]
    public void GameOverSaveAndAnimationEventCalls()
    {
        StartRun();
        var plane = Object.FindObjectsOfType<planeplayercollision>().Single();
        myFirstPersonController.forwardSpeed = 30;
        (UpdaterScript.score, UpdaterScript.carSpeed) = (5, 3);
        PlayerPrefs.SetInt("Lion_Score", 3);
        // collision's gameOver saves This_Score 5, raises Lion_Score from 3 to 5, zeroes score,
        // sets forwardSpeed to 10 and loads GameOver.
        plane.GetComponent<collision>().gameOver();
        Assert.Equal((5, 5, 0, 10f), (PlayerPrefs.GetInt("This_Score"), PlayerPrefs.GetInt("Lion_Score"), UpdaterScript.score, myFirstPersonController.forwardSpeed));
        Assert.Equal("GameOver", Application.loadedLevelName);
        (UpdaterScript.score, myFirstPersonController.forwardSpeed) = (4, 30);
        // planeplayercollision's gameOver with score 4 leaves Lion_Score at 5, since 4 is below
        // it.
        plane.gameOver();
        Assert.Equal((4, 5, 0, 10f), (PlayerPrefs.GetInt("This_Score"), PlayerPrefs.GetInt("Lion_Score"), UpdaterScript.score, myFirstPersonController.forwardSpeed));

        // goRun on either plane script plays Run on the plane, giving two lines; goIdle plays Idle
        // on Lion_Run.
        plane.goRun();
        plane.GetComponent<collision>().goRun();
        scene.Player.GetComponent<GestureDetection>().goIdle();
        var printed = Printed();
        Assert.Equal(2, printed.Split("animation Run on builtPlane2(Clone)").Length - 1);
        Assert.Contains("animation Idle on Lion_Run", printed);

        var gestures = scene.Player.GetComponent<GestureDetection>();
        myFirstPersonController.forwardSpeed = 0;
        // jumpStart alone must lift the hero within 30 frames and then keep y between 0 and just
        // over 4 for 120 more.
        gestures.StartCoroutine(gestures.jumpStart());
        Frames(30);
        Assert.InRange(At.y, 0.1f, 4);
        for (int i = 0; i < 120; i++, Host.Frame()) Assert.InRange(At.y, 0, 4.001f);
        scene.Swipe(100, 100, 100, 300);
        Assert.False(GestureDetection.jumping);
    }
}
