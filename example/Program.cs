// The start: builds the game, runs its frames and feeds it what a player types, one input a line.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Game
{
    /// <summary>
    /// Each simulated frame advances 0.005 seconds, so Run(0.25f) takes Math.Round(0.25 / 0.005) =
    /// 50 steps and "wait 3" takes 600.
    /// </summary>
    public const float Frame = 0.005f;
    /// <summary>
    /// Only an input that equals one of these strings exactly goes to Host.Press; any other input
    /// that isn't a wait or a click is treated as a button method name.
    /// </summary>
    static readonly string[] Keys = { "w", "a", "s", "d", "k", "l", "b", "t", "y" };

    public static void Main()
    {
        // The collapsing writer has to wrap the console before any script prints, so that lines
        // repeated every frame reach the output only once.
        Console.SetOut(new Collapse(Console.Out));
        Setup();
        Console.Write(Report());
        string line;
        // The loop stops when the host is quitting, when input ends (ReadLine returns null) or
        // when a trimmed line reads "quit".
        while (!Host.Quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Do(line.Trim());
            // No report is printed once an input has made the host quit.
            if (!Host.Quitting) Console.Write(Report());
        }
    }

    public static void Setup()
    {
        // The host is reset before any scene loads, so each Setup starts from a fresh engine; the
        // Play helpers rely on this to isolate one run from the next.
        Host.Reset();
        Register();
        SceneManager.LoadScene("Start");
        // A quarter second of frames lets the Start scene's scripts run before the first report or
        // input.
        Run(0.25f);
    }

    // One input: a key, "wait N", "click NAME", "rclick NAME", or a UI button's method name.
    public static void Do(string input)
    {
        // Splitting into at most two parts keeps everything after the first space as one argument,
        // so "click Some Name" looks up "Some Name". A bare "wait" has only one word, fails the
        // check below and falls through to PressButton("wait").
        string[] words = input.Split(' ', 2);
        if (input.Length == 0) return;
        if (words[0] == "wait" && words.Length == 2)
        {
            if (float.TryParse(words[1], out float seconds)) Run(seconds);
            else Console.WriteLine("wait takes a number of seconds, not " + words[1]);
            // Returning here skips the trailing quarter second, so "wait N" runs exactly N seconds
            // of frames.
            return;
        }
        if ((words[0] == "click" || words[0] == "rclick") && words.Length == 2)
        {
            GameObject target = GameObject.Find(words[1]);
            if (target == null) Console.WriteLine("nothing is called " + words[1]);
            // Mouse button 0 is sent for "click" and 1 for "rclick".
            Host.Click(target, words[0] == "click" ? 0 : 1);
        }
        else if (Keys.Contains(input)) Host.Press(input);
        else PressButton(input);
        // Every input except a wait is followed by 50 frames, so its effects have settled before
        // Report reads the scene.
        Run(0.25f);
    }

    public static void Run(float seconds)
    {
        // The frame count is rounded, not truncated, so float error in seconds / Frame can't drop
        // a step. Zero or negative seconds give no frames, and the loop stops early if a frame
        // makes the host quit.
        for (int i = 0, frames = (int)Math.Round(seconds / Frame); i < frames && !Host.Quitting; i++) Host.Step(Frame);
    }

    // What a Button's On Click list does: call that public method on the scripts in the scene.
    static void PressButton(string method)
    {
        bool answered = false;
        foreach (MonoBehaviour script in Host.Scripts())
        {
            // Passing Type.EmptyTypes matches only a public instance method that takes no
            // parameters, as a button's On Click entry would call.
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
            // Methods declared in the engine's own assembly are skipped, so a name inherited from
            // the engine never counts as a button.
            if (m == null || m.DeclaringType.Assembly == typeof(MonoBehaviour).Assembly) continue;
            // Every script that declares the method is invoked, in Host.Scripts order, so a name
            // shared by several scripts fires on all of them.
            answered = true;
            try { m.Invoke(script, null); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
        }
        if (!answered) Console.WriteLine("no button " + method + " here");
    }

    // What a player sees: the scene, the hero's tile and facing, the texts, sliders, images, lights' and renderers' colours,
    // open panels, what moves (the camera too) and full screen.
    public static string Report()
    {
        StringBuilder seen = new StringBuilder("== " + SceneManager.GetActiveScene().name);
        HeroMove hero = UnityEngine.Object.FindObjectOfType<HeroMove>();
        if (hero != null)
        {
            Vector3 p = hero.transform.position, f = hero.transform.forward;
            // Facing is read from the forward vector, testing z before x. For example, (1, 0, 0)
            // gives east, and any vector that passes none of the three tests, the zero vector
            // included, reads as west.
            string facing = f.z > 0.5f ? "north" : f.z < -0.5f ? "south" : f.x > 0.5f ? "east" : "west";
            // Tile coordinates are the position's x and z rounded to whole numbers; y is not
            // shown.
            seen.Append($": hero at ({Math.Round(p.x)}, {Math.Round(p.z)}) facing {facing}" + (hero.inCombat ? ", in combat" : ""));
            // The stats come from the object named "Hero", looked up apart from the HeroMove found
            // above, and are shown only if that object carries HeroStats.
            if (GameObject.Find("Hero")?.GetComponent<HeroStats>() is HeroStats stats)
                seen.Append($"; HP {stats.HP:0.#}/{stats.maxHP}, melee {stats.mele_damage} x{stats.mele_multi}, magic {stats.magic_damage}, XP {stats.XP:0.#}, level {stats.actualLevel}");
        }
        seen.AppendLine();
        // One object can give several lines, one for each kind of component it carries.
        foreach (GameObject go in Host.Objects)
        {
            if (go.GetComponent<Text>() is Text text) seen.AppendLine($"  {go.name}: {text.text}");
            if (go.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI tmp) seen.AppendLine($"  {go.name}: {tmp.text}");
            if (go.GetComponent<Slider>() is Slider slider) seen.AppendLine($"  {go.name}: {slider.value:0.#} / {slider.maxValue:0.#}");
            if (go.GetComponent<Image>() is Image image) seen.AppendLine($"  {go.name}: {image.color}");
            if (go.GetComponent<Light>() is Light light) seen.AppendLine($"  {go.name}: {light.color}");
            if (go.GetComponent<Renderer>() is Renderer renderer) seen.AppendLine($"  {go.name}: {renderer.material.color}");
            // Only the first of these four movers found is used, so an object's position is
            // printed once at most.
            MonoBehaviour mover = go.GetComponent<EnemyPatrol>() as MonoBehaviour ?? go.GetComponent<FriendlyNPC>() as MonoBehaviour ?? go.GetComponent<GameApproachObjects>() as MonoBehaviour ?? go.GetComponent<CameraMove>();
            if (mover != null) seen.AppendLine($"  {go.name} at {mover.transform.position}");
            if (go.GetComponent<Rotation>() is Rotation rotation)
                seen.AppendLine($"  {go.name} turned {Math.Round(2 * Math.Atan2(rotation.transform.rotation.z, rotation.transform.rotation.w) * 180 / Math.PI + 360) % 360}°, failed {rotation.timesFailed}");
            // Instantiated objects keep the "(Clone)" suffix, which is how spawned panels and
            // items are picked out, with their parent's name when they have one.
            if (go.name.EndsWith("(Clone)")) seen.AppendLine($"  [{go.name}]" + (go.transform.parent != null ? " in " + go.transform.parent.name : ""));
        }
        return seen.AppendLine($"  full screen: {Screen.fullScreen}").ToString();
    }
}

// A script's line that repeats frame after frame is shown once with its count, as Unity's console collapses it.
class Collapse : TextWriter
{
    readonly TextWriter console;
    /// <summary>
    /// The last line passed to WriteLine; it is set to null after a Write, so the next WriteLine
    /// always prints.
    /// </summary>
    string last;
    /// <summary>
    /// The number of identical lines held back since the last one printed.
    /// </summary>
    int repeats;

    public Collapse(TextWriter console) { this.console = console; }
    public override Encoding Encoding => console.Encoding;

    public override void WriteLine(string line)
    {
        if (line == last) { repeats++; return; }
        TellRepeats();
        console.WriteLine(last = line);
    }

    public override void Write(string text)
    {
        TellRepeats();
        // Clearing last means text written between two equal WriteLines, such as a report, splits
        // them into separate runs.
        last = null;
        console.Write(text);
    }

    void TellRepeats()
    {
        // A held-back count appears only when a different line or a Write follows, and the count
        // is cleared either way.
        if (repeats > 0) console.WriteLine($"  (that line {repeats} more times)");
        repeats = 0;
    }
}
