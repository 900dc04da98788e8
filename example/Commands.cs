/*
 * Parses a line-based command language and drives the scene with it. Run(TextReader) feeds each
 * line to Run(string), which drops the text after '#', splits on spaces and tabs, and dispatches
 * on the first word. Except for wait and key, each command first finds an object by name; if there
 * is none, it prints a message and skips the line.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Runs the host's commands, one a line: OBJECT Method [arg], wait SECONDS, key NAME, slide OBJECT VALUE,
// move OBJECT X Y Z, on OBJECT, off OBJECT, show OBJECT; '#' starts a comment.
public static class Commands
{
    public static void Run(TextReader input)
    {
        for (string line = input.ReadLine(); line != null; line = input.ReadLine())
        {
            Run(line);
        }
    }

    public static void Run(string line)
    {
        // Text after '#' is a comment, so "wait 1 # pause" leaves only the words wait and 1.
        string[] words = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Every command needs at least two words, so a lone word is reported and ignored.
        if (words.Length < 2)
        {
            Console.WriteLine("Unknown command: " + line);
            return;
        }
        switch (words[0])
        {
            case "wait":
                // Engine.Run steps 0.02 s frames from 0.01 while below the given time, so "wait 1"
                // runs 50 frames.
                Engine.Run(Number(words[1]));
                return;
            case "key":
                Input.Press(Enum.Parse<KeyCode>(words[1], true));
                return;
        }
        // Verbs name their object in the second word; otherwise the first word is the object and
        // the second a method, as in "Menupage Menupageup".
        bool verb = words[0] is "slide" or "move" or "on" or "off" or "show";
        GameObject obj = GameObject.Find(verb ? words[1] : words[0]);
        if (obj == null)
        {
            Console.WriteLine("No object named " + (verb ? words[1] : words[0]));
            return;
        }
        switch (words[0])
        {
            case "slide":
                Slider slider = obj.GetComponent<Slider>();
                slider.value = Number(words[2]);
                slider.onValueChanged?.Invoke();
                break;
            case "move":
                obj.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "on":
            case "off":
                obj.SetActive(words[0] == "on");
                break;
            case "show":
                Console.WriteLine(obj.name + " active=" + obj.activeSelf + " position=" + obj.transform.position);
                foreach (Component component in obj.GetComponents<Component>())
                {
                    var fields = component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                    Console.WriteLine("  " + component.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + "=" + Format(f.GetValue(f.IsStatic ? null : component)))));
                }
                break;
            default:
                // Only the third word is passed on, as a string; later words are dropped.
                obj.SendMessage(words[1], words.Length > 2 ? words[2] : null);
                break;
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// string is matched before IEnumerable so text is not split into characters; collections
    /// recurse, so an int[] {1, 2} prints as [1, 2].
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "null",
        UnityEngine.Object obj => obj.name,
        string text => text,
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
        _ => Convert.ToString(value, CultureInfo.InvariantCulture),
    };
}
