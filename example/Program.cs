// The start: it does the host's part for the scripts. It builds MenuScene and GamePlayScene
// (Scenes.cs), registers them for Application.LoadLevel, loads MenuScene and runs typed
// commands, one a line, each followed by a frame.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Seconds each simulated frame lasts. Every time given in a command is cut into frames of this
    /// length, so 1 second is 50 frames.
    /// </summary>
    const float Step = 0.02f;

    public static int Main(string[] args)
    {
        // The optional first argument must be the exact name of a RuntimePlatform member, since
        // Enum.Parse throws on any other name. With no argument the run acts as LinuxPlayer.
        Start(args.Length > 0 ? (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[0]) : RuntimePlatform.LinuxPlayer);
        string line;
        // Reading stops at the end of input, or once a quit command has set Host.quit.
        while (!Host.quit && (line = Console.ReadLine()) != null)
            Command(line);
        return 0;
    }

    public static void Start(RuntimePlatform platform)
    {
        // Invariant culture keeps the floats that Show prints in one fixed format, whatever the
        // machine's settings.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Application.platform = platform;
        Host.Reset();
        // Both scenes are registered under the names the scripts load, before the first load asks
        // for one of them.
        Host.RegisterScene("MenuScene", Scenes.Menu);
        Host.RegisterScene("GamePlayScene", Scenes.Game);
        Host.LoadLevel("MenuScene");
        Host.Frame(Step);
    }

    public static void Command(string line)
    {
        // Runs of spaces collapse, so an empty or blank line yields no words and falls to the
        // unknown-command case. Each command reads its arguments by position and needs all of them
        // present.
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        switch (w.Length == 0 ? "" : w[0])
        {
            case "click":
                Send(w[1], "OnClick", null);
                break;
            case "joystick":
                // The joystick and wait commands return early because they step their own frames.
                Joystick(new Vector2(Number(w[1]), Number(w[2])), Number(w[3]));
                return;
            case "key":
                Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                break;
            case "mouse":
                Input.mouseButtons.Add(0);
                Input.axes["Mouse X"] = Number(w[1]);
                Input.axes["Mouse Y"] = Number(w[2]);
                if (w.Length > 3)
                    Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[3]));
                break;
            case "touch":
                Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(w[1]), 0f) });
                break;
            case "send":
                // A fourth word of true or false is passed as a bool, any other word as a string,
                // and no fourth word as null; for example, send X Y true passes the bool true.
                Send(w[1], w[2], w.Length < 4 ? null : w[3] == "true" || w[3] == "false" ? (object)(w[3] == "true") : w[3]);
                break;
            case "wait":
                Frames(Number(w[1]));
                return;
            case "show":
                Show(w.Length > 1 ? w[1] : null);
                break;
            case "quit":
                // Quit runs no frame. It also stops the Main loop and any Frames loop.
                Host.quit = true;
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        // Every command that breaks out of the switch is followed by exactly one frame.
        Host.Frame(Step);
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static void Frames(float seconds)
    {
        // Seconds become a whole number of frames through Math.Round, which rounds halves to even:
        // 0.5 s gives 25 frames, while 0.01 s gives exactly 0.5 and so no frame.
        for (int i = (int)Math.Round(seconds / Step); i > 0 && !Host.quit; i--)
            Host.Frame(Step);
    }

    static void Send(string name, string message, object value)
    {
        // GameObject.Find only matches active objects, so among buttons sharing a name, the one on
        // the visible panel receives the message.
        GameObject target = GameObject.Find(name);
        if (target == null)
            Console.WriteLine("no active object " + name);
        else
            target.SendMessage(message, value);
    }

    /// <summary>EasyTouch's joystick messages: a start, a move each frame, then the end.</summary>
    static void Joystick(Vector2 axis, float seconds)
    {
        // The same MovingJoystick object is passed with all three messages.
        var move = new MovingJoystick { joystickAxis = axis, joystickValue = axis };
        Send("GameController", "On_JoystickMoveStart", move);
        Host.Frame(Step);
        // One second therefore takes 52 frames: the start frame, 50 move frames and the end frame.
        for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
        {
            Send("GameController", "On_JoystickMove", move);
            Host.Frame(Step);
        }
        Send("GameController", "On_JoystickMoveEnd", move);
        Host.Frame(Step);
    }

    /// <summary>Every active label and sprite, or one object with its components' public fields.</summary>
    static void Show(string name)
    {
        if (name == null)
        {
            foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
                Console.WriteLine(label.name + ": " + label.text);
            foreach (UISprite sprite in UnityEngine.Object.FindObjectsOfType<UISprite>())
                Console.WriteLine(sprite.name + ": " + sprite.spriteName + " " + sprite.fillAmount);
            return;
        }
        GameObject g = Host.Find(name);
        if (g == null)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        Console.WriteLine(g.name + " active=" + g.activeSelf + " position=" + g.transform.position + " rotation=" + g.transform.eulerAngles);
        // Transform is skipped because its position and rotation were already printed on the line
        // above.
        foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Type type = c.GetType();
            // Fields include inherited ones, but properties are limited to those declared by the
            // component's own class and to those without index parameters, which GetValue with no
            // index could not read.
            var values = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Format(f.GetValue(c)))
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + "=" + Format(p.GetValue(c, null))));
            if (c is Behaviour)
                values = new[] { "enabled=" + ((Behaviour)c).enabled }.Concat(values);
            Console.WriteLine("  " + type.Name + ": " + string.Join(" ", values));
        }
    }

    static string Format(object value)
    {
        if (value == null)
            return "null";
        // Strings are IEnumerable too but print whole. Other collections print as bracketed lists,
        // recursively; for example, an int array prints as [1, 2].
        if (value is string || !(value is IEnumerable))
            return value.ToString();
        return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
    }
}
