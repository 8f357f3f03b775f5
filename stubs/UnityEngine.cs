// Stand-in for the Unity engine: only the members StarTrekGameController calls,
// plus the engine's frame step (Start once, Update each frame, coroutines on simulated time).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        private readonly List<object> components = new List<object>();

        public T AddComponent<T>() where T : new()
        {
            T component = new T();
            if (component is MonoBehaviour behaviour)
                behaviour.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.Find(c => c is T) as T;
    }

    public class MonoBehaviour
    {
        public GameObject gameObject;
        private bool started;
        private readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        // Runs the routine up to its first yield, as the engine does
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add(routine);
        }

        // One frame of the engine's loop, lasting the given seconds
        public void Step(float seconds)
        {
            if (!started)
            {
                started = true;
                Call("Start");
            }
            Call("Update");
            for (int i = coroutines.Count - 1; i >= 0; i--)
            {
                if (coroutines[i].Current is WaitForSeconds wait && (wait.seconds -= seconds) > 0)
                    continue;
                if (!coroutines[i].MoveNext())
                    coroutines.RemoveAt(i);
            }
        }

        /// <summary>
        /// Only non-public instance Start and Update are found, so a public one never runs here,
        /// while Unity calls them at any access level.
        /// </summary>
        private void Call(string name) =>
            GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Rigidbody2D
    {
        public float gravityScale = 1f;
        public float drag;
        public RigidbodyConstraints2D constraints;
        /// <summary>
        /// Only stored: nothing moves the body or applies gravityScale or drag, unlike Unity's
        /// physics.
        /// </summary>
        public Vector2 velocity;
    }

    public enum RigidbodyConstraints2D { None, FreezeRotation }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
    }

    public static class Input
    {
        // Set by the engine's side; an unset axis reads 0
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// Unity instead throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}
