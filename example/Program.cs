// The start: does the engine's part for the game's scripts. It registers the six scenes, opens the
// menu and reads one command a line (see README); it saves PlayerPrefs at exit.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Open();
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            try { Command(line); }
            catch (Exception e) { Console.WriteLine("Error: " + e.Message); }
        }
        PlayerPrefs.Save();
    }

    // The engine starting with scene 0, the menu.
    public static void Open() => PlayerLoop.Start(Scenes.All, 0);

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "fly":
                GameObject plane = GameObject.FindWithTag("Player");
                if (!plane) { Console.WriteLine("no plane flies"); return; }
                float[] v = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                plane.GetComponent<Rigidbody>().velocity = new Vector3(v[0], v[1], v[2]);
                break;
            case "wait":
                float frames = float.Parse(words[1], CultureInfo.InvariantCulture) * 60;
                for (int i = 0; i < frames && !Application.quitting; i++) PlayerLoop.Frame();
                break;
            case "escape":
                Input.keysUp.Add(KeyCode.Escape);
                PlayerLoop.Frame();
                break;
            case "look":
                foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy))
                {
                    string shown = g.GetComponent<Text>()?.text ?? g.GetComponent<Image>()?.sprite?.name;
                    Console.WriteLine(Path(g.transform) + " " + g.transform.position + (shown == null ? "" : " \"" + shown + "\""));
                }
                break;
            default:
                Tap(words);
                break;
        }
    }

    // The object at a path of names, such as usa/1: a root found by name, then children.
    public static GameObject Find(string path)
    {
        Transform found = GameObject.Find(path.Split('/')[0])?.transform;
        foreach (string child in path.Split('/').Skip(1)) found = found?.FindChild(child);
        return found?.gameObject;
    }

    static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

    // A tap on a UI button wired to the method; a button that is not interactable takes no tap.
    static void Tap(string[] words)
    {
        Transform target = Find(words[0])?.transform;
        Button button = target?.GetComponent<Button>();
        if (target == null || !target.gameObject.activeInHierarchy || words.Length < 2)
            Console.WriteLine("no active " + words[0] + " to tap");
        else if (button && !button.interactable)
            Console.WriteLine(words[0] + " is not interactable");
        else
        {
            var method = target.gameObject.components.Select(c => (c, m: c.GetType().GetMethod(words[1])))
                .FirstOrDefault(found => found.m != null);
            if (method.m == null) { Console.WriteLine(words[0] + " has no " + words[1]); return; }
            object[] args = method.m.GetParameters()
                .Select(p => Convert.ChangeType(words[2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            method.m.Invoke(method.c, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
        PlayerLoop.Frame();
    }
}
