/*
 * Checks the limits behind the jobs. Short swipes, repeated swipes and swipes after a crash do
 * nothing, and tapSide gates which half of the screen may tap. Enemies act only on the hero's body
 * during a run, and the track spawns each block and ground stretch once.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void SwipesActOnlyWhenTheyShould()
    {
        StartRun();
        myFirstPersonController.forwardSpeed = 0;
        var start = At;
        // Swipes of 40 pixels do nothing. A 200-pixel swipe counts even with moved false, but a
        // second one mid-jump adds no distance.
        scene.Swipe(100, 100, 100, 140);
        scene.Swipe(100, 140, 100, 100);
        scene.Swipe(100, 240, 140, 240);
        Frames(15);
        Assert.Equal(start, At);
        Assert.False(GestureDetection.jumping || GestureDetection.hitting);

        scene.Swipe(100, 100, 100, 300, moved: false);
        Frames(15);
        Assert.True(GestureDetection.jumping);
        Assert.Equal(start.z + 6, At.z, 3);
        scene.Swipe(100, 100, 100, 300);
        Frames(15);
        Assert.Equal(start.z + 6, At.z, 3);

        // With the hero moved to y 0, a downward swipe does not start a hit.
        scene.Player.transform.position = new Vector3(0, 0, -3);
        scene.Swipe(100, 300, 100, 100);
        Assert.False(GestureDetection.hitting);

        GestureDetection.jumping = false;
        Crash();
        scene.Swipe(100, 100, 100, 300);
        scene.Swipe(100, 300, 100, 100);
        Assert.False(GestureDetection.jumping || GestureDetection.hitting);
    }

    [Fact]
    public void TapsAreGatedBySide()
    {
        // With no run under way, a right tap does no edge jump. tapSide 1 then allows only right
        // taps, and tapSide 2 only left ones.
        scene.Tap(600, 100);
        Frames(30);
        Assert.DoesNotContain("edge jump up", Printed());
        UpdaterScript.tapSide = 1;
        scene.Tap(100, 100);
        Assert.DoesNotContain("log: double tap\n", Printed());
        scene.Tap(600, 100);
        Assert.Contains("edge jump up", Printed());
        UpdaterScript.tapSide = 2;
        scene.Tap(600, 100);
        Assert.DoesNotContain("edge jump up", Printed());
        scene.Tap(100, 100);
        Assert.Contains("log: double tap\n", Printed());
    }

    [Theory]
    [InlineData("agent")]
    [InlineData("lion")]
    [InlineData("lycan")]
    [InlineData("spider")]
    public void EnemiesMeetOnlyTheHerosBodyDuringARun(string kind)
    {
        var group = kind is "lion" or "spider" ? scene.TwoWood : scene.OneWood;
        // An enemy on the hero before a run leaves the game on home; during a run, one in the
        // right lane off the hero ends nothing.
        Place(group, kind, 0, 0);
        Frames(10);
        Assert.True(PONMenu.home);
        StartRun();
        Place(group, kind, GameScene.Right, 3);
        Frames(30);
        Assert.True(PONMenu.playing);
        Assert.DoesNotContain("death", Printed());
    }

    [Fact]
    public void TrackSpawnsOncePerBlockAndStretch()
    {
        StartRun();
        // No block group exists before z 34.9; by 71 there are two, with still one ground plane.
        Until(() => At.z > 34.9f);
        Assert.Equal(0, Count("onewood(Clone)") + Count("twowood(Clone)"));
        Until(() => At.z > 71);
        Assert.Equal(2, Count("onewood(Clone)") + Count("twowood(Clone)"));
        Assert.Equal(1, Count("builtPlane2(Clone)"));

        // After a jump to z 490 the old plane is gone by 499, and a new one appears by 520.
        scene.Player.transform.position = new Vector3(0, 0, 490);
        Until(() => At.z > 499);
        Assert.Equal(0, Count("builtPlane2(Clone)"));
        Until(() => At.z > 520);
        Assert.Equal(1, Count("builtPlane2(Clone)"));
    }
}
