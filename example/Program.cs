/*
 * Entry point and shared frame runner for the example scenes. Main picks a scene by its first
 * argument from the scenes table, checks requiredInput, and passes the remaining arguments to the
 * scene method. Every scene then advances the engine only through RunFrames, which hands the host
 * a fixed 1/60 s step. Three small scenes live here too: singleton compares two Instance reads and
 * shows what a public constructor leads to, temp looks objects up through a placed TempGameObject,
 * and cursor presses and releases the mouse and prints the cursor texture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part: builds a scene's objects in code, runs frames, performs the user's clicks and
/// prints what a player would see. Usage: dotnet run --project example -- &lt;scene&gt; [input]
/// </summary>
internal static partial class Program
{
    /// <summary>
    /// One frame at 60 frames per second.
    /// </summary>
    internal const float Frame = 1f / 60;

    /// <summary>
    /// Maps a scene's command-line name to its method; its keys are also the list printed on
    /// missing or unknown input.
    /// </summary>
    private static readonly Dictionary<string, Action<string[]>> scenes = new Dictionary<string, Action<string[]>>
    {
        { "singleton", SingletonScene },
        { "temp", TempScene },
        { "cursor", CursorScene },
        { "simple-video", SimpleVideoScene },
        { "video-controller", VideoControllerScene },
        { "level", LevelScene },
        { "scroll", ScrollScene },
    };

    /// <summary>
    /// The input of each scene that cannot run without one.
    /// </summary>
    private static readonly Dictionary<string, string> requiredInput = new Dictionary<string, string>
    {
        { "simple-video", "example/clip.y4m" },
        { "video-controller", "example/clip.y4m [more.y4m...]" },
        { "scroll", "example/scroll.lua" },
    };

    private static int Main(string[] args)
    {
        if (args.Length == 0 || !scenes.ContainsKey(args[0]))
        {
            Console.WriteLine("scenes: " + string.Join(", ", scenes.Keys));
            // Without arguments the list serves as help and exits 0; an unknown scene name exits
            // 1.
            return args.Length == 0 ? 0 : 1;
        }
        // Only a lone scene name is rejected here; with any extra argument the scene can rely on
        // args[0] after the Skip below.
        if (args.Length == 1 && requiredInput.ContainsKey(args[0]))
        {
            Console.WriteLine("usage: dotnet run --project example -- " + args[0] + " " + requiredInput[args[0]]);
            return 1;
        }
        // Skip(1) drops the scene name, so args[0] inside a scene is its first input.
        scenes[args[0]](args.Skip(1).ToArray());
        return 0;
    }

    internal static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Every frame gets the same fixed step, so a frame count in the scenes divided by 60
            // gives seconds; a count of 0 or less runs no frame.
            Host.RunFrame(Frame);
        }
    }

    private static void SingletonScene(string[] args)
    {
        GameSettings first = GameSettings.Instance;
        GameSettings second = GameSettings.Instance;
        // The two Instance reads are compared by reference, then initCount shows how many times
        // Init ran across them.
        Console.WriteLine("GameSettings.Instance twice, same object: " + ReferenceEquals(first, second));
        Console.WriteLine("Init ran " + first.initCount + " time(s)");
        // Reading PublicSettings.Instance is wrapped so an exception from it prints its message
        // instead of ending the program.
        try
        {
            Console.WriteLine(PublicSettings.Instance);
        }
        catch (Exception e)
        {
            Console.WriteLine("PublicSettings.Instance: " + e.Message);
        }
    }

    private static void TempScene(string[] args)
    {
        GameObject cubeParent = new GameObject("CubeParent");
        foreach (string name in new[] { "Cube", "Sphere", "Capsule" })
        {
            new GameObject(name).transform.SetParent(cubeParent.transform);
        }
        GameObject placed = new GameObject("PlacedTemp");
        // Inactive while objectList is filled, so the component's start-up code sees the full list
        // when the object is activated.
        placed.SetActive(false);
        TempGameObject placedTemp = placed.AddComponent<TempGameObject>();
        placedTemp.objectList = new List<GameObject>();
        for (int i = 0; i < cubeParent.transform.childCount; i++)
        {
            placedTemp.objectList.Add(cubeParent.transform.GetChild(i).gameObject);
        }
        placed.SetActive(true);

        // Read after the placed component exists, so the comparison below shows whether Instance
        // returns that one rather than a new one.
        TempGameObject temp = TempGameObject.Instance;
        Console.WriteLine("placed TempGameObject kept, with its list of " + temp.objectList.Count + ": " + (temp == placedTemp));
        Console.WriteLine("Instance is on the object named " + temp.gameObject.name);
        Console.WriteLine("found again on the next call: " + (TempGameObject.Instance == temp));

        // The defaults include Cylinder, which is not among CubeParent's children, to show a
        // lookup of a missing name.
        foreach (string name in args.Length > 0 ? args : new[] { "Cube", "Capsule", "Cylinder" })
        {
            GameObject found = temp.GetGameObj(name);
            Console.WriteLine("GetGameObj(\"" + name + "\"): " + (found == null ? "null" : found.name + " under " + found.transform.parent.name));
        }
    }

    private static void CursorScene(string[] args)
    {
        GameObject gameObject = new GameObject("Cursor");
        // The textures are assigned before activation, so the component starts with both set.
        gameObject.SetActive(false);
        MouseDownOn mouse = gameObject.AddComponent<MouseDownOn>();
        mouse.normal = new Texture2D(32, 32) { name = "normal" };
        mouse.down = new Texture2D(32, 32) { name = "down" };
        gameObject.SetActive(true);
        RunFrames(1);
        Console.WriteLine("cursor at start: " + CursorName());

        // Each press or release is followed by one frame so the component's Update sees the new
        // button state before the cursor is printed.
        Input.PressMouseButton(0);
        RunFrames(1);
        Console.WriteLine("left button pressed: " + CursorName());
        RunFrames(10);
        Console.WriteLine("held for 10 frames: " + CursorName());
        Input.ReleaseMouseButton(0);
        RunFrames(1);
        Console.WriteLine("left button released: " + CursorName());

        // Unity calls no Update on a disabled behaviour, so this last press shows the cursor the
        // component leaves in place.
        mouse.enabled = false;
        Input.PressMouseButton(0);
        RunFrames(1);
        Console.WriteLine("component disabled, left button pressed: " + CursorName());
    }

    private static string CursorName()
    {
        // A null Cursor.texture means the system cursor is in use.
        return UnityEngine.Cursor.texture == null ? "system default" : UnityEngine.Cursor.texture.name;
    }
}

/// <summary>
/// A caller's singleton, with the non-public constructor that Singleton needs.
/// </summary>
internal class GameSettings : Singleton<GameSettings>
{
    /// <summary>
    /// Incremented by Init and printed by the singleton scene.
    /// </summary>
    public int initCount;

    private GameSettings()
    {
    }

    protected override void Init()
    {
        initCount++;
    }
}

/// <summary>
/// A singleton written with only a public constructor.
/// </summary>
internal class PublicSettings : Singleton<PublicSettings>
{
    public PublicSettings()
    {
    }
}
