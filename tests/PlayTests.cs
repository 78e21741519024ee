/*
 * Tests gameplay components in a freshly loaded scene: a trap trigger, an animated image, the
 * music setter, the objective line, the pallet counter and the timer. Time.StepFrame advances game
 * time and runs a frame, so most checks follow a step. Components made with Scene.Create have
 * their fields set before Awake, as a scene load would set them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Audio;
using WelbeVel.Timers;
using WelbeVel.UI;
using Xunit;
using Object = UnityEngine.Object;

public class PlayTests : SceneTest
{
    private readonly GameScene _scene = LoadScene();

    [Theory]
    [InlineData("Player", false)]
    [InlineData("Enemy", true)]
    public void TriggerDestroysItsOwnObjectOnlyForTheTagMask(string tag, bool survives)
    {
        Collider other = new GameObject("Other") { tag = tag }.AddComponent<Collider>();

        _scene.Trap.gameObject.SendMessage("OnTriggerEnter", other);

        // A destroyed GameObject converts to false. A Player tag destroys the trap and Enemy does
        // not; the other object survives in both cases.
        Assert.Equal(survives, (bool)_scene.Trap.gameObject);
        Assert.True(other.gameObject);
    }

    [Fact]
    public void GifShowsTheFrameOfTheGameTimeOnTheParentImage()
    {
        for (int i = 0; i < 4; i++) {
            Time.StepFrame(0.13f);
            // Example: at game time 0.39, (int)3.9 is 3 and 3 % 3 is 0, so the first of the three
            // frames is expected.
            Assert.Same(_scene.GifFrames[(int)(Time.time * 10) % 3], _scene.GifImage.sprite);
        }
    }

    [Fact]
    public void MusicSetterPlaysItsClipLoopedOnlyWhenItHasOne()
    {
        AudioClip clip = _scene.Music.clip;
        // Clearing the clip before the first frame means no AudioManager appears.
        _scene.Music.clip = null;
        Time.StepFrame(0.1f);
        Assert.Null(Object.FindObjectOfType<AudioManager>());

        // A new setter that has a clip makes the manager play that clip, looped and at volume 1.
        Scene.Create<MusicSetter>("Music", m => m.clip = clip);
        Time.StepFrame(0.1f);

        AudioSource source = Object.FindObjectOfType<AudioManager>().GetComponent<AudioSource>();
        Assert.Same(clip, source.clip);
        Assert.True(source.isPlaying && source.loop);
        Assert.Equal(1f, source.volume);
    }

    [Fact]
    public void ObjectiveShowsTheLineFromThePlayerWhileActive()
    {
        _scene.Objective.ObjectiveStateChanged(MissionObjectiveState.Active);
        Time.StepFrame(0.1f);
        Assert.True(_scene.Line.enabled);
        // The line runs from the player at x 1 to the objective at x 10.
        Assert.Equal(1f, _scene.Line.GetPosition(0).x);
        Assert.Equal(10f, _scene.Line.GetPosition(1).x);

        foreach (MissionObjectiveState hiding in new[] { MissionObjectiveState.Complete, MissionObjectiveState.None }) {
            // The objective is made active again before each hiding state, so both Complete and
            // None are checked from a visible line.
            _scene.Objective.ObjectiveStateChanged(MissionObjectiveState.Active);
            _scene.Objective.ObjectiveStateChanged(hiding);
            Time.StepFrame(0.1f);
            Assert.False(_scene.Line.enabled);
        }
    }

    [Fact]
    public void PalletCounterCountsEachPlacedIdOnceOnTheHud()
    {
        Time.StepFrame(0.1f);
        // Before anything is placed, the HUD shows 0 of the scene's maximum of 5.
        Assert.Equal("0/5", _scene.PalletText.text);

        _scene.Pallets.OnPalletPlaced(1);
        _scene.Pallets.OnPalletPlaced(2);
        _scene.Pallets.OnPalletPlaced(1);
        // Placing id 1 a second time and removing id 9, which was never placed, change nothing, so
        // the count is 2.
        _scene.Pallets.OnPalletRemoved(9);
        Assert.Equal("2/5", _scene.PalletText.text);

        _scene.Pallets.OnPalletRemoved(2);
        Assert.Equal("1/5", _scene.PalletText.text);
    }

    [Fact]
    public void PalletRootChildrenCountAsPlacedAndAsTheMaximum()
    {
        Transform root = new GameObject("Pallets").transform;
        for (int i = 0; i < 3; i++) new GameObject("Pallet").transform.SetParent(root, false);
        GameObject prefab = Scene.Create<DisplayTextSetter>("RootPalletUI").gameObject;
        // A root with three children counts them as placed and as the maximum, and the HUD is
        // cloned under the scene's Aux transform.
        Scene.Create<PalletCounter>("RootCounter", p => {
            Scene.Set(p, "_palletRoot", root);
            Scene.Set(p, "_uiPrefab", prefab);
        });
        Time.StepFrame(0.1f);

        Assert.Equal("3/3", _scene.Aux.FindChild("RootPalletUI(Clone)").GetComponent<Text>().text);
    }

    [Fact]
    public void TimerPausesAndResumesFromTheKeptTime()
    {
        List<string> events = new List<string>();
        TimerBase timer = _scene.Timer;
        // Set before the first frame, so the timer starts on frame 336 and raises started and then
        // elapsed there.
        Scene.Set(timer, "_startAutomaticly", true);
        (timer.OnTimerStarted = new TimerStartedEvent()).AddListener(e => events.Add("started"));
        (timer.OnTimerStopped = new TimerStoppedEvent()).AddListener(e => events.Add("stopped"));
        (timer.OnTimerReset = new TimerResetEvent()).AddListener(() => events.Add("reset"));
        (timer.OnTimerElapsedTime = new TimerElapsedTimeEvent()).AddListener(e => events.Add("elapsed"));
        // Formatted times are strings, so they go straight into the list; any time under a second
        // shows as 00:00.
        timer.OnTimerFormattedElapsedTime.AddListener(events.Add);
        TimeSpan wait = TimeSpan.FromMilliseconds(40);

        Time.StepFrame(0.1f);
        Thread.Sleep(wait);
        Time.StepFrame(0.1f);
        // StartTimer on a running timer pauses it and raises stopped; the frame at 342 then adds
        // nothing and the time stays fixed.
        timer.StartTimer();
        TimeSpan paused = timer.CurrentElapsedTime;
        Thread.Sleep(wait);
        Time.StepFrame(0.1f);
        Assert.True(paused >= wait);
        Assert.Equal(paused, timer.CurrentElapsedTime);

        // A second StartTimer resumes from the kept time, so the total is at least paused plus the
        // wait.
        timer.StartTimer();
        Thread.Sleep(wait);
        Time.StepFrame(0.1f);
        Assert.True(timer.CurrentElapsedTime >= paused + wait);

        // Reset sets the time to zero and raises only reset, with no stopped event.
        timer.ResetTimer();
        Assert.Equal(TimeSpan.Zero, timer.CurrentElapsedTime);
        Assert.Equal(new[] { "started", "elapsed", "00:00", "elapsed", "00:00", "stopped", "started", "elapsed", "00:00", "reset" }, events);
    }
}
