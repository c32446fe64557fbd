/*
 * Chooses lessons on a freshly loaded scene, lets game time pass, and checks which LO- drum
 * objects are lit, which got a pointer-down, and which buttons and overlays show. Pointer-downs
 * are read back from the captured output, so several tests clear it before a wait to count only
 * that wait. Each wait runs as fixed steps of 0.02 s.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Lesson and Lessonsnare offer the same buttons: each test runs for both.
public class LessonTests : SceneTest
{
    [Theory, InlineData("Lesson"), InlineData("Lessonsnare")]
    public void LessonClosesTheMenusAndPlaysEachDrumOnTheBeat(string lessonClass)
    {
        Click(lessonClass, "setLesson1");
        AssertActive(false, "CustomMenu.subMenu", "CustomMenu.customizationMenu", "CustomMenu.lessonsMenu");
        AssertActive(true, "Block-canvas");
        // 1.05 s runs 53 fixed steps, the ceiling of 52.5. In that time the test expects four
        // hi-hats, one snare and then one bass.
        Engine.Wait(1.05);
        Assert.Equal(4, PointerDowns().Count(name => name == "LO-Hihat"));
        Assert.Equal(new[] { "LO-Snare", "LO-Bass1" }, PointerDowns().Where(name => name != "LO-Hihat"));
        // Lit lists objects in the order they were made, which follows the drum list, so Bass1
        // comes before Hihat whatever order they lit in.
        Assert.Equal(new[] { "LO-Bass1", "LO-Hihat" }, Lit());
        Assert.Contains("analytics event: Lesson, 1", Lines());
    }

    [Theory, InlineData("Lesson"), InlineData("Lessonsnare")]
    public void TempoSetsTheBeatAndShowsItsButton(string lessonClass)
    {
        List<int> hihats = new List<int>();
        for (int tempo = 1; tempo <= 3; tempo++)
        {
            Click(lessonClass, "stopL");
            Click(lessonClass, "setLesson1");
            Click(lessonClass, "setTempo" + tempo);
            // Clearing here drops the clicks' output, so only the 1.9 s wait (95 steps) is
            // counted. Tempos 1, 2 and 3 are expected to give 3, 6 and 12 hi-hats.
            output.GetStringBuilder().Clear();
            Engine.Wait(1.9);
            AssertActive(true, lessonClass + ".buttonTempo" + tempo);
            Assert.Equal(1, Engine.objects.Count(obj => obj.activeSelf && obj.name.StartsWith(lessonClass + ".buttonTempo")));
            hihats.Add(PointerDowns().Count(name => name == "LO-Hihat"));
        }
        Assert.Equal(new[] { 3, 6, 12 }, hihats);
    }

    [Theory, InlineData("Lesson"), InlineData("Lessonsnare")]
    public void SoundOffStillLightsTheDrumsButSendsNoPointerDown(string lessonClass)
    {
        Click(lessonClass, "setLesson1");
        Click(lessonClass, "mute");
        AssertActive(false, "Block-canvas");
        Engine.Wait(0.1);
        Assert.Equal(new[] { "LO-Snare", "LO-Hihat" }, Lit());
        Assert.Empty(PointerDowns());
        AssertActive(true, lessonClass + ".buttonMuteOff");
        AssertActive(false, lessonClass + ".buttonMuteOn");

        Click(lessonClass, "muteOff");
        AssertActive(true, "Block-canvas");
        // A third of a second becomes 17 steps (0.34 s), the ceiling of 16.67.
        Engine.Wait(1 / 3.0);
        Assert.Equal(new[] { "LO-Hihat" }, PointerDowns());
        AssertActive(true, lessonClass + ".buttonMuteOn");
        AssertActive(false, lessonClass + ".buttonMuteOff");
    }

    [Theory, InlineData("Lesson"), InlineData("Lessonsnare")]
    public void StopTurnsTheLightsOffAndResumeStartsAgainFromTheFirstFrame(string lessonClass)
    {
        Click(lessonClass, "setLesson1");
        Engine.Wait(0.5);
        Click(lessonClass, "stopL");
        Assert.Empty(Lit());
        AssertActive(false, "Block-canvas");
        output.GetStringBuilder().Clear();
        Engine.Wait(1);
        Assert.Empty(PointerDowns());
        Assert.Empty(Lit());
        AssertActive(true, lessonClass + ".lessonPlay");
        AssertActive(false, lessonClass + ".lessonStop");

        Click(lessonClass, "resumeL");
        Engine.Wait(0.1);
        Assert.Equal(new[] { "LO-Snare", "LO-Hihat" }, Lit());
        AssertActive(true, "Block-canvas", lessonClass + ".lessonStop");
    }

    // Lesson 7, frame by frame and round again: Lesson's plays the ride where Lessonsnare's plays the splash.
    [Theory, InlineData("Lesson", "LO-Ride"), InlineData("Lessonsnare", "LO-Splash")]
    public void EachFrameLightsItsDrumsAndTheFramesLoop(string lessonClass, string ride)
    {
        // Each row is in drum-list order, because Lit reports in that order. The test expects the
        // same row from the pointer-downs.
        string[][] frames = { new[] { "LO-Bass1", "LO-Cowbell" }, new[] { ride }, new[] { "LO-Cowbell" }, new[] { ride },
            new[] { "LO-Snare", "LO-Cowbell" }, new[] { "LO-Prehod3", ride }, new[] { "LO-Cowbell" }, new[] { "LO-Prehod3", ride } };
        Click(lessonClass, "setLesson7");
        Engine.Wait(0.1);
        // Nine passes over eight frames: the last checks frame 8 % 8 = 0, that is, the lesson is
        // back at its first frame after the eighth.
        for (int frame = 0; frame <= frames.Length; frame++)
        {
            Assert.Equal(frames[frame % frames.Length], Lit());
            Assert.Equal(frames[frame % frames.Length], PointerDowns());
            output.GetStringBuilder().Clear();
            Engine.Wait(1 / 3.0);
        }
    }

    [Theory, InlineData("Lesson"), InlineData("Lessonsnare")]
    public void ResumeWithNoLessonChosenDoesNothing(string lessonClass)
    {
        Click(lessonClass, "resumeL");
        Engine.Wait(1);
        Assert.Empty(Lit());
        AssertActive(false, "Block-canvas", lessonClass + ".lessonPlay", lessonClass + ".lessonStop");
        // With no lesson chosen, not even an analytics line or a pointer-down is expected.
        Assert.Empty(Lines());
    }
}
