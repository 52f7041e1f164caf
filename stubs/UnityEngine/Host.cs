// Stand-in for the Unity host, not Unity's API: scenes in build order and the frame loop, one line of
// standard input a frame, printing after each frame what the screen shows.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static int active, pending;
        /// <summary>The engine's clock in milliseconds; each frame is 100.</summary>
        internal static long clock;
        static int frame;
        static TextWriter output = Console.Out;

        /// <summary>Adds a scene at the next build index, put together by build.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        /// <summary>Starts scene 0, then runs a frame for each line until the input ends.</summary>
        public static void Run(TextReader input, TextWriter output)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Host.output = output;
            objects.Clear();
            coroutines.Clear();
            Time.timeScale = 1f;
            frame = 0;
            clock = 0;
            pending = 0;
            Load();
            string line;
            while ((line = input.ReadLine()) != null)
            {
                Frame(line);
            }
        }

        internal static void Print(string line)
        {
            output.WriteLine(line);
        }

        internal static bool Step(IEnumerator routine)
        {
            // Only a WaitForSecondsRealtime holds the routine back here. Any other yielded value
            // resumes it the next frame, whereas Unity also waits on its other yield instructions.
            return routine.Current is WaitForSecondsRealtime wait && wait.keepWaiting || routine.MoveNext();
        }

        static void Frame(string line)
        {
            frame++;
            // Each frame moves the clock by a fixed 100 ms, whatever time really passes, unlike
            // Unity, where WaitForSecondsRealtime follows the wall clock. Ten frames make one
            // second.
            clock += 100;
            Input.axes.Clear();
            Input.pressed.Clear();
            // Contacts are not simulated as in Unity's physics. IsTouchingLayers sees only the
            // layers named by this frame's touch words, so a touch lasts one frame.
            objects.ForEach(o => o.GetComponent<Rigidbody2D>()?.touching = 0);
            List<Action> events = new List<Action>();
            foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                try
                {
                    Use(word, events);
                }
                catch (Exception e)
                {
                    Print($"can't use {word}: {e.Message}");
                }
            }

            Wake();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            // Trigger and collision messages come from the input words, not from moving colliders
            // as in Unity.
            events.ForEach(Call);
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Send(behaviour, "Update");
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (!objects.Contains(coroutine.owner.gameObject) || !Step(coroutine.routine))
                {
                    coroutines.Remove(coroutine);
                }
            }

            objects.RemoveAll(destroyed.Contains);
            if (pending >= 0)
            {
                Load();
            }
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            Show();
        }

        static void Use(string word, List<Action> events)
        {
            string[] pair = word.Split('=', 2);
            string[] names = pair.Length == 2 ? pair[1].Split(':', 2) : new string[0];
            switch (pair[0])
            {
                case "Horizontal":
                case "Vertical":
                    Input.axes[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
                    break;
                case "touch":
                    Find<Rigidbody2D>(names[0]).touching |= LayerMask.GetMask(names[1]);
                    break;
                case "trigger":
                case "collide":
                    Collider2D a = Find<Collider2D>(names[0]), b = Find<Collider2D>(names[1]);
                    events.Add(() => Contact(pair[0], a, b));
                    events.Add(() => Contact(pair[0], b, a));
                    break;
                case "click":
                    events.Add(Find<Button>(names[0]).onClick.Invoke);
                    break;
                case "slide":
                    Slider slider = Find<Slider>(names[0]);
                    float value = float.Parse(names[1], CultureInfo.InvariantCulture);
                    events.Add(() => slider.value = value);
                    break;
                default:
                    if (pair.Length == 2 || !Input.names.Contains(word))
                    {
                        throw new ArgumentException("unknown word");
                    }
                    Input.pressed.Add(word);
                    break;
            }
        }

        static T Find<T>(string name) where T : Component
        {
            return objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy)?.GetComponent<T>()
                ?? throw new ArgumentException($"no active {name} with a {typeof(T).Name}");
        }

        static void Contact(string kind, Collider2D self, Collider2D other)
        {
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (kind == "trigger")
                {
                    Send(behaviour, "OnTriggerEnter2D", other);
                }
                else
                {
                    Send(behaviour, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
                }
            }
        }

        /// <summary>Removes every object that DontDestroyOnLoad does not keep, then puts the scene together.</summary>
        static void Load()
        {
            active = pending;
            pending = -1;
            objects.RemoveAll(o => !o.kept);
            Print($"load {scenes[active].name}");
            scenes[active].build();
            Wake();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        static void Wake()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
        }

        /// <summary>Calls the script's method of that name where it has one.</summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                Call(() => method.Invoke(behaviour, args));
            }
        }

        /// <summary>As in Unity, a script's exception is printed and the frame goes on.</summary>
        static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                e = (e as TargetInvocationException)?.InnerException ?? e;
                Print($"{e.GetType().Name}: {e.Message}");
            }
        }

        static void Show()
        {
            StringBuilder screen = new StringBuilder($"frame {frame} {scenes[active].name}");
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy))
            {
                screen.Append($" | {o.name}#{o.id}");
                o.components.ForEach(c => screen.Append(c.Shown));
            }
            Print(screen.ToString());
        }
    }
}
