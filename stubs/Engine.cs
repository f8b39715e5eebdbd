// Stand-in for the Unity engine's core (UnityEngine): objects, components, transforms, the frame loop,
// time, input and the application. It is no engine: nothing is drawn, and a frame is one call to Engine.Step.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, null) || a.destroyed ? ReferenceEquals(b, null) || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only the object's own components are copied, as shallow clones, and no children. Unity
        /// instead copies the whole hierarchy.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// Anything that is not a GameObject becomes null here and is ignored, whereas Unity also
        /// destroys single components.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj as GameObject, t);

        /// <summary>
        /// A component passed here throws InvalidCastException, whereas Unity keeps that
        /// component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool kept;
        private bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// No OnEnable or OnDisable is called here, unlike in Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public bool CompareTag(string value) => tag == value;
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.tag == tag);

        public void SendMessage(string methodName, object value = null)
        {
            if (!Engine.Send(this, methodName, value))
                Console.WriteLine($"SendMessage {methodName} has no receiver on {name}!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation;

        // A child follows its parent and is mirrored with the parent's scale, as the player's attack hitbox is.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.localScale, localPosition);
            set => localPosition = parent == null ? value : Vector3.Divide(value - parent.position, parent.localScale);
        }

        public void Translate(Vector3 translation) => position += translation;

        /// <summary>
        /// Only the z angle turns, and the x and y of eulers are ignored, whereas Unity rotates
        /// about all three axes.
        /// </summary>
        public void Rotate(Vector3 eulers) =>
            rotation.eulerAngles = new Vector3(0f, 0f, ((rotation.eulerAngles.z + eulers.z) % 360f + 360f) % 360f);

        public void SetParent(Transform p)
        {
            var world = position;
            parent = p;
            position = world;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode { Space = 32, W = 119 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.held.Contains(key);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            Console.WriteLine("Application.Quit: the game quits");
            quitting?.Invoke();
        }
    }

    /// <summary>The engine's part that the example drives: one frame a Step, keys held for a frame, prefabs.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly List<(GameObject obj, float due)> doomed = new List<(GameObject, float)>();
        private static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>The scene's active objects.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeInHierarchy).ToList();

        public static void Hold(KeyCode key) => held.Add(key);

        /// <summary>Takes an object out of the scene, as a prefab that Instantiate copies.</summary>
        public static void KeepOut(GameObject prefab) => objects.Remove(prefab);

        /// <summary>Destroys every object and starts time again, as a new run of the game does.</summary>
        public static void Reset()
        {
            foreach (var o in objects.ToList()) Remove(o);
            doomed.Clear();
            touching.Clear();
            held.Clear();
            Time.time = 0f;
            Time.timeScale = 1f;
            SceneManager.Reset();
        }

        /// <summary>Runs one frame of 0.02 s times Time.timeScale.</summary>
        public static void Step()
        {
            Time.deltaTime = 0.02f * Time.timeScale;
            // Awake waits for the next Step and skips disabled behaviours for good. Unity calls it
            // as soon as the component is added, even when the component is disabled.
            foreach (var b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var b in Behaviours().Where(b => !b.started && b.enabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            if (Time.timeScale > 0f)
            {
                foreach (var b in Behaviours()) Call(b, "FixedUpdate");
                Contacts();
            }
            foreach (var b in Behaviours()) Call(b, "Update");
            foreach (var d in doomed.Where(d => d.due <= Time.time).ToList())
            {
                doomed.Remove(d);
                Remove(d.obj);
            }
            SceneManager.LoadPending();
            Time.time += Time.deltaTime;
            held.Clear();
        }

        internal static IEnumerable<BoxCollider2D> Boxes() =>
            Objects.SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(b => b.enabled).ToList();

        internal static void Destroy(GameObject obj, float t)
        {
            if (obj != null) doomed.Add((obj, Time.time + t));
        }

        internal static void Unload()
        {
            foreach (var o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Remove(o);
        }

        private static void Remove(GameObject o)
        {
            if (o.destroyed) return;
            foreach (var child in objects.Where(c => c.transform.parent == o.transform).ToList()) Remove(child);
            objects.Remove(o);
            o.destroyed = true;
            foreach (var c in o.components) c.destroyed = true;
        }

        private static List<MonoBehaviour> Behaviours() => Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        private static void Call(MonoBehaviour b, string method)
        {
            if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Invoke(b, method, null, false);
        }

        // When two boxes start or stop overlapping, each side hears of the other, as Unity's 2D physics tells it.
        private static void Contacts()
        {
            var boxes = Boxes();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            foreach (var a in boxes)
                foreach (var b in boxes)
                    if (a != b && a.attachedRigidbody != b.attachedRigidbody && a.Overlaps(b)) now.Add((a, b));
            var before = touching;
            touching = now;
            foreach (var (a, b) in now.Where(p => !before.Contains(p)).ToList()) Touch(a, b, "Enter");
            foreach (var (a, b) in before.Where(p => !now.Contains(p)).ToList())
                if (!a.destroyed) Touch(a, b, "Exit");
        }

        private static void Touch(BoxCollider2D a, BoxCollider2D b, string phase)
        {
            if (a.isTrigger || b.isTrigger) Send(a.gameObject, "OnTrigger" + phase + "2D", b);
            else Send(a.gameObject, "OnCollision" + phase + "2D", new Collision2D(b));
        }

        /// <summary>Calls the method of that name, private ones too, on each behaviour of the object.</summary>
        internal static bool Send(GameObject target, string method, object value)
        {
            bool found = false;
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
                found |= Invoke(b, method, value, true);
            return found;
        }

        private static bool Invoke(MonoBehaviour b, string name, object value, bool withValue)
        {
            var method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            var parameters = method.GetParameters();
            object[] args = null;
            if (withValue && parameters.Length == 1)
            {
                var type = parameters[0].ParameterType;
                args = new[] { value is string text && type != typeof(string) ? Convert.ChangeType(text, type, CultureInfo.InvariantCulture) : value };
            }
            try
            {
                method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                // The script's own exception escapes from Step here, whereas Unity logs it and
                // goes on with the frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }
}
