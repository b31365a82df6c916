// The example host: plays Unity's part for one scene, with standard input as the keyboard, mouse and UI buttons.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

Scenes.Register();
SceneManager.LoadScene(args.Length > 0 ? args[0] : "MainMenu");
string line;
while ((line = Console.ReadLine()) != null)
{
    var keys = new HashSet<KeyCode>();
    Vector3 mouse = Input.mousePosition;
    int frames = 1;
    string click = null, unknown = null;
    var tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    for (int i = 0; i < tokens.Length; i++)
    {
        var t = tokens[i].Split(',');
        if (tokens[i] == "click" && i + 1 < tokens.Length)
        {
            click = tokens[++i];
        }
        else if (int.TryParse(tokens[i], out int n))
        {
            frames = n;
        }
        else if (t.Length == 2 && float.TryParse(t[0], out float x) && float.TryParse(t[1], out float y))
        {
            mouse = new Vector3(x, y, 0);
        }
        else if (Enum.TryParse(tokens[i], out KeyCode key) && key.ToString() == tokens[i])
        {
            keys.Add(key);
        }
        else
        {
            unknown = tokens[i];
        }
    }
    if (unknown != null)
    {
        Console.WriteLine("unknown input: " + unknown);
        continue;
    }
    if (click != null)
    {
        foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
        {
            // The click runs before the line's frames, on every live script that has a public
            // parameterless method of that name.
            script.GetType().GetMethod(click, Type.EmptyTypes)?.Invoke(script, null);
        }
    }
    Input.held = keys;
    Input.mousePosition = mouse;
    for (int f = 0; f < frames; f++)
    {
        Engine.Frame(0.02f);
    }
}
foreach (var g in Object.FindObjectsOfType<GameObject>())
{
    Console.WriteLine(g.name + " " + g.transform.position + " " + g.transform.forward);
}
