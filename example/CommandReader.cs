// Reads the typed commands, one a line, and plays them to the game as the engine's input, each
// followed by a frame of 1/30 s.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every command that is accepted ends with one frame, so a script's timing is the sum of its
/// commands' frames. An unknown or unparsable line and a quit advance none.
/// </summary>
public class CommandReader
{
    public const float FrameTime = 1f / 30f;
    /// <summary>
    /// Read once, when the class is first used, with integer halving: an 800 by 600 screen gives
    /// (400, 300).
    /// </summary>
    static readonly Vector2 Centre = new Vector2(Screen.width / 2, Screen.height / 2);
    readonly TextWriter output;

    public CommandReader(TextWriter output)
    {
        this.output = output;
    }

    public void Run(TextReader input)
    {
        string line;
        // QuitRequested is checked before each read, so the loop stops at the next line boundary
        // after a quit, as well as at end of input.
        while (!Host.QuitRequested && (line = input.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    public void Frame()
    {
        Host.Frame(FrameTime);
    }

    public void Execute(string line)
    {
        // Runs of spaces collapse, so a blank line does nothing and only the first two words
        // count; anything after the argument is dropped.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string argument = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "click":
                Host.Click(argument);
                break;
            case "tap":
            case "swipe":
                // The press and the release are a frame apart, so with the closing frame a tap or
                // a swipe takes two frames. A swipe releases 200 px from where it pressed.
                Host.Mouse(Centre, true, false);
                Frame();
                Host.Mouse(words[0] == "tap" ? Centre : Centre + Drag(argument), false, true);
                break;
            case "touch":
                // Began, Moved and Ended each get a frame, three in all. Moved and Ended share one
                // position, so the whole drag happens in the first step.
                Host.Touch(Centre, TouchPhase.Began);
                Frame();
                Host.Touch(Centre + Drag(argument), TouchPhase.Moved);
                Frame();
                Host.Touch(Centre + Drag(argument), TouchPhase.Ended);
                break;
            case "key":
                if (argument == "escape") Host.Key(KeyCode.Escape);
                break;
            case "wait":
                float seconds;
                // Invariant culture lets "0.5" parse whatever the machine's locale is. A missing
                // argument is null and fails here too.
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    output.WriteLine("Unknown command: " + line);
                    return;
                }
                // With the closing frame this gives round(seconds × 30) frames, and at least one:
                // wait 1 runs 29 here plus 1, giving 30; wait 0 runs none here plus 1.
                for (int i = 1; i < Math.Round(seconds / FrameTime); i++)
                {
                    Frame();
                }
                break;
            case "show":
                Show();
                break;
            case "quit":
            case "Quit":
                Application.Quit();
                return;
            default:
                // Only dotted words such as Type.Method reach reflection. Any other word is
                // reported as unknown and advances no frame.
                if (!words[0].Contains(".") || !Call(words[0], argument))
                {
                    output.WriteLine("Unknown command: " + line);
                    return;
                }
                break;
        }
        Frame();
    }

    static Vector2 Drag(string direction)
    {
        // Anything that is not left, right or up, including a missing argument, drags down by 200
        // px.
        switch (direction)
        {
            case "left": return new Vector2(-200, 0);
            case "right": return new Vector2(200, 0);
            case "up": return new Vector2(0, 200);
            default: return new Vector2(0, -200);
        }
    }

    // A UI button: the public method on the active component of that type, or on the active object
    // of that name, with its int, bool or string argument; one that does not fit is not called.
    bool Call(string command, string argument)
    {
        // Splits at the last dot: "A.B.C" gives target "A.B" and method "C". The target is
        // compared with a type's short name, so a dotted target can match only an object's name.
        string target = command.Substring(0, command.LastIndexOf('.'));
        string method = command.Substring(target.Length + 1);
        Component[] found = Host.ActiveObjects().SelectMany(o => o.GetComponents<Component>()).Where(c => c.GetType().Name == target).ToArray();
        if (found.Length == 0)
        {
            // Only when no component type matches does it fall back to every component of the
            // first active object with that name.
            GameObject named = Host.ActiveObjects().FirstOrDefault(o => o.name == target);
            if (named != null) found = named.GetComponents<Component>();
        }
        foreach (Component component in found)
        {
            // Takes the first public method with that name and parameter count, inherited ones
            // included. Another overload with the same count is never tried.
            MethodInfo m = component.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (argument == null ? 0 : 1));
            if (m == null) continue;
            object[] args;
            try
            {
                args = argument == null ? new object[0] : new[] { Convert.ChangeType(argument, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                // When the argument will not convert to this parameter type, the next matching
                // component is tried.
                continue;
            }
            try
            {
                m.Invoke(component, args);
            }
            catch (TargetInvocationException e)
            {
                // A method that throws still counts as called: the inner exception is logged and
                // true is returned.
                Debug.LogError(e.InnerException);
            }
            return true;
        }
        return false;
    }

    // The screen in words: the menu and run states, each active Text, the player's lane and place.
    public void Show()
    {
        output.WriteLine("menu: " + GameManager.Instance.currentState + ", run: " + Game.gameState);
        foreach (GameObject go in Host.ActiveObjects())
        {
            Text text = go.GetComponent<Text>();
            if (text != null) output.WriteLine("  " + go.name + ": " + text.text);
        }
        if (PlayerScript.instance != null)
            output.WriteLine("player: lane " + PlayerScript.instance.currentLane + " at " + PlayerScript.instance.transform.position);
    }
}
