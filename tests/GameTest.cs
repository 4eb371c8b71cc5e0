using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in and the scripts keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays a fresh scene of the example, with the static flags set back.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly GameScene scene;
    readonly StringWriter printed = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(printed);
        PlayerPrefs.DeleteAll();
        GestureDetection.jumping = GestureDetection.hitting = PONMenu.backhomeswitch = false;
        UpdaterScript.score = UpdaterScript.coincount = 0;
        UpdaterScript.carSpeed = 0;
        myFirstPersonController.forwardSpeed = myFirstPersonController.forwardSpeedBackup = 10;
        scene = GameScene.Build();
        Host.Frame();
    }

    public void Dispose() => Console.SetOut(console);

    /// <summary>What the stand-in printed since the last call.</summary>
    protected string Printed()
    {
        var text = printed.ToString();
        printed.GetStringBuilder().Clear();
        return text;
    }

    protected Vector3 At => scene.Player.transform.position;

    protected void StartRun() => scene.Tap(100, 100);

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame();
    }

    /// <summary>Runs frames until the condition holds, failing if it never does.</summary>
    protected static void Until(Func<bool> reached)
    {
        for (int frame = 0; !reached(); frame++, Host.Frame()) Assert.True(frame < 5000, "never reached");
    }

    /// <summary>A copy of one thing of a template group, dz ahead of the Player, in the lane x, named as in the group.</summary>
    protected GameObject Place(Transform group, string name, float x, float dz)
    {
        var thing = ((Transform)Object.Instantiate(group.Find(name), new Vector3(x, 1, At.z + dz), Quaternion.identity)).gameObject;
        thing.name = name;
        return thing;
    }

    protected static bool Alive(GameObject thing) => Object.FindObjectsOfType<Transform>().Contains(thing.transform);

    protected static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);

    /// <summary>Active, and enabled where it is a GUI element.</summary>
    protected static bool Shown(string name)
    {
        var thing = GameObject.Find(name);
        return thing != null && (thing.GetComponent<Behaviour>()?.enabled ?? true);
    }

    /// <summary>Runs the hero into a plant in its own lane.</summary>
    protected GameObject Crash()
    {
        var plant = Place(scene.OneWood, "Plant05_f", At.x, 0);
        Frames(2);
        return plant;
    }
}
