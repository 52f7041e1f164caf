// Stand-in for Unity's engine, not the engine: no physics, no renderer and no sound. Bodies keep what
// is set, contacts come from the host, and sounds print a line instead of playing.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        /// <summary>The layers that the host says the body touches in this frame.</summary>
        internal int touching;

        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;

        public bool IsTouchingLayers(int layerMask = -1)
        {
            return (touching & layerMask) != 0;
        }

        internal override string Shown => $" v={velocity} g={gravityScale}";
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        /// <summary>The other object of the collision.</summary>
        public GameObject gameObject { get; internal set; }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string trigger;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public void SetTrigger(string name)
        {
            trigger = name;
        }

        internal override string Shown => string.Concat(bools.Where(b => b.Value).Select(b => " " + b.Key)) + (trigger == null ? "" : " trigger=" + trigger);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Host.Print($"sound {clip.name} at {position}");
        }
    }

    public static class AudioListener
    {
        static float current = 1f;

        public static float volume
        {
            get => current;
            set
            {
                current = value;
                Host.Print($"volume {value}");
            }
        }
    }

    public class Camera : Component
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.CompareTag("MainCamera"));
    }
}
