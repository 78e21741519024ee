// Stand-in for the Unity engine (not rebuilt here): the object model, the messages Unity sends to
// scripts (Awake, OnEnable, Start, Update, OnDisable, SendMessage) and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        internal bool _destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object obj) => obj != null && !obj._destroyed;

        /// <summary>
        /// Destroying anything other than a GameObject does nothing in this stub, unlike Unity,
        /// which also removes components. A GameObject is destroyed at once here, whereas Unity
        /// waits until the end of the frame, and OnDestroy is never sent.
        /// </summary>
        public static void Destroy(Object obj) {
            GameObject gameObject = obj as GameObject;
            if (!gameObject) return;
            if (gameObject.activeSelf) gameObject.Disable();
            GameObject.SceneObjects.Remove(gameObject);
            gameObject._destroyed = true;
            foreach (Component component in gameObject.Components) component._destroyed = true;
        }

        /// <summary>
        /// The copy gets shallow copies of the components but not the original's position or
        /// children, unlike Unity, which copies both.
        /// </summary>
        public static GameObject Instantiate(GameObject original) {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = false };
            foreach (Component component in original.Components) {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone._awoken = clone._started = false;
                copy.Components.Add(clone);
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }

        /// <summary>
        /// This stub searches inactive objects too, unlike Unity, which skips them by default.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Component =>
            GameObject.SceneObjects.SelectMany(g => g.Components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object {
        internal static readonly List<GameObject> SceneObjects = new List<GameObject>();
        internal readonly List<Component> Components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name) {
            this.name = name;
            transform = new Transform { gameObject = this };
            SceneObjects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        private Component AddComponent(Type type) {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!Components.Exists(required.Type.IsInstanceOfType)) AddComponent(required.Type);
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            Components.Add(component);
            if (activeSelf) Enable(component);
            return component;
        }

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) {
            if (value == activeSelf) return;
            activeSelf = value;
            if (!value) Disable();
            else foreach (Component component in Components.ToArray()) Enable(component);
        }

        private static void Enable(Component component) {
            if (!component._awoken) {
                component._awoken = true;
                component.Send("Awake", null);
            }
            if (component.IsEnabled) component.Send("OnEnable", null);
        }

        /// <summary>
        /// A message that no component handles is ignored here, unlike Unity, whose default logs an
        /// error.
        /// </summary>
        public void SendMessage(string methodName, object value) {
            foreach (Component component in Components.ToArray()) component.Send(methodName, value);
        }

        internal void Disable() {
            foreach (Component component in Components.ToArray())
                if (component.IsEnabled) component.Send("OnDisable", null);
        }

        public static GameObject FindGameObjectWithTag(string tag) => SceneObjects.Find(g => g.activeSelf && g.tag == tag);
    }

    public class Component : Object {
        internal bool _awoken, _started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal bool IsEnabled => !(this is Behaviour behaviour) || behaviour.enabled;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() {
            for (Transform t = transform; t != null; t = t.parent) {
                T component = t.GetComponent<T>();
                if (component != null) return component;
            }
            return default(T);
        }

        // Calls the message's method, public or not, as Unity does.
        internal void Send(string methodName, object value) {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType) {
                MethodInfo method = type.GetMethod(methodName, flags);
                if (method == null) continue;
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                return;
            }
        }
    }

    /// <summary>
    /// Setting enabled sends no OnEnable or OnDisable in this stub, unlike Unity.
    /// </summary>
    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        public static void print(object message) => Debug.Log(message);
    }

    // Positions are kept in world space only, so worldPositionStays changes nothing.
    public class Transform : Component {
        private readonly List<Transform> _children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation, localRotation;
        public Transform parent { get; private set; }
        public int childCount => _children.Count;

        public void SetParent(Transform parent, bool worldPositionStays) {
            this.parent?._children.Remove(this);
            this.parent = parent;
            parent?._children.Add(this);
        }

        public Transform FindChild(string name) => _children.Find(c => c.name == name);
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    public struct Quaternion {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public static class Time {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }

        // Stand-in call, not Unity's: one frame. Start runs once on each active, enabled component,
        // then Update on each.
        public static void StepFrame(float seconds) {
            deltaTime = seconds;
            time += seconds;
            List<Component> live = GameObject.SceneObjects.Where(g => g.activeSelf)
                .SelectMany(g => g.Components).Where(c => c.IsEnabled).ToList();
            foreach (Component component in live.Where(c => !c._started)) {
                component._started = true;
                component.Send("Start", null);
            }
            foreach (Component component in live) if (component) component.Send("Update", null);
        }
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        public readonly Type Type;
        public RequireComponent(Type type) { Type = type; }
    }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute {
        public SpaceAttribute(float height) { }
    }
}
