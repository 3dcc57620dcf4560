// Does the engine's host part: makes the scenes of the build list and plays frames from commands typed on standard input.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Scene 0 loads first; lines are then read until input ends or a frame sets Application.quit,
    /// which is tested before each read, so nothing after a quitting step is read.
    /// </summary>
    public static void Main()
    {
        Engine.Play(Scenes.BuildList());
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank or all-space line gives an empty command, which matches no branch and is
        // reported as an error.
        string command = words.Length > 0 ? words[0] : "";
        float dx = 0, dy = 0;
        // A bare step plays one frame and step 50 plays fifty; step 0 plays none but still prints
        // the state, and a word that is not an integer falls through to the error.
        int frames = 1;
        if (command == "hold")
        {
            // hold replaces every held key, so hold with no keys releases them all, and the keys
            // stay held across steps until the next hold.
            Input.held.Clear();
            for (int i = 1; i < words.Length; i++)
            {
                Input.held.Add(words[i]);
            }
        }
        else if (command == "mouse" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out dy))
        {
            // Values parse with the invariant culture, so mouse 0.5 -2 works in any locale; they
            // last one step, because Engine.Step zeroes them.
            Input.mouseX = dx;
            Input.mouseY = dy;
        }
        else if (command == "click" && words.Length == 1)
        {
            Input.click = true;
        }
        else if (command == "press" && words.Length == 2)
        {
            Press(words[1]);
        }
        else if (command == "step" && (words.Length == 1 || (words.Length == 2 && int.TryParse(words[1], out frames))))
        {
            for (int i = 0; i < frames && !Application.quit; i++)
            {
                Engine.Step();
            }
            if (Application.quit)
            {
                Console.WriteLine("quit");
                return;
            }
            Show();
        }
        else
        {
            Console.WriteLine("error: not a command: " + line);
        }
    }

    // A UI button: calls that public method on the scene's behaviours.
    static void Press(string method)
    {
        bool found = false;
        // A copy of the list is walked because a button's method can make objects, and each new
        // GameObject adds itself to Engine.objects.
        foreach (GameObject obj in Engine.objects.ToArray())
        {
            foreach (Component component in obj.components)
            {
                MethodInfo button = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
                if (component is MonoBehaviour && button != null)
                {
                    // Every behaviour with a public instance method of that name is called, with
                    // no arguments, not just the first one found.
                    button.Invoke(component, null);
                    found = true;
                }
            }
        }
        if (!found)
        {
            Console.WriteLine("error: no button " + method);
        }
    }

    static void Show()
    {
        Console.WriteLine("== " + SceneManager.GetActiveScene().name);
        foreach (GameObject obj in Engine.objects)
        {
            Text text = obj.GetComponent<Text>();
            if (text != null)
            {
                Console.WriteLine(obj.name + ": " + text.text);
            }
        }
        foreach (string label in Engine.labels)
        {
            Console.WriteLine("label: " + label);
        }
        Console.WriteLine("cursor " + (Screen.lockCursor ? "locked" : "unlocked"));
        foreach (GameObject obj in Engine.objects)
        {
            if (obj.GetComponent<Text>() == null)
            {
                Console.WriteLine(obj.name + " " + obj.transform.position + " " + obj.transform.eulerAngles);
            }
        }
    }
}
