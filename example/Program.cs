// The host's part, which Unity and the scene do in the app: it loads the scene, runs Start and game time
// on the stand-in's clock, and clicks the buttons named on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Lesson.Start finds "LO-" and "LO2-" plus each of these names; the order here only sets the
    /// order of output.
    /// </summary>
    static readonly string[] drums = { "Floor", "Bass1", "Bass2", "Snare", "Prehod1", "Prehod2", "Prehod3",
        "Hihat", "Crash", "Ride", "Hihat-open", "Splash", "Cowbell", "Sticks" };

    // Loads the one scene: an object for each component, the objects its fields are handed and the ones
    // the scripts look up by name; then each component's Start runs once.
    public static void LoadScene()
    {
        Engine.Clear();
        // Indexes 0 and 5 are read below. Each object is named after its class, which is how Click
        // finds the component.
        MonoBehaviour[] components = { new GameObject("CustomMenu").AddComponent<CustomMenu>(), new GameObject("Lesson").AddComponent<Lesson>(),
            new GameObject("Lessonsnare").AddComponent<Lessonsnare>(), new GameObject("GameController").AddComponent<GameController>(),
            new GameObject("FBmisc").AddComponent<FBmisc>(), new GameObject("GoogleAnalyticsV4").AddComponent<GoogleAnalyticsV4>() };
        GameObject customMenu = components[0].gameObject;
        GoogleAnalyticsV4 googleAnalytics = (GoogleAnalyticsV4)components[5];
        foreach (MonoBehaviour component in components)
        {
            // Static fields such as Lesson.blockCanvas are left for Start to find by name.
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.FieldType == typeof(GoogleAnalyticsV4))
                {
                    field.SetValue(component, googleAnalytics);
                }
                else if (field.Name == "cMenu")
                {
                    field.SetValue(component, customMenu);
                }
                else if (field.FieldType == typeof(GameObject))
                {
                    field.SetValue(component, new GameObject(component.GetType().Name + "." + field.Name));
                }
            }
        }
        // Lesson.Start calls SetActive on this object without a null check.
        new GameObject("Block-canvas");
        foreach (string drum in drums)
        {
            new GameObject("LO-" + drum);
            new GameObject("LO2-" + drum);
        }
        Engine.Start();
    }

    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        LoadScene();
        Console.WriteLine(string.Join(" ", Engine.objects.Where(obj => obj.activeSelf).Select(obj => "+" + obj.name)));
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Matched to objects by position, so a command must not add objects.
            bool[] wasActive = Engine.objects.Select(obj => obj.activeSelf).ToArray();
            Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), line);
            // Only changes are printed: "+name" is now active, "-name" now inactive, and the line
            // is empty when nothing changed.
            Console.WriteLine(string.Join(" ", Engine.objects.Where((obj, i) => obj.activeSelf != wasActive[i])
                .Select(obj => (obj.activeSelf ? "+" : "-") + obj.name)));
        }
    }

    // `wait SECONDS`, or `Class.method` with an optional true or false: a click on the button wired to it.
    static void Run(string[] words, string line)
    {
        double seconds;
        bool value;
        if (words.Length == 0)
        {
            return;
        }
        // The number is read in the invariant culture, so "wait 0,5" is reported as no such
        // button.
        if (words.Length == 2 && words[0] == "wait" && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            Engine.Wait(seconds);
            return;
        }
        int dot = words[0].IndexOf('.');
        // A second word must parse as a bool, in any case; anything else gives null and is
        // reported below.
        object[] arguments = words.Length == 1 ? new object[0] : words.Length == 2 && bool.TryParse(words[1], out value) ? new object[] { value } : null;
        if (dot <= 0 || arguments == null || !Click(words[0].Substring(0, dot), words[0].Substring(dot + 1), arguments))
        {
            Console.WriteLine("no such button: " + line);
        }
    }

    // A click on a button wired to that public method of the scene's component of that class; false when there is none.
    public static bool Click(string className, string methodName, params object[] arguments)
    {
        GameObject target = GameObject.Find(className);
        MonoBehaviour component = target ? target.GetComponent<MonoBehaviour>() : null;
        // DeclaredOnly keeps inherited methods such as Invoke from being clicked.
        MethodInfo method = component ? component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) : null;
        // Types must match exactly, so true reaches only a method with one bool parameter.
        if (method == null || !method.GetParameters().Select(parameter => parameter.ParameterType).SequenceEqual(arguments.Select(argument => argument.GetType())))
        {
            return false;
        }
        method.Invoke(component, arguments);
        return true;
    }
}
