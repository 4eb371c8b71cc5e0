/*
 * Builds the whole game scene in code, then drives it as a player would and reports what results.
 * The constructor resets the host and makes the menu, the Player with its parts and cameras, and
 * two ground-section templates. It adds each script to these objects and points the scripts'
 * fields at shared labels, objects and named sound clips; Eric, the sword and the score label go
 * to many scripts at once. Tap, Swipe, Back and Wait each run whole host frames with the given
 * touches or keys, and Status turns the scene and the scripts' static fields into one line.
 * Besides the objects it built, the class keeps only the frame of the last tap, which it needs to
 * report double taps.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Does the part of Unity's scene file: makes the game's objects, puts every script on them and
/// points their fields, with blank placeholders for art and sound. It also gives the touches and
/// keys of a player, frame by frame, and tells what the player would see.
/// </summary>
public sealed class GameScene
{
    /// <summary>
    /// X offsets of the two side lanes; Obstacle places the middle lane at x 0, and Plant, Enemy,
    /// the pickup and Car are placed with these values.
    /// </summary>
    public const float Left = -3.5f, Right = 3.5f;
    public GameObject Player, Eric, Sword, Pelvis, LionRun, T1, T2;
    public Transform OneWood, TwoWood, BuiltPlane2;
    /// <summary>
    /// Frame of the last tap, used by Tap. Starting at −100 makes the first tap single: (0 −
    /// (−100)) × 1/60 ≈ 1.67 s, which is more than 0.3 s.
    /// </summary>
    int lastTap = -100;

    public static GameScene Build() => new GameScene();

    GameScene()
    {
        // NewScene empties the host's object lists and resets time, frame count and the random
        // seed, so it runs before any object is made.
        Host.NewScene(800, 480);
        // The menu comes first, so that pause1 updates before PONMenu.
        var menu = new GameObject("Menu");
        var pause = menu.AddComponent<pause1>();
        var hide = menu.AddComponent<PONmenuHide>();
        GUIText Text(string name, string text)
        {
            // A GUIText child at the menu's own position; only its text and enabled state matter
            // to Status.
            var label = Child(name, menu.transform, 0, 0, 0).AddComponent<GUIText>();
            label.text = text;
            return label;
        }
        TextMesh Button(string name, string text, float x, float y)
        {
            // The button is placed at pixel coordinates with z 1. ScreenPointToRay casts from the
            // touched pixel along +z, so the 120×60×1 box (z 0.5 to 1.5) is hit by taps within 60
            // px in x and 30 px in y of the button's position.
            var button = Child(name, menu.transform, x, y, 1);
            Box(button, 120, 60, 1, false);
            var mesh = button.AddComponent<TextMesh>();
            mesh.text = text;
            return mesh;
        }
        // These same label objects are handed to several scripts below, so text written by one
        // script is what the others read and what Status shows.
        var score = Text("score", "0");
        var highscore = Text("highscore", "0");
        var totalcoin = Text("totalcoin", "0");
        hide.tap = Text("tap", "Tap to play");
        hide.finalScore = Text("finalScore", "Final score");
        hide.finalHsTitle = Text("finalHsTitle", "New high score!");
        hide.mscoreTitle = Text("mscoreTitle", "High score");
        hide.mscore = highscore;
        hide.score = score;
        hide.menu = menu.transform;
        // A chained assignment: the one pause button serves both as hide.pause and as
        // pause.guiPause.
        hide.pause = pause.guiPause = Button("pause", "Pause", 740, 440);
        hide.gohome = Button("homeButton", "Home", 300, 240);
        hide.goplay = Button("playButton", "Play", 500, 240);
        Button("rate", "Rate", 700, 40);
        pause.thisscore = score;
        // Only t1 sets a clip to play when it becomes active; both tutorial images start inactive.
        T1 = Tutorial("t1", true);
        T2 = Tutorial("t2", false);
        // Evaluated right to left: hide.t2 gets T2's texture first, and the two tutorialscripts
        // then get the same reference.
        T1.GetComponent<tutorialscript>().t2 = T2.GetComponent<tutorialscript>().t2 = hide.t2 = T2.GetComponent<GUITexture>();
        hide.t1 = T1.GetComponent<GUITexture>();

        Player = new GameObject("Player");
        // The Player's box is a trigger, so any box it starts to overlap sends OnTriggerEnter
        // rather than OnCollisionEnter.
        Box(Player, 1, 0.2f, 1, true);
        Eric = Child("Eric", Player.transform, 0.07933104f, 1, 0.1917926f);
        Box(Eric, 6.5f, 2, 1, false);
        // Every clip gets a length of 1 s, so IsPlaying stays true for one second of game time
        // after Play.
        Animate(Eric, "idle", "run B", "jump", "attack 4", "death", "edge jump up");
        Eric.AddComponent<eric>();
        Sword = Child("sword", Eric.transform, 0.5f, 0, 0);
        // The sword starts hidden; Status lists "sword" only while this renderer is enabled.
        Sword.AddComponent<Renderer>().enabled = false;
        Pelvis = Child("Bip01 Pelvis", Eric.transform, 0, 0, 0);
        Box(Pelvis, 1, 2, 1, false);
        LionRun = Child("Lion_Run", Player.transform, 0, 0, 0);
        Animate(LionRun, "Idle");
        Player.AddComponent<AudioSource>();
        var menuScript = Player.AddComponent<PONMenu>();
        var updater = Player.AddComponent<UpdaterScript>();
        var gestures = Player.AddComponent<GestureDetection>();
        var tapper = Player.AddComponent<tapdetect>();
        Player.AddComponent<taps>().iRadar = Eric;
        Player.AddComponent<backButton>();
        Player.AddComponent<myFirstPersonController>();
        // camfront sits 8 units ahead of the Player and camback 6 behind. Status reports
        // Camera.main, which is the first enabled camera.
        menuScript.camfront = Child("camfront", Player.transform, 0, 2, 8).AddComponent<Camera>();
        menuScript.camback = Child("camback", Player.transform, 0, 3, -6).AddComponent<Camera>();
        menuScript.eric = Eric.transform;
        menuScript.iRadar = gestures.iRadar = tapper.iRadar = pause.Eric = Eric;
        menuScript.arm = gestures.arm = pause.arm = Sword.transform;
        menuScript.highscore = highscore;
        menuScript.totalcoin = totalcoin;
        menuScript.thisscore = updater.guiscore = score;
        menuScript.t1 = hide.t1;
        menuScript.t2 = hide.t2;
        gestures.swordSound = Clip("sword");
        gestures.jumpSound = tapper.jumpsound = Clip("jump");
        tapper.pp = pause.Player = Player;

        // A template stays out of the scene, so its scripts neither start nor update; only copies
        // made by Instantiate take part in frames.
        var plane = Host.Template("builtPlane2");
        plane.AddComponent<collision>().deathSound = Clip("death");
        var landing = plane.AddComponent<planeplayercollision>();
        landing.deathSound = Clip("death");
        landing.iRadar = Eric;
        Animate(plane, "Run");
        // A trigger 14 wide, covering every lane at x ±3.5, that spans y 0.5 to 2.5 above the
        // section.
        Box(plane, 14, 2, 1, true).center = new Vector3(0, 1.5f, 0);
        // A thin solid floor spanning y −0.2 to 0.
        Box(plane, 14, 0.2f, 1, false).center = new Vector3(0, -0.1f, 0);
        plane.AddComponent<Renderer>();
        plane.AddComponent<killobstacles>().iRadar = Eric;
        updater.builtPlane2 = BuiltPlane2 = plane.transform;

        // Section one, relative to its template: plants at z 5 and 28, the agent in the middle
        // lane and the pickup on the right at z 12, and the lycan (right) and car (left) at z 20.
        // All of it fits inside the 30 units that Status looks ahead.
        var one = Host.Template("onewood");
        Plant("Plant05_e", one, Left, 5);
        var agent = Obstacle("agent", one, 0, 12, true);
        Animate(agent, "Howl");
        var kill = agent.AddComponent<Agentcollider>();
        (kill.ticSound, kill.kickSound, kill.iRadar) = (Clip("tic"), Clip("kick"), Eric);
        var pickup = Child("pickup", one.transform, Right, 0, 12);
        pickup.AddComponent<Renderer>();
        pickup.AddComponent<bounce>();
        pickup.AddComponent<killobstacles>().iRadar = Eric;
        // The enemy is made unseen, so its "outter" body carries the renderer and model holds the
        // animation; body and model come back through out parameters.
        var lycan = Enemy("lycan", "Lycan", one, Right, 20, out var body, out var model, "Attack2", "Idle", "Death").AddComponent<Lycancollider>();
        (lycan.ticSound, lycan.kickSound, lycan.iRadar, lycan.outter, lycan.Lycan) = (Clip("tic"), Clip("kick"), Eric, body, model);
        Car(one, Left, 20).AddComponent<Car>();
        Plant("Plant05_f", one, Right, 28);
        updater.onewood = OneWood = one.transform;

        // Section two mirrors section one: the plants, spider and car swap sides, and the lion
        // takes the middle lane.
        var two = Host.Template("twowood");
        Plant("Plant05_f", two, Right, 5);
        var lion = Obstacle("lion", two, 0, 12, true);
        Animate(lion, "Attack_Start");
        var roar = lion.AddComponent<LIONCOLLIDER>();
        (roar.killSound, roar.kickSound, roar.iRadar, roar.player, roar.singam) = (Clip("kill"), Clip("kick"), Eric, Player, lion);
        lion.AddComponent<lionjump>().killSound = Clip("kill");
        // Reuses the body and model variables declared for the lycan.
        var spider = Enemy("spider", "Spider", two, Left, 20, out body, out model, "attack1", "jump", "death1").AddComponent<spidercollider>();
        (spider.kickSound, spider.eatSound, spider.manSound, spider.iRadar, spider.outter, spider.Lycan) = (Clip("kick"), Clip("eat"), Clip("man"), Eric, body, model);
        Car(two, Right, 20).AddComponent<movement>();
        Plant("Plant05_e", two, Left, 28);
        updater.twowood = TwoWood = two.transform;
    }

    static GameObject Child(string name, Transform parent, float x, float y, float z)
    {
        var child = new GameObject(name);
        // The parent is set before localPosition, so the position is relative to the parent.
        child.transform.parent = parent;
        child.transform.localPosition = new Vector3(x, y, z);
        return child;
    }

    /// <summary>
    /// Returns the box so callers can also set its center, as the plane's two boxes do.
    /// </summary>
    static BoxCollider Box(GameObject owner, float x, float y, float z, bool trigger)
    {
        var box = owner.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Each call makes a new clip; only its name is used, as AudioSource prints it when played.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip(name);

    /// <summary>
    /// clips may be empty; Tutorial uses that and then adds its own 3 s clip.
    /// </summary>
    static Animation Animate(GameObject owner, params string[] clips)
    {
        var animation = owner.AddComponent<Animation>();
        foreach (var clip in clips) animation.AddClip(clip, 1);
        return animation;
    }

    GameObject Tutorial(string name, bool playsWhenShown)
    {
        // Inactive, so Host neither awakes nor starts its scripts until it is shown.
        var image = new GameObject(name) { active = false };
        image.AddComponent<GUITexture>().texture = new Texture { width = 256, height = 128 };
        var animation = Animate(image);
        animation.AddClip("tutorial", 3);
        if (playsWhenShown) animation.clip = "tutorial";
        image.AddComponent<tutorialscript>().me = image.GetComponent<GUITexture>();
        return image;
    }

    /// <summary>Obstacles stand in the lanes of a group, 1 unit above the ground, and are cleared by killobstacles.</summary>
    GameObject Obstacle(string name, GameObject group, float lane, float z, bool seen)
    {
        var obstacle = Child(name, group.transform, lane, 0, z);
        // A trigger box of 1×1.6×1, centered on the obstacle, so it spans y ±0.8 around it.
        Box(obstacle, 1, 1.6f, 1, true);
        obstacle.AddComponent<AudioSource>();
        // Enemy passes false, so its body renders instead of the obstacle itself.
        if (seen) obstacle.AddComponent<Renderer>();
        obstacle.AddComponent<killobstacles>().iRadar = Eric;
        return obstacle;
    }

    void Plant(string name, GameObject group, float lane, float z)
    {
        var plant = Obstacle(name, group, lane, z, true).AddComponent<obstaclecollider>();
        (plant.crySound, plant.hitSound, plant.iRadar) = (Clip("cry"), Clip("hit"), Eric);
    }

    /// <summary>An enemy whose body ("outter") holds the animated model.</summary>
    GameObject Enemy(string name, string modelName, GameObject group, float lane, float z, out GameObject body, out GameObject model, params string[] clips)
    {
        var enemy = Obstacle(name, group, lane, z, false);
        body = Child("outter", enemy.transform, 0, 0, 0);
        body.AddComponent<Renderer>();
        model = Child(modelName, body.transform, 0, 0, 0);
        Animate(model, clips);
        return enemy;
    }

    GameObject Car(GameObject group, float lane, float z)
    {
        var car = Child("car", group.transform, lane, 0, z);
        car.AddComponent<Renderer>();
        car.AddComponent<killercar>().iRadar = Eric;
        // The wheel hangs 0.5 below the car and carries the rolling script.
        var wheel = Child("wheel", car.transform, 0, -0.5f, 0);
        wheel.AddComponent<Renderer>();
        wheel.AddComponent<roll>();
        return car;
    }

    /// <summary>One finger at the pixel, Began then Ended; tapCount 2 within 0.3 s of the last tap.</summary>
    public void Tap(float x, float y)
    {
        // Each Touch runs a frame, so one tap advances frameCount by 2 and lastTap stores the
        // frame after Ended. Two taps in a row give tapCount 1 and then 2 (a difference of 0
        // frames); a tap 60 frames later (1 s) gives 1. Host.Step ignores timeScale.
        int count = (Time.frameCount - lastTap) * Host.Step <= 0.3f ? 2 : 1;
        Touch(TouchPhase.Began, x, y, count);
        Touch(TouchPhase.Ended, x, y, count);
        lastTap = Time.frameCount;
    }

    /// <summary>Began at the first point, Moved to the second (unless not moved), then Ended there.</summary>
    public void Swipe(float x1, float y1, float x2, float y2, bool moved = true)
    {
        // Each phase is its own frame: three frames normally, two for a flick, so the scripts
        // never see Moved then.
        Touch(TouchPhase.Began, x1, y1, 1);
        if (moved) Touch(TouchPhase.Moved, x2, y2, 1);
        Touch(TouchPhase.Ended, x2, y2, 1);
    }

    /// <summary>
    /// One frame with Escape down and no touches.
    /// </summary>
    public void Back() => Host.Frame(null, KeyCode.Escape);

    public void Wait(float seconds)
    {
        // The frame count is seconds / Step rounded, e.g. 0.5 s gives 30 frames; a very short wait
        // can round to zero frames.
        for (int i = 0; i < Math.Round(seconds / Host.Step); i++) Host.Frame();
    }

    static void Touch(TouchPhase phase, float x, float y, int taps) =>
        Host.Frame(new[] { new Touch { phase = phase, position = new Vector2(x, y), tapCount = taps } });

    /// <summary>What a player would see now, on one line.</summary>
    public string Status()
    {
        var at = Player.transform.position;
        // Checked in order: home wins over game over, which wins over paused.
        string state = PONMenu.home ? "home" : !PONMenu.playing ? "game over" : pause1.paused ? "paused" : "playing";
        // GUIText and GUITexture count only when enabled; TextMesh has no enabled flag, so every
        // one is listed.
        var shown = Object.FindObjectsOfType<GUIText>().Where(t => t.enabled).Select(t => $"{t.name} \"{t.text}\"")
            .Concat(Object.FindObjectsOfType<GUITexture>().Where(t => t.enabled).Select(t => t.name))
            .Concat(Object.FindObjectsOfType<TextMesh>().Select(t => $"{t.name} \"{t.text}\""))
            .Concat(Sword.renderer.enabled ? new[] { "sword" } : new string[0]);
        // Lists enabled renderers outside the Player's hierarchy that lie from the Player's z up
        // to 30 units ahead.
        var ahead = Object.FindObjectsOfType<Renderer>()
            .Where(r => r.enabled && r.transform.root != Player.transform && r.transform.position.z >= at.z && r.transform.position.z <= at.z + 30)
            .Select(r => $"{r.name} ({r.transform.position.x:0.0}, {r.transform.position.y:0.00}, {r.transform.position.z:0.0})"
                + (r.transform.rotation.w < 0.9999f ? $" turned {2 * Math.Acos(Math.Min(1, Math.Abs(r.transform.rotation.w))) * 180 / Math.PI:0}°" : ""));
        // The saved values read as 0 until a script stores them.
        return $"t={Time.time:0.00} {state} | Player x {at.x:0.00} z {at.z:0.00} | score {UpdaterScript.score}"
            + $" | High_Score {PlayerPrefs.GetInt("High_Score", 0)} Total_Coin {PlayerPrefs.GetInt("Total_Coin", 0)}"
            + $" | speed {myFirstPersonController.forwardSpeed} carSpeed {UpdaterScript.carSpeed} | camera {Camera.main?.name}"
            + $" | shows: {string.Join(", ", shown)} | ahead: {string.Join(", ", ahead)}";
    }
}
