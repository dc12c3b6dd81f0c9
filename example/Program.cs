// Does the engine's part through the stand-in in stubs/UnityEngine: builds a scene from the scripts and runs it.
using System;
using UnityEngine;

// Builds a player with a collider and the crouch script, an auto-moving platform, a lift that
// moves while touched, and two level-loading triggers. It then drives them in one-second frames
// and prints heights: fourteen seconds of the platform, four of the lift with the player on it,
// then a crouch.
var player = new GameObject { tag = "Player" };
var playerCollider = player.AddComponent<Collider>();
player.AddComponent<crouch>();
player.transform.position = new Vector3(0, 1, 0);

var platform = new GameObject();
platform.transform.position = new Vector3(3, 2, 0);
platform.AddComponent<Rigidbody>();
var autoAnimate = platform.AddComponent<PolygonAutoAnimate>();

var lift = new GameObject();
lift.transform.position = new Vector3(6, 0, 0);
lift.AddComponent<Rigidbody>();
var triggerUp = lift.AddComponent<PolygonAnimateTriggerUp>();

var ctrlAltDel = new GameObject().AddComponent<CtrlAltDel>();
var crash = new GameObject().AddComponent<systemCrash>();

// These run before the first RunFrame, while Application.isPlaying is still false; the same calls
// further down run after frames have set it true, so the two printouts can be compared.
autoAnimate.OnDrawGizmos();
triggerUp.OnDrawGizmos();

for (var second = 1; second <= 14; second++)
{
    Application.RunFrame(1);
    Console.WriteLine($"{second} s: platform at {platform.transform.position.y:F2}");
}

triggerUp.OnTriggerEnter(playerCollider);
Console.WriteLine($"player on the lift: lift at {lift.transform.position.y:F2}");
for (var second = 1; second <= 4; second++)
{
    Application.RunFrame(1);
    Console.WriteLine($"{second} s: lift at {lift.transform.position.y:F2}");
}
triggerUp.OnTriggerExit(playerCollider);
Console.WriteLine($"player off the lift: lift at {lift.transform.position.y:F2}");

// A pressed key reads as down for one frame only, because RunFrame clears input at its end; the
// release then needs a frame of its own.
Input.PressKey("c");
Application.RunFrame(1);
Console.WriteLine($"C down: player at {player.transform.position.y:F2}, y scale {player.transform.localScale.y:F2}");
Input.ReleaseKey("c");
Application.RunFrame(1);
Console.WriteLine($"C up: player at {player.transform.position.y:F2}, y scale {player.transform.localScale.y:F2}");

autoAnimate.OnDrawGizmos();
triggerUp.OnDrawGizmos();

ctrlAltDel.OnTriggerEnter(playerCollider);
crash.OnTriggerEnter(playerCollider);
