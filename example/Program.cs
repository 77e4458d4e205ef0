// Plays the host's part for one level: the scene's objects, its frames and the player's hits.
using System;
using System.Linq;
using UnityEngine;

// This is the same skin of eleven empty styles that the tests give Timer.
var timer = new Timer { style = new GUISkin { customStyles = Enumerable.Range(0, 11).Select(i => new GUIStyle()).ToArray() } };
new Global().SendMessage("Awake");
timer.SendMessage("Awake");
// The first two arguments are the targets, and each later one is "seconds:kind"; "2.5:kill" adds a
// kill once Time.time reaches 2.5, and any other kind adds a headshot.
Global.targetKill = int.Parse(args[0]);
Global.targetHeadShots = int.Parse(args[1]);
Global.useTimer = true;
timer.SendMessage("Start");
var hits = args.Skip(2).Select(a => a.Split(':')).ToList();
// The loop ends on clearing, on game over, or after 15 simulated seconds.
while(!Global.isGameOver && !Global.isSuccess && Time.time < 15) {
    Time.deltaTime = 0.25f;
    Time.time += 0.25f;
    foreach(var hit in hits.FindAll(h => float.Parse(h[0]) <= Time.time)) {
        hits.Remove(hit);
        if(hit[1] == "kill") Global.totalKill++; else Global.headShots++;
    }
    // This is the same per-frame order as the tests' Play: Update, then due Invoke calls, then
    // OnGUI.
    timer.SendMessage("Update");
    timer.RunDueInvokes();
    timer.SendMessage("OnGUI");
}
Console.WriteLine(Global.isSuccess ? "Level cleared" : Global.isGameOver ? "Game over" : "Not ended");
Console.WriteLine("unlockLevel: " + PlayerPrefs.GetInt("unlockLevel", 1));
