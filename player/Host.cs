// The host: does the engine's part for the game and no more. It sets up the stand-in engine, makes
// the managers through the game's own classes, steps frames, and reads typed commands:
//   open <Prefab or component>, tap <object path>, send <object path> <method> [argument],
//   frames <n>, show [object path], quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
    /// <summary>Sets up the engine: the Resources folder, the save folder and the screen.</summary>
    public static void SetUp(string saveFolder, int width, int height)
    {
        EngineLoop.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        EngineLoop.PersistentDataPath = saveFolder;
        EngineLoop.SetScreen(width, height);
    }

    /// <summary>Makes the managers through the game's own classes and opens the main menu.</summary>
    public static void Boot()
    {
        UnityEngine.Object.DontDestroyOnLoad(Singleton<DefineTable>.Instance.gameObject);
        UnityEngine.Object.DontDestroyOnLoad(Singleton<SoundManager>.Instance.gameObject);
        UnityEngine.Object.DontDestroyOnLoad(Singleton<DebugManager>.Instance.gameObject);
        UnityEngine.Object.DontDestroyOnLoad(Singleton<NCMBEventManager>.Instance.gameObject);
        UnityEngine.Object.DontDestroyOnLoad(Singleton<AdmobRewardManager>.Instance.gameObject);
        Singleton<GameManager>.Instance.LoadNextScene(GameManager.MainMenuScene);
        EngineLoop.Step();
    }

    /// <summary>Reads commands until quit or the end of the input; returns the exit code.</summary>
    public static int Run(TextReader input, TextWriter output)
    {
        string line;
        while ((line = input.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try
            {
                if (!Execute(words, output)) return 0;
            }
            catch (Exception e)
            {
                output.WriteLine("error: " + e.Message);
            }
        }
        return 0;
    }

    static bool Execute(string[] words, TextWriter output)
    {
        switch (words[0])
        {
            case "quit":
                return false;
            case "open":
                if (words.Length < 2) { output.WriteLine("usage: open <Prefab or component>"); break; }
                GameObject opened = EngineLoop.Open(words[1]);
                output.WriteLine(opened != null ? "opened " + opened.name : "no prefab or component " + words[1]);
                EngineLoop.Step();
                break;
            case "tap":
                if (words.Length < 2) { output.WriteLine("usage: tap <object path>"); break; }
                output.WriteLine(Tap(Find(words[1])));
                EngineLoop.Step();
                break;
            case "send":
                if (words.Length < 3) { output.WriteLine("usage: send <object path> <method> [argument]"); break; }
                Find(words[1]).SendMessage(words[2], words.Length > 3 ? ParseArgument(words[3]) : null);
                EngineLoop.Step();
                break;
            case "frames":
                EngineLoop.Step(words.Length > 1 ? int.Parse(words[1], CultureInfo.InvariantCulture) : 1);
                break;
            case "show":
                if (words.Length > 1) Show(Find(words[1]), 0, output);
                else foreach (GameObject root in Roots()) Show(root, 0, output);
                break;
            default:
                output.WriteLine("unknown command " + words[0] + " (open, tap, send, frames, show, quit)");
                break;
        }
        return true;
    }

    /// <summary>True or false, a number, the object at that path, or else the word itself.</summary>
    static object ParseArgument(string word)
    {
        if (bool.TryParse(word, out bool b)) return b;
        if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        if (word.Contains("/") || GameObject.Find(word) != null)
        {
            try { return Find(word); } catch (ArgumentException) { }
        }
        return word;
    }

    static IEnumerable<GameObject> Roots()
    {
        List<GameObject> roots = new List<GameObject>();
        for (int i = 0; i < UnityEngine.SceneManagement.SceneManager.sceneCount; i++)
            roots.AddRange(UnityEngine.SceneManagement.SceneManager.GetSceneAt(i).GetRootGameObjects());
        roots.AddRange(UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.root.gameObject));
        return roots.Distinct().Where(g => g.activeInHierarchy);
    }

    /// <summary>Finds an active object by its path from a root, e.g. "MainMenu/DailyBonus/OK".</summary>
    public static GameObject Find(string path)
    {
        string[] parts = path.Trim('/').Split('/');
        foreach (GameObject root in Roots())
        {
            if (root.name != parts[0]) continue;
            Transform t = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
            if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
        }
        GameObject found = GameObject.Find(path);
        if (found == null) throw new ArgumentException("no active object " + path);
        return found;
    }

    /// <summary>Presses the button on the object as a touch would.</summary>
    public static string Tap(GameObject target)
    {
        tk2dButton button = target.GetComponent<tk2dButton>();
        if (button == null) return "nothing to tap on " + target.name;
        button.Press();
        return "tapped " + target.name;
    }

    static void Show(GameObject go, int depth, TextWriter output)
    {
        if (!go.activeInHierarchy) return;
        StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
        foreach (string seen in Seen(go)) line.Append("  ").Append(seen);
        output.WriteLine(line.ToString());
        foreach (Transform child in go.transform) Show(child.gameObject, depth + 1, output);
    }

    /// <summary>What a player sees on the object: texts, sprite names, colours that are not white.</summary>
    static IEnumerable<string> Seen(GameObject go)
    {
        foreach (tk2dTextMesh t in go.GetComponents<tk2dTextMesh>())
            if (t.enabled) yield return "text \"" + t.text + "\"" + ColourOf(t.color);
        Renderer renderer = go.GetComponent<Renderer>();
        foreach (tk2dBaseSprite s in go.GetComponents<tk2dBaseSprite>())
            if (s.enabled && (renderer == null || renderer.enabled)) yield return "sprite " + s.CurrentSprite.name + ColourOf(s.color);
        foreach (UnityEngine.UI.Text t in go.GetComponents<UnityEngine.UI.Text>())
            if (t.enabled) yield return "text \"" + t.text + "\"" + ColourOf(t.color);
        foreach (UnityEngine.UI.Image i in go.GetComponents<UnityEngine.UI.Image>())
            if (i.enabled) yield return "image " + (i.sprite != null ? i.sprite.name : "-") + ColourOf(i.color);
    }

    static string ColourOf(Color c)
    {
        return c == Color.white ? "" : string.Format(CultureInfo.InvariantCulture, " colour ({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", c.r, c.g, c.b, c.a);
    }
}
