// The start: does Unity's part for the game. It builds the scenes, starts at the App scene, runs frames
// and turns typed commands into clicks, typing and taps.
// Usage: Host [--prefs FILE] [--node URL], then one command a line:
//   click NAME [N]    click the N-th active object of that name (1 by default)
//   type NAME TEXT    type TEXT into that input field
//   tap X Y [right]   press the left (or right) mouse button at pixel X, Y (0, 0 is bottom left)
//   wait N            run N frames (0.02 s of game time each)
//   show              list the active objects with their positions and what they show, then "end"
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static string nodeUrl = "http://localhost:5000/";
    static readonly string[] s_shown = { "text", "sprite", "fillAmount", "material", "clip", "mute", "lastOneShot", "state" };

    public static void Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--prefs")
                PlayerPrefs.path = args[i + 1];
            else if (args[i] == "--node")
                nodeUrl = args[i + 1];
        }
        Engine.scenes["App"] = AppScene.Build;
        Engine.scenes["Loader"] = LoaderScene.Build;
        Engine.scenes["Game"] = GameScene.Build;
        bool quit = false;
        Application.quitting += () => quit = true;
        Engine.Load("App");
        for (int i = 0; i < 3 && !quit; i++)
            Engine.Tick();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            int frames = 1;
            switch (words[0])
            {
                case "click":
                    var target = Find(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
                    EventSystem.current.currentSelectedGameObject = target;
                    Engine.Guard(() => target?.GetComponent<Button>().onClick.Invoke());
                    break;
                case "type":
                    var field = Find(words[1], 1);
                    string text = string.Join(' ', words.Skip(2));
                    if (field?.GetComponent<InputField>() is InputField input)
                        input.text = text;
                    else if (field?.GetComponent<TMPro.TMP_InputField>() is TMPro.TMP_InputField tmpInput)
                        tmpInput.text = text;
                    break;
                case "tap":
                    Input.Press(words.Length > 3 && words[3] == "right" ? 1 : 0, new Vector3(float.Parse(words[1]), float.Parse(words[2])));
                    break;
                case "wait":
                    frames = int.Parse(words[1]);
                    break;
                case "show":
                    Show();
                    frames = 0;
                    break;
                default:
                    Console.WriteLine("unknown command " + words[0]);
                    frames = 0;
                    break;
            }
            for (int i = 0; i < frames && !quit; i++)
                Engine.Tick();
        }
    }

    static GameObject Find(string name, int n)
    {
        var found = Engine.objects.Where(o => o.name == name && o.activeInHierarchy).ElementAtOrDefault(n - 1);
        if (found == null)
            Console.WriteLine("no active " + name);
        return found;
    }

    static void Show()
    {
        Console.WriteLine($"frame {Engine.frameCount} timeScale {Time.timeScale} screen {Screen.width}x{Screen.height} clipboard {GUIUtility.systemCopyBuffer}");
        foreach (var go in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var p = go.transform.position;
            string line = $"{go.name} ({p.x:0.00}, {p.y:0.00})";
            float rotation = go.transform.eulerAngles.z % 360;
            if (rotation != 0)
                line += $" rot={rotation:0}";
            foreach (var c in go.transform.GetComponentsInChildren<Component>().Where(c => c.gameObject == go))
            {
                foreach (var f in c.GetType().GetFields().Where(f => s_shown.Contains(f.Name)))
                {
                    var value = f.GetValue(c);
                    if (value != null && value is not Array && !(value is UnityEngine.Object o && o == null))
                        line += $" {f.Name}={(value is UnityEngine.Object named ? named.name : value)}";
                }
            }
            Console.WriteLine(line);
        }
        Console.WriteLine("end");
    }
}
