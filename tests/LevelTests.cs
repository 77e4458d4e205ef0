/*
 * Drives Global and Timer through the host's Awake, Start and quarter-second frame sequence, then
 * checks reset, countdown, pause, game over, clearing with unlocking, and the label's colour and
 * blinking. xUnit builds a new instance for each test, so the constructor restores targets of 3
 * kills and 1 headshot, sets level 1 as both selected and unlocked, and captures what GUI.Label
 * prints.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Global and Timer share static state, so every test stays in this one class.
public class LevelTests
{
    /// <summary>
    /// The targetTime of 0 does not last: the last test expects 10 after Start even when no frame
    /// runs.
    /// </summary>
    Timer timer = new Timer { targetTime = 0, style = new GUISkin { customStyles = Enumerable.Range(0, 11).Select(i => new GUIStyle()).ToArray() } };
    StringWriter screen = new StringWriter();

    public LevelTests() {
        new Global().SendMessage("Awake");
        timer.SendMessage("Awake");
        Global.targetKill = 3;
        Global.targetHeadShots = 1;
        Global.useTimer = true;
        timer.SendMessage("Start");
        PlayerPrefs.SetInt("selectedLevel", 1);
        PlayerPrefs.SetInt("unlockLevel", 1);
        Console.SetOut(screen);
    }

    // Frames of a quarter second, as the host runs them.
    void Play(float seconds) {
        for(float t = 0; t < seconds; t += 0.25f) {
            Time.deltaTime = 0.25f;
            Time.time += 0.25f;
            timer.SendMessage("Update");
            timer.RunDueInvokes();
            timer.SendMessage("OnGUI");
        }
    }

    [Fact]
    public void AwakeResetsTheLevelButKeepsItsTargets() {
        Global.score = Global.totalKill = Global.headShots = 2;
        Global.isPause = Global.isGameOver = Global.isSuccess = Global.genObjs = true;
        Global.objGenerateTime = 3;
        new Global().SendMessage("Awake");
        Assert.Equal(0, Global.score + Global.totalKill + Global.headShots);
        Assert.False(Global.isPause || Global.isGameOver || Global.isSuccess || Global.useTimer || Global.genObjs);
        Assert.Equal((3, 1, 3f), (Global.targetKill, Global.targetHeadShots, Global.objGenerateTime));
    }

    [Fact]
    public void TimeRunsOutIntoGameOverWhileATargetIsUnmet() {
        Global.totalKill = 3;
        // The kill target is met but the headshot target is not, so 16 frames of 0.25 take
        // targetTime from 10 to 6.
        Play(4);
        Assert.Equal(6, timer.targetTime);
        Global.isPause = true;
        Play(1);
        Assert.Equal(6, timer.targetTime);
        Global.isPause = false;
        // Seven seconds overrun the 6 left, and targetTime is expected to stop at 0 rather than go
        // negative.
        Play(7);
        Assert.Equal(0, timer.targetTime);
        Assert.True(Global.isGameOver);
        Assert.False(Global.isSuccess);
        Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel", 1));
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(3, 3)]
    public void MeetingBothTargetsClearsTheLevelAndUnlocksTheNextOnlyFromTheHighest(int unlocked, int unlockedAfter) {
        PlayerPrefs.SetInt("unlockLevel", unlocked);
        Global.totalKill = 3;
        Global.headShots = 1;
        // One frame meets both targets; unlockLevel rises to 2 only because it equals
        // selectedLevel 1, and at 3 it stays.
        Play(0.25f);
        Assert.True(Global.isSuccess);
        Assert.False(Global.isGameOver);
        Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("unlockLevel", 1));
        Play(1);
        // The single frame took 0.25 off 10, and the countdown stays frozen after clearing.
        Assert.Equal(9.75f, timer.targetTime);
    }

    [Fact]
    public void LabelTurnsRedAndBlinksInTheLastSixSeconds() {
        Play(3.75f);
        // 15 frames leave 6.25, which is shown as 6 in cyan.
        Assert.EndsWith("Time Left: 6 (cyan)\n", screen.ToString());
        screen.GetStringBuilder().Clear();
        Play(1.25f);
        // Five frames end at 5.0 but print only two red lines, so the label is left out on some
        // frames.
        Assert.Equal("Time Left: 5 (red)\nTime Left: 5 (red)\n", screen.ToString());
    }

    [Fact]
    public void NothingRunsOrDrawsWithoutAKillTargetOrTheTimer() {
        Global.targetKill = 0;
        Play(1);
        Global.targetKill = 3;
        Global.useTimer = false;
        Play(1);
        Assert.Equal("", screen.ToString());
        Assert.Equal(10, timer.targetTime);
    }
}
