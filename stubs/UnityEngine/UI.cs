// Stand-in for Unity's engine, not the engine: events, UI controls, text and scene loading, with only
// the members that the scripts and the example call.
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        event UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }

    public class UnityEvent<T0>
    {
        event UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call)
        {
            calls += call;
        }

        public void Invoke(T0 arg0)
        {
            calls?.Invoke(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    /// <summary>Its value stays within 0..maxValue; a change tells onValueChanged.</summary>
    public class Slider : Component
    {
        float current, max = 1f;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                this.value = current;
            }
        }

        public float value
        {
            get => current;
            set
            {
                // The lower bound is fixed at 0 here. Unity's Slider clamps to its settable
                // minValue, which defaults to 0.
                float clamped = Math.Clamp(value, 0f, max);
                if (clamped != current)
                {
                    current = clamped;
                    onValueChanged.Invoke(current);
                }
            }
        }

        internal override string Shown => $" {current}/{max}";
    }
}

namespace TMPro
{
    /// <summary>
    /// Unlike TextMeshPro, where TMP_Text is an abstract base and a text component is one of its
    /// subclasses, this class can be added itself.
    /// </summary>
    public class TMP_Text : Component
    {
        public string text { get; set; }

        internal override string Shown => $" \"{text}\"";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>A load asked for in a frame happens at its end, after that frame's destroys.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Host.active };
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(Host.scenes.FindIndex(s => s.name == sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex >= 0 && sceneBuildIndex < Host.scenes.Count)
            {
                Host.pending = sceneBuildIndex;
            }
            else
            {
                Host.Print($"no scene {sceneBuildIndex} in the build");
            }
        }
    }
}
