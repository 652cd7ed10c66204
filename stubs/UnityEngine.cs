// Stand-in for the Unity engine, which no registry serves and these machines can't run:
// only what src/, example/ and tests/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> scene = new();
        static readonly List<(IEnumerator routine, float due)> routines = new();
        static float now;

        // Runs the routine up to its next yield and keeps it until that yield is due.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void Play(float seconds)
        {
            for (float end = now + seconds; now < end - 0.001f;)
            {
                // Every frame here lasts exactly 0.02 seconds, where Unity's deltaTime follows the
                // real frame time.
                now += Time.deltaTime = 0.02f;
                foreach (var r in routines.ToList())
                    if (r.due < now + 0.001f) { routines.Remove(r); Resume(r.routine); }
                foreach (var g in scene.ToList())
                    if (g.activeSelf) g.SendMessage("LateUpdate");
            }
        }
    }

    public class Object
    {
        /// <summary>
        /// Unlike Unity, which copies the original's components and children, this gives an empty
        /// object with only the derived name.
        /// </summary>
        public static GameObject Instantiate(GameObject original) => new GameObject(original.name + "(Clone)");
        /// <summary>
        /// Unity destroys the object at the end of the frame, while this stub only drops it from
        /// the scene list at once.
        /// </summary>
        public static void Destroy(GameObject obj) => Engine.scene.Remove(obj);
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new();
        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform = new();

        public GameObject(string name) { this.name = name; Engine.scene.Add(this); }
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A method that no component has is skipped silently here, where Unity by default logs an
        /// error for a message without a receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToList())
                c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(c, value == null ? null : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class Collider : Component { }

    public class CanvasGroup : Component
    {
        float value = 1;
        public float alpha { get => value; set => this.value = Math.Clamp(value, 0, 1); }
    }

    public class Collision { public GameObject gameObject; }

    public class Transform { public Vector3 position, forward = new Vector3(0, 0, 1); }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct RaycastHit { public Collider collider; }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time { public static float deltaTime; }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Physics
    {
        // The nearest active collider ahead of the origin, each taken as a unit sphere around its object.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue, length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            foreach (var g in Engine.scene)
            {
                Vector3 p = g.transform.position;
                float dx = p.x - origin.x, dy = p.y - origin.y, dz = p.z - origin.z;
                float along = (dx * direction.x + dy * direction.y + dz * direction.z) / length;
                // Where the ray meets the sphere; NaN where it passes by.
                float entry = along - MathF.Sqrt(1 - dx * dx - dy * dy - dz * dz + along * along);
                if (g.GetComponent<Collider>() != null && g.activeSelf && along > 0 && entry < nearest)
                {
                    nearest = entry;
                    hitInfo.collider = g.GetComponent<Collider>();
                }
            }
            return hitInfo.collider != null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}
