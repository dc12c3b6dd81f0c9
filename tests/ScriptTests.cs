/*
 * Tests each script by building it on a new object, running half-second frames and asserting
 * heights, y scale, the last drawn line or the last loaded level. The scene list is never cleared,
 * so objects from earlier tests stay and get frames during later Runs.
 */
using System;
using UnityEngine;
using Xunit;

// The stand-in's scene, input and time are static: one class, so that xunit runs these one after another.
public class ScriptTests
{
    static Collider Collider(string tag) => new GameObject { tag = tag }.AddComponent<Collider>();

    static T Platform<T>(float y) where T : MonoBehaviour, new()
    {
        var platform = new GameObject();
        platform.transform.position = new Vector3(0, y, 0);
        platform.AddComponent<Rigidbody>();
        return platform.AddComponent<T>();
    }

    static void Run(float seconds)
    {
        // Frames of 0.5 s run while t is below seconds, so Run(1.5f) gives three frames and
        // Run(0.2f) still gives one.
        for (var t = 0f; t < seconds; t += 0.5f) Application.RunFrame(0.5f);
    }

    static void LoadsForPlayerOnly(Action<Collider> enter, string level)
    {
        // One frame first, so Start has run on the new behaviour before its trigger is called.
        Run(0.5f);
        // Cleared so that a level loaded by an earlier test cannot fail the Enemy check.
        Application.lastLoadedLevel = null;
        enter(Collider("Enemy"));
        Assert.Null(Application.lastLoadedLevel);
        enter(Collider("Player"));
        Assert.Equal(level, Application.lastLoadedLevel);
    }

    [Fact]
    public void CtrlAltDelLoadsScene3() => LoadsForPlayerOnly(new GameObject().AddComponent<CtrlAltDel>().OnTriggerEnter, "scene3");

    [Fact]
    public void SystemCrashLoadsScene2() => LoadsForPlayerOnly(new GameObject().AddComponent<systemCrash>().OnTriggerEnter, "scene2");

    [Fact]
    public void AutoAnimateGoesUpPausesAndComesDown()
    {
        var platform = Platform<PolygonAutoAnimate>(2).transform;
        // From y 2 at 1 unit/s: past the top end 7, a 3 s pause, one more step up, then down past 2, a 3 s pause,
        // one more step down, then up.
        foreach (var (seconds, y) in new[] { (6f, 7.5f), (2.5f, 7.5f), (0.5f, 8f), (7f, 1.5f), (2.5f, 1.5f), (0.5f, 1f), (0.5f, 1.5f) })
        {
            Run(seconds);
            Assert.Equal(y, platform.position.y);
        }

        var down = Platform<PolygonAutoAnimate>(2);
        // With up cleared before its first frame, one frame is expected to leave it at 6.5, half a
        // unit below the top end 7 rather than below its start 2.
        down.up = false;
        Run(0.5f);
        Assert.Equal(6.5f, down.transform.position.y);
    }

    [Fact]
    public void TriggerUpMovesOnlyWhileThePlayerIsOn()
    {
        var lift = Platform<PolygonAnimateTriggerUp>(0);
        Run(0.5f);
        lift.OnTriggerEnter(Collider("Enemy"));
        Run(1);
        Assert.Equal(0f, lift.transform.position.y);

        lift.OnTriggerEnter(Collider("Player"));
        // Expected to step 0.5 on the enter call itself, before any frame; three more frames then
        // bring it to 2.
        Assert.Equal(0.5f, lift.transform.position.y);
        Run(1.5f);
        Assert.Equal(2f, lift.transform.position.y);
        lift.OnTriggerExit(Collider("Enemy"));
        Run(0.5f);
        Assert.Equal(2.5f, lift.transform.position.y);

        // Only the Player leaving sends it back: one second of frames is expected to take it from
        // 2.5 to 0.
        lift.OnTriggerExit(Collider("Player"));
        Run(1);
        Assert.Equal(0f, lift.transform.position.y);
    }

    [Fact]
    public void CrouchLowersAndFlattensThenRaises()
    {
        var player = new GameObject();
        player.AddComponent<crouch>();
        player.transform.position = new Vector3(0, 1, 0);
        Input.PressKey("c");
        Run(0.5f);
        Assert.Equal((0.5f, 0.25f), (player.transform.position.y, player.transform.localScale.y));
        Input.ReleaseKey("c");
        Run(0.5f);
        Assert.Equal((1.2f, 1f), (player.transform.position.y, player.transform.localScale.y));
    }

    [Fact]
    public void GizmosDrawTheTravelLine()
    {
        // Reset because any earlier RunFrame left isPlaying true.
        Application.isPlaying = false;
        var auto = Platform<PolygonAutoAnimate>(2);
        var lift = Platform<PolygonAnimateTriggerUp>(2);
        var line = (new Vector3(0, 2, 0), new Vector3(0, 7, 0));
        auto.OnDrawGizmos();
        Assert.Equal(line, Gizmos.lastLine);
        // After a frame, both scripts are expected to draw from the start y 2 to 7, even though
        // the lift has been moved to 3.
        Run(0.5f);
        lift.transform.position = new Vector3(0, 3, 0);
        auto.OnDrawGizmos();
        Assert.Equal(line, Gizmos.lastLine);
        lift.OnDrawGizmos();
        Assert.Equal(line, Gizmos.lastLine);
    }
}
