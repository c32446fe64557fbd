using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from the scene freshly loaded by the example, with the lessons' static state
// (the tempo and the lesson chosen, which outlive a scene) back where the app starts it.
public abstract class SceneTest : IDisposable
{
    /// <summary>
    /// Kept so Dispose can put the console back for the next test.
    /// </summary>
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Program.LoadScene();
        foreach (string lessonClass in new[] { "Lesson", "Lessonsnare" })
        {
            // stopL keeps the lesson chosen, so curL is cleared separately below.
            Click(lessonClass, "stopL");
            Click(lessonClass, "setTempo2");
        }
        Lesson.curL = Lessonsnare.curL = string.Empty;
        // Redirected only after setup, so the setup clicks' output stays out of Lines().
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected static void Click(string className, string method, params object[] arguments)
    {
        // Click returns false for a button that doesn't exist; the assert turns that into a
        // failure.
        Assert.True(Program.Click(className, method, arguments), "no such button: " + className + "." + method);
    }

    protected static void AssertActive(bool active, params string[] names)
    {
        foreach (string name in names)
        {
            Assert.True(GameObject.Find(name).activeSelf == active, name + (active ? " is off" : " is on"));
        }
    }

    // The LO- and LO2- objects that are lit, in the scene's order.
    protected static string[] Lit()
    {
        // The prefix "LO" covers both the LO- and the LO2- objects.
        return Engine.objects.Where(obj => obj.activeSelf && obj.name.StartsWith("LO")).Select(obj => obj.name).ToArray();
    }

    protected string[] Lines()
    {
        // RemoveEmptyEntries drops the empty entry after the final newline, and empty output gives
        // an empty array.
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    // The objects that got a pointer-down since the output was last cleared.
    protected string[] PointerDowns()
    {
        return Lines().Where(line => line.StartsWith("pointer down on ")).Select(line => line.Substring("pointer down on ".Length)).ToArray();
    }
}
