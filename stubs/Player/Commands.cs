// Stand-in for the phone's screen and touch input: the active UI printed as an indented tree of
// object names with label texts, input values and toggle states, and taps and typing given as
// commands, one a line. Taps and drags go through the NGUI replacement's dispatch (UICamera).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace Player
{
    public class Commands
    {
        public const int FramesPerSecond = 30;

        private readonly GameBoot boot;
        private readonly TextWriter output;
        private readonly bool wallClock;
        private readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        private double nextFrame;

        /// <summary>
        /// With wallClock (the player's), frames keep pace with the wall clock, at most 30 a second,
        /// as a phone's do: the game's wall-clock timers (TimerSchedule) then keep time with its
        /// frames. Tests run frames as fast as they can and wait for what they need.
        /// </summary>
        public Commands(GameBoot boot, TextWriter output, bool wallClock = false)
        {
            this.boot = boot;
            this.output = output;
            this.wallClock = wallClock;
        }

        public const string Help =
            "frames N            run N frames (1/30 s each)\n" +
            "seconds S           run S seconds (30 frames a second)\n" +
            "until NAME [S]      run frames until NAME is on screen (at most S seconds, default 30)\n" +
            "tree                print the active UI\n" +
            "click NAME|PATH     tap an object\n" +
            "drag NAME|PATH TO   press an object, move the finger onto TO (of the UI or the scene) and let go\n" +
            "type NAME|PATH TEXT type TEXT into an input\n" +
            "back                press the phone's back key\n" +
            "sdk NAME|cancel     sign in to the channel SDK's open sign-in dialog as NAME, or close it\n" +
            "clock [+D] HH:MM    set the game server's clock to HH:MM, D days from today (its ClockShift)\n" +
            "quit                end";

        /// <summary>Runs one command line; false when it was quit, or the game quit.</summary>
        public bool Run(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                return true;
            string[] parts = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            switch (parts[0].ToLowerInvariant())
            {
                case "frames":
                    Frames(int.Parse(arg, CultureInfo.InvariantCulture));
                    break;
                case "seconds":
                    Frames((int)Math.Ceiling(double.Parse(arg, CultureInfo.InvariantCulture) * FramesPerSecond));
                    break;
                case "until":
                    {
                        string[] a = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        double seconds = a.Length > 1 ? double.Parse(a[1], CultureInfo.InvariantCulture) : 30;
                        if (!Until(a[0], seconds))
                            output.WriteLine("not on screen: " + a[0]);
                        break;
                    }
                case "tree":
                    output.Write(Tree());
                    break;
                case "click":
                    {
                        GameObject go = Find(arg);
                        if (go == null)
                            output.WriteLine("not on screen: " + arg);
                        else
                            Tap(go);
                        break;
                    }
                case "drag":
                    {
                        string[] a = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        GameObject go = Find(a[0]), target = a.Length > 1 ? Find(a[1]) : null;
                        if (go == null || target == null || !Drag(go, target))
                            output.WriteLine("not on screen: " + (go == null ? a[0] : arg));
                        break;
                    }
                case "type":
                    {
                        string[] a = arg.Split(new[] { ' ' }, 2);
                        GameObject go = Find(a[0]);
                        if (go == null || !UICamera.Type(go, a.Length > 1 ? a[1] : string.Empty))
                            output.WriteLine("no input on screen: " + a[0]);
                        break;
                    }
                case "back":
                    Host.PressKey(KeyCode.Escape);
                    Frame();
                    break;
                case "sdk":
                    if (boot.Channel == null || !boot.Channel.Asking)
                        output.WriteLine("no channel sign-in dialog open");
                    else if (arg == "cancel")
                        boot.Channel.Cancel();
                    else
                        boot.Channel.SignIn(arg);
                    break;
                case "clock":
                    {
                        string[] a = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        DateTime at = DateTime.Today.AddDays(a.Length > 1 ? int.Parse(a[0], CultureInfo.InvariantCulture) : 0) + TimeSpan.Parse(a[a.Length - 1], CultureInfo.InvariantCulture);
                        boot.Game.ClockShift = at - DateTime.Now;
                        break;
                    }
                case "quit":
                case "exit":
                    return false;
                default:
                    output.WriteLine("unknown command: " + line);
                    output.WriteLine(Help);
                    break;
            }
            // The game quit (Application.Quit): the phone's app is closed, as after quit.
            return !Host.hasQuit;
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Frame();
        }

        /// <summary>
        /// One frame. The servers answer on other threads, so a frame also gives them a moment of
        /// real time, as a phone's frames do.
        /// </summary>
        private void Frame()
        {
            if (Host.hasQuit)
                return;
            if (wallClock)
            {
                double wait = nextFrame - clock.Elapsed.TotalSeconds;
                if (wait > 0)
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(wait));
                nextFrame = Math.Max(nextFrame, clock.Elapsed.TotalSeconds) + 1.0 / FramesPerSecond;
            }
            PlayerLoop.RunFrame();
            System.Threading.Thread.Sleep(1);
        }

        /// <summary>Runs frames until the object is active, at most the given seconds of game time.</summary>
        public bool Until(string nameOrPath, double seconds = 30)
        {
            for (int i = 0; i < seconds * FramesPerSecond; i++)
            {
                if (Find(nameOrPath) != null)
                    return true;
                Frame();
            }
            return Find(nameOrPath) != null;
        }

        /// <summary>
        /// The active object with this name, or whose path ends with these names ("a/b/c"); where
        /// several match, the last one in the tree, which is the most recently opened.
        /// </summary>
        public GameObject Find(string nameOrPath)
        {
            string[] names = nameOrPath.Trim('/').Split('/');
            GameObject found = null;
            Walk(boot.UIRoot.transform, t =>
            {
                Transform at = t;
                for (int i = names.Length - 1; i >= 0; i--, at = at.parent)
                    if (at == null || !SameName(at.gameObject.name, names[i]))
                        return;
                found = t.gameObject;
            });
            // Else an object of the scene (a tower slot, a building), which a tap reaches through the game's InputManager.
            if (found == null && LevelInfo.instance != null)
                Walk(LevelInfo.instance.transform.root, t => { if (SameName(t.gameObject.name, names[names.Length - 1])) found = t.gameObject; });
            return found;
        }

        /// <summary>A tap: on the UI as NGUI gives it, on a scene object as InputManager gives it when its ray hits the object.</summary>
        public static void Tap(GameObject go)
        {
            if (go.GetComponentInParent<UIRoot>() != null)
                UICamera.Click(go);
            else
            {
                if (Camera.main != null)
                    Host.MoveFinger(Camera.main.WorldToScreenPoint(go.transform.position));
                go.SendMessage("OnMouseClickEvent", SendMessageOptions.DontRequireReceiver);
            }
        }

        /// <summary>
        /// A drag: from the UI as NGUI gives it; from a scene object as InputManager gives a finger's drag
        /// when its ray hits the object at the press (OnPressEvent, then OnDragStartEvent, OnDragEvent and
        /// OnDragEndEvent to the object and to InputManager's drag receiver), the finger moving within the
        /// frame from the object's place in the main camera's view to the target's, where it is let go.
        /// False when an object is inactive or the scene has no main camera.
        /// </summary>
        public static bool Drag(GameObject go, GameObject target)
        {
            if (go.GetComponentInParent<UIRoot>() != null)
                return UICamera.Drag(go, target);
            Camera camera = Camera.main;
            if (camera == null || !go.activeInHierarchy || !target.activeInHierarchy)
                return false;
            Vector2 start = camera.WorldToScreenPoint(go.transform.position), end = camera.WorldToScreenPoint(target.transform.position);
            Host.MoveFinger(start);
            InputManager.dragObj = go;
            go.SendMessage("OnPressEvent", true, SendMessageOptions.DontRequireReceiver);
            InputManager.OnDragStart();
            Host.MoveFinger(end);
            InputManager.OnDrag(end - start);
            InputManager.OnDragEnd();
            target.SendMessage("OnPressEvent", false, SendMessageOptions.DontRequireReceiver);
            return true;
        }

        /// <summary>An instantiated panel is named "X(Clone)" and answers to X as well.</summary>
        private static bool SameName(string name, string wanted)
        {
            return name == wanted || name == wanted + "(Clone)";
        }

        /// <summary>
        /// Whether the object can be seen: active, and not moved out of the camera's view (the game
        /// hides a panel by moving it 20000 units aside, MUtils.SetActive).
        /// </summary>
        private static bool OnScreen(Transform t)
        {
            Vector3 p = t.localPosition;
            return t.gameObject.activeInHierarchy && Math.Abs(p.x) < 10000 && Math.Abs(p.y) < 10000;
        }

        private static void Walk(Transform t, Action<Transform> visit)
        {
            if (!OnScreen(t))
                return;
            visit(t);
            for (int i = 0; i < t.childCount; i++)
                Walk(t.GetChild(i), visit);
        }

        /// <summary>The UI on screen as an indented tree.</summary>
        public string Tree()
        {
            var text = new StringBuilder();
            Print(boot.UIRoot.transform, 0, text);
            if (boot.Channel != null && boot.Channel.Asking)
                text.AppendLine("[channel SDK sign-in dialog: sdk NAME | sdk cancel]");
            return text.ToString();
        }

        /// <summary>The object's component of that type, if it has one: looking adds none, as GetComponent does on a placeholder.</summary>
        private static T Own<T>(GameObject go) where T : Component
        {
            T[] found = go.GetComponents<T>();
            return found.Length > 0 ? found[0] : null;
        }

        private static void Print(Transform t, int depth, StringBuilder text)
        {
            GameObject go = t.gameObject;
            if (!OnScreen(t))
                return;
            text.Append(' ', depth * 2).Append(go.name);
            UILabel label = Own<UILabel>(go);
            if (label != null && !string.IsNullOrEmpty(label.text))
                text.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
            UIInput input = Own<UIInput>(go);
            if (input != null)
                text.Append(" [input: ").Append(input.value).Append(']');
            UIToggle toggle = Own<UIToggle>(go);
            if (toggle != null)
                text.Append(toggle.value ? " [on]" : " [off]");
            text.Append('\n');
            for (int i = 0; i < t.childCount; i++)
                Print(t.GetChild(i), depth + 1, text);
        }
    }
}
