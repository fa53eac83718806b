// The start: does the engine's part. It registers the scenes, reads one command a line (see
// README.md) and runs the frames; the main menu loads at the first command that is not a pref.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Session
{
    readonly TextWriter output;
    Vector2? lastTouch;
    int sounds, feints, ads;

    /// <summary>A new run, with the saved values kept in that file, or in memory with null.</summary>
    public Session(TextWriter output, string saves = null)
    {
        this.output = output;
        Engine.Reset();
        PlayerPrefs.KeepIn(saves);
        Scenes.Register();
    }

    /// <summary>Loads the main menu unless a scene is loaded; saved values set before it are read at its Awake.</summary>
    public void Start()
    {
        if (Engine.loadedLevelName == null) Engine.LoadLevel(0);
    }

    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Runs one command; false once the game has quit.</summary>
    public bool Run(string line)
    {
        string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0 || a[0].StartsWith("#")) return true;
        if (a[0] != "pref") Start();
        switch (a[0])
        {
            case "frames":
                for (int i = int.Parse(a[1]); i > 0 && !Engine.quit; i--) Engine.Frame();
                break;
            case "touch":
                Touch(Enum.Parse<TouchPhase>(a[1], true), F(a[2]), F(a[3]));
                break;
            case "tap":
                Touch(TouchPhase.Began, F(a[1]), F(a[2]));
                if (!Engine.quit) Touch(TouchPhase.Ended, F(a[1]), F(a[2]));
                break;
            case "key":
                Engine.keys.Add(Enum.Parse<KeyCode>(a[1], true));
                Engine.Frame();
                break;
            case "pref":
                if (a[2].Contains('.')) PlayerPrefs.SetFloat(a[1], F(a[2])); else PlayerPrefs.SetInt(a[1], int.Parse(a[2]));
                break;
            case "place":
                GameObject g = GameObject.Find(a[1]);
                g.transform.position = new Vector3(F(a[2]), F(a[3]), g.transform.position.z);
                if (a.Length > 5) g.rigidbody.velocity = new Vector3(F(a[4]), F(a[5]), 0);
                break;
            case "spawn":
                GameObject s = (GameObject)UnityEngine.Object.Instantiate(Scenes.prefabs[a[1]], new Vector3(F(a[2]), F(a[3]), 0), Quaternion.identity);
                if (a.Length > 4) s.tag = a[4];
                break;
            case "show":
                Show();
                break;
            default:
                output.WriteLine("unknown command: " + line);
                break;
        }
        if (Engine.quit) output.WriteLine("quit");
        return !Engine.quit;
    }

    // One frame with touch 0 at a GUI point (origin top-left); an ended touch is also a click.
    void Touch(TouchPhase phase, float x, float y)
    {
        var position = new Vector2(x, Screen.height - y);
        Engine.touch = new Touch { phase = phase, position = position, deltaPosition = lastTouch.HasValue ? position - lastTouch.Value : Vector2.zero, deltaTime = 0.02f };
        lastTouch = phase == TouchPhase.Ended ? (Vector2?)null : position;
        if (phase == TouchPhase.Ended) Engine.click = new Vector2(x, y);
        Engine.Frame();
    }

    static string Since(List<string> log, ref int seen)
    {
        var lines = new List<string>();
        for (int i = seen; i < log.Count; i++)
        {
            int n = 1;
            while (i + 1 < log.Count && log[i + 1] == log[i]) { i++; n++; }
            lines.Add(n > 1 ? log[i] + " x" + n : log[i]);
        }
        seen = log.Count;
        return string.Join(", ", lines);
    }

    void Show()
    {
        output.WriteLine("scene " + Engine.loadedLevel + " " + Engine.loadedLevelName);
        output.WriteLine("prefs: " + string.Join(" ", PlayerPrefs.all.Select(p => p.Key + "=" + p.Value)));
        foreach (GUI.Call c in GUI.calls)
            output.WriteLine("gui " + c.kind + " " + c.style + " " + c.rect + (c.text == "" ? "" : " \"" + c.text + "\"") + (c.enabled ? "" : " disabled"));
        List<GameObject> live = Engine.Live();
        foreach (GameObject g in live)
            if (g.GetComponent<GUIText>() != null) output.WriteLine("text " + g.name + ": \"" + g.GetComponent<GUIText>().text + "\"");
        foreach (GameObject g in live)
        {
            string line = "object " + g.name + " [" + g.tag + "] at " + g.transform.position;
            if (g.rigidbody != null) line += " v " + g.rigidbody.velocity;
            line += " scale " + g.transform.localScale;
            if (g.renderer != null && g.renderer.sharedMaterial != null && g.renderer.sharedMaterial.mainTexture != null)
                line += " texture " + g.renderer.sharedMaterial.mainTexture.name;
            output.WriteLine(line);
        }
        output.WriteLine("sounds: " + Since(AudioSource.played, ref sounds));
        output.WriteLine("openfeint: " + Since(OpenFeint.calls, ref feints));
        output.WriteLine("ads: " + Since(AdBannerObserver.calls, ref ads));
    }
}

public static class Program
{
    /// <summary>The one optional argument is the file that keeps the saved values between runs.</summary>
    public static void Main(string[] args)
    {
        var session = new Session(Console.Out, args.Length > 0 ? args[0] : null);
        string line;
        while ((line = Console.ReadLine()) != null && session.Run(line)) { }
        if (line == null) session.Start();
    }
}
