// Loads scenes through play/'s scene code and steps the frames, 60 a second, as the start does.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    /// <summary>
    /// Replaced on each Load, and Console output is redirected into it, so scene names, text and
    /// sounds are gathered per test; Debug.Log writes to stderr and is not caught.
    /// </summary>
    public static StringWriter Output;

    public static void Load(string scene, int currlevel)
    {
        // Set before the build, so scene scripts read it when they start; the one frame after the
        // build runs every Start.
        PlayerPrefs.SetInt("currlevel", currlevel);
        Output = new StringWriter();
        System.Console.SetOut(Output);
        Engine.BuildScene = Scenes.Build;
        Engine.Load(scene);
        Engine.Frame(1 / 60f);
    }

    /// <summary>
    /// Keys go on the first frame only; 0.5 seconds gives that frame plus about 29 more as t steps
    /// from 1/60.
    /// </summary>
    public static void Run(float seconds, params KeyCode[] keys)
    {
        Engine.Frame(1 / 60f, keys);
        for (float t = 1 / 60f; t < seconds; t += 1 / 60f) { Engine.Frame(1 / 60f); }
    }

    // Runs until the condition holds, for at most the given seconds.
    public static bool RunUntil(System.Func<bool> condition, float seconds)
    {
        // The condition is checked before each frame and once more at the end; zero seconds checks
        // once with no frame.
        for (float t = 0; t < seconds; t += 1 / 60f)
        {
            if (condition()) { return true; }
            Engine.Frame(1 / 60f);
        }
        return condition();
    }

    public static void Type(string word)
    {
        // Enum.Parse is case-sensitive, so only capital letters map onto KeyCode names.
        foreach (char letter in word) { Engine.Frame(1 / 60f, System.Enum.Parse<KeyCode>(letter.ToString())); }
    }

    public static GameObject[] Named(string name)
    {
        // Tagged objects such as the player, restart sign and aliens are never found here.
        return GameObject.FindGameObjectsWithTag("Untagged").Where(o => o.name == name).ToArray();
    }

    public static GoalText Word(string move) { return Named(move + " typed")[0].GetComponent<GoalText>(); }

    public static GuyScript Player { get { return GameObject.FindGameObjectsWithTag("Player")[0].GetComponent<GuyScript>(); } }

    public static string[] Lines { get { return Output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).ToArray(); } }

    // Asserts that the lines stand in the output in this order.
    public static void InOrder(params string[] expected)
    {
        int at = 0;
        foreach (string line in Lines)
        {
            // Other lines may lie between the expected ones.
            if (at < expected.Length && line == expected[at]) { at++; }
        }
        Assert.True(at == expected.Length, "missing in order: " + (at < expected.Length ? expected[at] : "") + "\n" + Output);
    }
}
