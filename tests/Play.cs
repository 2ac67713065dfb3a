// Drives the example's scenes as a player does, from a reset engine.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Play
{
    // The start menu, then (when named) the scene that the game loads next.
    public static void Begin(string scene = null)
    {
        // Setup resets the engine so each test starts clean; with no scene named, it stays on the
        // start menu.
        Game.Setup();
        if (scene == null) return;
        SceneManager.LoadScene(scene);
        Game.Run(0.25f);
    }

    public static void Do(params string[] inputs)
    {
        foreach (string input in inputs) Game.Do(input);
    }

    // What the game prints while it takes these inputs.
    public static string Printed(params string[] inputs)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        // Captured output bypasses Collapse, so repeated lines come through one by one.
        Console.SetOut(log);
        try { Do(inputs); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    public static string Scene => SceneManager.GetActiveScene().name;
    public static HeroMove Hero => UnityEngine.Object.FindObjectOfType<HeroMove>();
    public static HeroStats Stats => GameObject.Find("Hero").GetComponent<HeroStats>();
    public static Vector3 At => Hero.transform.position;
    /// <summary>
    /// Throws if no active object has the name.
    /// </summary>
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    // Into the Tutorial's enemy: three steps east.
    public static CombatMain Fight()
    {
        // Each step takes a quarter second, and the third ends on the goblin.
        Do("d", "d", "d");
        return Get<CombatMain>("Combat ui(Clone)");
    }
}
