// The host: plays the Unity player's part. Registers the two scenes, loads scene 0, then reads one
// command a line from standard input until "quit", Application.Quit or the end of input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        // One frame runs before any input is read; Engine.Frame carries out a pending scene load
        // at its end, so the Home objects exist for the first command, though their Start comes
        // only on the next frame.
        Engine.Frame();
        string line;
        // Engine.Quit is tested before ReadLine, so no line is consumed after a quit; Trim lets a
        // padded "quit" end the loop too.
        while (!Engine.Quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Runs of spaces give no empty words, and a blank line gives no words at all and is
            // skipped; tabs stay inside words.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0) Command(words);
        }
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same under any locale; a word that is not a number
    /// throws, and nothing here catches it.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static void Command(string[] words)
    {
        // The when guards check the word count, so a known command with too few or too many words
        // falls to default, as does key with anything but escape.
        switch (words[0])
        {
            case "wait" when words.Length == 2:
                // Engine.Run rounds seconds times 60 to whole frames: "wait 0.5" runs 30 frames,
                // "wait 0.001" none.
                Engine.Run(Number(words[1]));
                break;
            case "tap" when words.Length >= 2:
                // All words after the target are rejoined into one argument: "tap T.M" passes
                // none, "tap T.M 3" passes "3".
                Tap(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
                Engine.Frame();
                break;
            case "key" when words.Length == 2 && words[1] == "escape":
                // The key is only queued; the Frame that follows makes it a key-down for that one
                // frame.
                Engine.PressKey(KeyCode.Escape);
                Engine.Frame();
                break;
            case "drag" when words.Length == 5:
                Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "axis" when words.Length == 3:
                // The values are stored and last until the next axis command; no frame runs here,
                // so they act from the next wait, tap or drag.
                Engine.SetAxis("Horizontal", Number(words[1]));
                Engine.SetAxis("Vertical", Number(words[2]));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + string.Join(" ", words));
                break;
        }
    }

    /// <summary>What a UI button does: calls that public method of the scene's component of that type.</summary>
    static void Tap(string target, string argument)
    {
        string[] parts = target.Split('.');
        // Anything but exactly one dot leaves type null, which is reported as not found; the type
        // is looked up by full name in the assembly that holds Home.
        Type type = parts.Length == 2 ? typeof(Home).Assembly.GetType(parts[0]) : null;
        // Passing true also finds components on inactive objects, so a hidden screen's script can
        // still be called.
        Object component = type == null ? null : Object.FindObjectOfType(type, true);
        // An argument that parses as an int is passed as an int, any other as a string: "3" gives
        // 3, "3.5" gives "3.5".
        object[] args = argument == null ? new object[0] : int.TryParse(argument, out int n) ? new object[] { n } : new object[] { argument };
        // Parameter types must match the argument's type exactly, so a method taking float or long
        // is not found for "3".
        MethodInfo method = type?.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null);
        if (component == null || method == null)
        {
            Console.WriteLine("no " + target + (argument == null ? "" : " taking " + argument) + " in this scene");
            return;
        }
        // An exception from the called method goes to standard error and the host goes on; the
        // caller runs the frame afterwards.
        try { method.Invoke(component, args); }
        catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
    }

    /// <summary>Touches the screen at (x1,y1), moves to (x2,y2) over half a second and lets go.</summary>
    public static void Drag(float x1, float y1, float x2, float y2)
    {
        // Positions for i = 0 to 30 take one 1/60 s frame each, 30 steps making half a second:
        // from (0,0) to (300,0) the touch moves 10 pixels a frame, and the first frame is a fresh
        // press if the button was up before.
        for (int i = 0; i <= 30; i++)
        {
            Engine.SetMouse(new Vector3(x1 + (x2 - x1) * i / 30, y1 + (y2 - y1) * i / 30, 0), true);
            Engine.Frame();
        }
        // The release gets a frame of its own, so scripts see the button go up at the end point.
        Engine.SetMouse(new Vector3(x2, y2, 0), false);
        Engine.Frame();
    }

    /// <summary>
    /// Joins names from the root down, e.g. "Level/Player1"; names need not be unique, so two
    /// objects can print the same path.
    /// </summary>
    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

    /// <summary>
    /// At most three decimals, no trailing zeros: 0.5 gives "0.5", 1 gives "1", 0.12345 gives
    /// "0.123".
    /// </summary>
    static string Format(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }

    /// <summary>Each active, enabled Text, Image and Slider, one a line.</summary>
    static void Show()
    {
        foreach (var b in Object.FindObjectsOfType<Behaviour>())
        {
            // A disabled component is skipped even on an active object; each component is at most
            // one of the three types, so it prints at most once.
            if (!b.enabled) continue;
            if (b is Text text) Console.WriteLine("Text " + Path(b.transform) + ": " + text.text);
            if (b is Image image) Console.WriteLine("Image " + Path(b.transform) + ": " + (image.sprite == null ? "no sprite" : image.sprite.name) + ", fill " + Format(image.fillAmount));
            if (b is Slider slider) Console.WriteLine("Slider " + Path(b.transform) + ": " + Format(slider.value) + " of " + Format(slider.maxValue));
        }
    }
}
