using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start's commands on a fresh engine: the example's scenes and frames.</summary>
public abstract class GameTest : System.IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly Session session;

    protected GameTest() { session = new Session(output); }

    /// <summary>No script threw in any frame.</summary>
    public void Dispose() { Assert.Empty(Engine.exceptions); }

    protected bool Do(params string[] lines)
    {
        bool running = true;
        foreach (string line in lines) running = session.Run(line);
        return running;
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static bileCamera Cam { get { return Find("Camera").GetComponent<bileCamera>(); } }
    protected static Ball TheBall { get { return Find("Ball").GetComponent<Ball>(); } }
    protected static List<GUI.Call> Drawn(string style) { return GUI.calls.FindAll(c => c.style == style); }
    protected static bool Played(string what) { return AudioSource.played.Any(p => p.EndsWith(": " + what)); }
    protected static string Texture(GameObject g) { return g.renderer.sharedMaterial.mainTexture.name; }
    protected static GameObject Brick(float x, float y) { return Engine.Live().Find(g => g.name == "caramida" && g.transform.position.x == x && g.transform.position.y == y); }

    /// <summary>From the menu: Play, then level 1's cell, then the level's first frame.</summary>
    protected void StartLevelOne() { Do("tap 240 388", "tap 65 65", "frames 1"); }

    /// <summary>A saved level and lives, then that level's scene, as Restart loads it.</summary>
    protected void LoadLevel(int level, int lives = 3)
    {
        Do("pref lvlCurent " + level, "pref lives " + lives);
        Engine.LoadLevel(level);
        Do("frames 1");
    }

    protected void Launch() { Do("tap 240 700", "frames 1"); }

    /// <summary>A capsule of that kind dropped onto the paddle, and the frames to catch it.</summary>
    protected void Catch(string kind) { Do("spawn powerUp 1 -28 " + kind, "frames 12"); }

    /// <summary>The ball sent up from (x, y) for one frame, then parked out of the way.</summary>
    protected void Hit(float x, float y) { Do("place Ball " + x + " " + y + " 0 30", "frames 1", "place Ball 0 0 0 0", "frames 2"); }

    /// <summary>Leaves only the brick at (x, y) in the level, as if the others were smashed.</summary>
    protected static void LeaveOnly(float x, float y)
    {
        foreach (GameObject b in Cam.bricks.ToArray())
            if (b != Brick(x, y)) { Cam.bricks.Remove(b); Object.Destroy(b); }
    }
}
