/*
 * Reads player commands from standard input and drives the game with them, one line at a time.
 * Main registers Host's scene builders and loads scene 0 at once, before any frame. Each non-blank
 * line is then split on spaces and handed to command, which checks the verbs in a fixed order,
 * runs the first whose arguments fit, and otherwise prints unknown. Most commands end with one
 * frame; wait runs many, while page, show, prefs and unknown lines run none. The loop checks
 * EngineHost.quit before reading each line, so Application.Quit stops it after the command that
 * caused it.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The console that starts the game: it loads scene 0, then reads one command a line until the
/// input ends, "quit" or Application.Quit. A frame lasts 0.02 s.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.register();
        EngineHost.load(0);
        string line;
        while (!EngineHost.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
            {
                command(words[0], words.Skip(1).ToArray());
            }
        }
    }

    static void command(string verb, string[] args)
    {
        // The object's name is the first words, as in "show Main Camera".
        string name(int tail) => string.Join(" ", args.Take(args.Length - tail));
        // Null when no word is left for the name or no object has it; GameObject's bool conversion
        // makes that null false in the tests below.
        GameObject named(int tail) => args.Length > tail ? Host.find(name(tail)) : null;
        // Uses the invariant culture, so decimals are written with a point, as in wait 0.5.
        float number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

        if (verb == "wait" && args.Length == 1)
        {
            Host.wait(number(args[0]));
        }
        else if (verb == "point" && args.Length == 0)
        {
            // A bare point clears the pointer, so raycasts hit nothing from this frame on.
            EngineHost.pointer = null;
            EngineHost.frame();
        }
        else if (verb == "point" && named(0)?.GetComponent<Collider>() != null)
        {
            Host.point(name(0));
        }
        else if (verb == "click" && args.Length == 0)
        {
            Host.click();
        }
        else if (verb == "key" && args.Length == 1 && Enum.TryParse(args[0], out KeyCode key))
        {
            Host.key(key);
        }
        else if ((verb == "enter" || verb == "exit") && named(1) && GameObject.FindGameObjectWithTag(args[^1])?.GetComponent<Collider>() != null)
        {
            if (!Host.touch(name(1), args[^1], verb == "enter" ? "OnTriggerEnter" : "OnTriggerExit"))
            {
                Console.WriteLine(name(1) + " is inactive or its collider disabled: nothing sent");
            }
        }
        else if (verb == "call" && named(1))
        {
            // SendMessage returns false both for an inactive object and for a missing method, so
            // this check tells the two apart. The method is called with no argument.
            if (!named(1).activeInHierarchy)
            {
                Console.WriteLine(name(1) + " is inactive: nothing sent");
            }
            else if (!named(1).SendMessage(args[^1]))
            {
                Console.WriteLine(name(1) + " has no " + args[^1]);
            }
            EngineHost.frame();
        }
        else if (verb == "move" && named(3))
        {
            // The last three words are x, y and z. The position is set directly, and children do
            // not move with it.
            named(3).transform.position = new Vector3(number(args[^3]), number(args[^2]), number(args[^1]));
            EngineHost.frame();
        }
        else if (verb == "page" && args.Length == 1 && Host.find("book"))
        {
            // Sets the book's page directly, with no frame.
            Host.find("book").GetComponent<MegaBookBuilder>().page = number(args[0]);
        }
        else if (verb == "show" && named(0))
        {
            show(named(0));
        }
        else if (verb == "prefs" && args.Length == 0)
        {
            // PlayerPrefs.all reads playerprefs.txt on first use, so this lists saved values even
            // before any script has read one.
            foreach (var pref in PlayerPrefs.all())
            {
                Console.WriteLine(pref.Key + "=" + pref.Value);
            }
        }
        else
        {
            Console.WriteLine("unknown: " + verb + " " + string.Join(" ", args));
        }
    }

    // Active or not, position and turn, then each component with its plain fields (a Text's text,
    // an Animator's integers, a script's numbers).
    static void show(GameObject go)
    {
        Console.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : go.activeSelf ? "active, under an inactive parent" : "inactive")
            + ", at " + go.transform.position + ", turned " + go.transform.eulerAngles);
        foreach (var c in go.GetComponents().Where(c => !(c is Transform)))
        {
            // GetFields with no flags lists public fields only. name is left out because every
            // component copies its object's name, and references are skipped as not primitive.
            var fields = c.GetType().GetFields().Where(f => f.Name != "name" && (f.FieldType.IsPrimitive || f.FieldType == typeof(string)))
                .Select(f => f.Name + "=" + Convert.ToString(f.GetValue(c), CultureInfo.InvariantCulture));
            if (c is Animator animator)
            {
                fields = fields.Concat(animator.integers.Select(p => p.Key + "=" + p.Value));
            }
            Console.WriteLine("  " + c.GetType().Name + " " + string.Join(" ", fields));
        }
    }
}
