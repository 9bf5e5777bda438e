// The start: does the host's part that Unity would. It loads the "Loading" scene, runs the frames
// and takes the pointer from typed commands (see README), until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    static int s_Urls;
    // the pointer: the mouse, or on a phone fingers 0 to 3; where each is and whether it is down
    static readonly Vector3[] s_At = new Vector3[4];
    static readonly bool[] s_Down = new bool[4];

    // "phone" as the argument starts the game as a phone: the pointer is touches.
    public static void Main(string[] args)
    {
        Start(args.Contains("phone"));
        string line;
        while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                if (!Execute(line)) break;
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    public static void Start(bool phone = false)
    {
        Host.Reset();
        if (phone) SystemInfo.deviceType = DeviceType.Handheld;
        s_Urls = 0;
        Array.Clear(s_At, 0, 4);
        Array.Clear(s_Down, 0, 4);
        Scenes.Register();
        Application.LoadLevel("Loading");
        Frames(3);
    }

    // Runs one command; false for quit.
    public static bool Execute(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "down":
            case "move":
            case "up":
                Pointer(0, words);
                break;
            case "finger":
                if (SystemInfo.deviceType != DeviceType.Handheld) throw new ArgumentException("fingers are for a phone");
                Pointer(int.Parse(words[1]), words.Skip(2).ToArray());
                break;
            case "wait":
                Frames(Math.Max(1, (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60f)));
                break;
            case "press":
                Press(Find(words[1]), words[2]);
                Frames(1);
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: down X Y|@path, move X Y|@path, up, finger N down|move|up ..., wait S, press PATH METHOD, show, quit");
                break;
        }
        return true;
    }

    // down, move (ten frames) or up of the mouse, or on a phone of that finger's touch
    static void Pointer(int finger, string[] words)
    {
        Vector3 from = s_At[finger], to = words[0] == "up" ? from : Point(words);
        s_Down[finger] = words[0] == "move" ? s_Down[finger] : words[0] == "down";
        int steps = words[0] == "move" ? 10 : 1;
        for (int i = 1; i <= steps; i++)
        {
            s_At[finger] = Vector3.Lerp(from, to, i / (float)steps);
            if (SystemInfo.deviceType == DeviceType.Handheld) Input.SetTouch(finger, s_At[finger], s_Down[finger]);
            else Input.SetMouse(s_At[finger], s_Down[finger]);
            Frames(1);
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame();
            for (; s_Urls < Application.OpenedURLs.Count; s_Urls++) Console.WriteLine("open URL: " + Application.OpenedURLs[s_Urls]);
        }
    }

    // The object at a path such as "Beach/Boy/Body": its root must be active, the object under it
    // may be active or not.
    public static Transform Find(string path)
    {
        string[] parts = path.Split(new[] { '/' }, 2);
        Transform root = UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.parent == null && t.name == parts[0]);
        Transform found = root == null || parts.Length == 1 ? root : root.Find(parts[1]);
        if (found == null) throw new ArgumentException("no object at " + path);
        return found;
    }

    // The screen point of X Y, or of the object at @path (the centre of its collider).
    static Vector3 Point(string[] words)
    {
        if (!words[1].StartsWith("@"))
            return new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0f);
        Transform t = Find(words[1].Substring(1));
        Collider2D box = t.GetComponent<Collider2D>();
        JuingongSeontakJojulja tray = JungangJojulja._Instance.m_CharSelectionR;
        Camera camera = Path(t).StartsWith(Path(tray.transform)) ? tray.m_Camera : Camera.main;
        Vector3 p = camera.WorldToScreenPoint(box != null ? box.bounds.center : t.position);
        return new Vector3(p.x, p.y, 0f);
    }

    // A UI button: calls that method of a script on the object.
    static void Press(Transform t, string method)
    {
        foreach (MonoBehaviour script in t.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethod(method, Type.EmptyTypes);
            if (m == null) continue;
            m.Invoke(script, null);
            return;
        }
        throw new ArgumentException("no method " + method + " on " + Path(t));
    }

    static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }

    // A plain text view: each active object with a sprite, animator, particles or sound.
    static void Show()
    {
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            string text = "";
            SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
            if (sprite != null && sprite.enabled)
                text += " " + (sprite.sprite != null ? sprite.sprite.name : "") + (sprite.color != Color.white ? " " + sprite.color : "");
            Animator animator = t.GetComponent<Animator>();
            if (animator != null) text += " animator: " + animator;
            ParticleSystem particles = t.GetComponent<ParticleSystem>();
            if (particles != null && particles.isPlaying) text += " particles playing";
            foreach (AudioSource source in t.GetComponents<AudioSource>())
            {
                if (source.isPlaying) text += " playing " + source.clip.name + (source.loop ? " (loop)" : "");
                foreach (AudioClip shot in source.PlayedShots) text += " sound " + shot.name;
                source.PlayedShots.Clear();
            }
            if (text != "") Console.WriteLine(Path(t) + " " + t.position + text);
        }
    }
}
