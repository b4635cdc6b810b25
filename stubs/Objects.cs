// Stand-in for the Unity engine, not the engine: objects, components and the running scene, with the
// host's side (Engine) that runs frames. Written from what the scripts in src/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        // As in Unity, a destroyed Object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The rotation is ignored here, unlike Unity, which applies it to the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
            => Engine.Instantiate(original, position, parent);
        public static void Destroy(Object obj)
        {
            // This stub destroys only GameObjects and does nothing when given a component, unlike
            // Unity, which removes that component.
            if (obj is GameObject gameObject) Engine.destroying.Add(gameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }
        /// <summary>
        /// Only the flag changes here; Unity also sends OnEnable or OnDisable to the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component
        {
            Component component = Add(typeof(T));
            Engine.Send(component, "Awake");
            return (T)component;
        }
        internal Component Add(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
        /// <summary>
        /// The Transform is not in components, so GetComponent&lt;Transform&gt;() gives null here,
        /// unlike Unity, which returns it.
        /// </summary>
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        [NonSerialized] internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
            => Engine.invokes.Add(new Engine.Invoke { behaviour = this, method = methodName, due = Engine.time + time, rate = repeatRate });
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 lossyScale => parent == null ? localScale : Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            // Rotation plays no part here: the parent's position and scale place the child,
            // whereas Unity also turns the offset by the parent's rotation.
            get => parent == null ? localPosition : parent.position + Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent == null) localPosition = value;
                else { Vector3 d = value - parent.position, s = parent.lossyScale; localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z); }
            }
        }
        // Keeps the world position, as Unity's SetParent does.
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }
        public Transform GetChild(int index) => children[index];
        public int childCount => children.Count;
        static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }

    /// <summary>
    /// The host's side, for the example and the tests only: scenes, frames and input.
    /// </summary>
    public static class Engine
    {
        /// <summary>How each named scene is built.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string SceneName { get; private set; }
        public static IReadOnlyList<GameObject> Objects => objects;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly HashSet<string> released = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static double time;
        internal static string pendingScene;
        static readonly HashSet<(CircleCollider2D trigger, CircleCollider2D other)> contacts = new HashSet<(CircleCollider2D, CircleCollider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Invoke { public MonoBehaviour behaviour; public string method; public double due; public float rate; }

        /// <summary>That key or button is released: true during the next frame.</summary>
        public static void Release(string keyOrButton) => released.Add(keyOrButton);
        public static void SetAxis(string axis, float value) => axes[axis] = value;
        public static void ClearInput() { released.Clear(); axes.Clear(); }

        /// <summary>A template that a scene refers to: outside the running scene.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>Destroys every object of the running scene and builds the named one.</summary>
        public static void Load(string scene)
        {
            pendingScene = null;
            destroying.AddRange(objects);
            DestroyPending();
            SceneName = scene;
            Scenes[scene]();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            // Triggers are checked once per frame here, just before Update; Unity checks them in
            // its fixed physics step, which can run zero or several times in a frame.
            Contacts();
            foreach (var behaviour in Behaviours().Where(b => b.started)) Send(behaviour, "Update");
            foreach (var invoke in invokes.ToList())
            {
                if (!invokes.Contains(invoke) || invoke.due > time) continue;
                invoke.due += invoke.rate;
                Send(invoke.behaviour, invoke.method);
            }
            DestroyPending();
            if (pendingScene != null) Load(pendingScene);
            released.Clear();
        }

        static List<MonoBehaviour> Behaviours()
            => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static void Send(Component target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // A trigger's object hears of each collider that comes to overlap it, and of each that parts
        // or is destroyed. 2D physics: z is ignored.
        static void Contacts()
        {
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<CircleCollider2D>()).ToList();
            foreach (var contact in contacts.ToList())
            {
                if (contact.trigger == null) contacts.Remove(contact);
                else if (!colliders.Contains(contact.other) || !Touching(contact.trigger, contact.other))
                {
                    contacts.Remove(contact);
                    SendAll(contact.trigger.gameObject, "OnTriggerExit2D", contact.other);
                }
            }
            // Unlike Unity, this needs no Rigidbody2D and ignores collider offsets and transform
            // scale. Only the trigger's object hears of the contact here, whereas Unity also tells
            // the other collider's object.
            foreach (var trigger in colliders.Where(c => c.isTrigger))
                foreach (var other in colliders.Where(c => c.gameObject != trigger.gameObject && Touching(trigger, c)))
                    if (contacts.Add((trigger, other))) SendAll(trigger.gameObject, "OnTriggerEnter2D", other);
        }
        static bool Touching(CircleCollider2D a, CircleCollider2D b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            return Math.Sqrt(d.x * d.x + d.y * d.y) <= a.radius + b.radius;
        }
        static void SendAll(GameObject gameObject, string message, object arg)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList()) Send(behaviour, message, arg);
        }

        static void DestroyPending()
        {
            while (destroying.Count > 0)
            {
                GameObject gameObject = destroying[0];
                destroying.RemoveAt(0);
                Kill(gameObject);
            }
            invokes.RemoveAll(i => i.behaviour == null);
        }
        static void Kill(GameObject gameObject)
        {
            if (gameObject.destroyed) return;
            foreach (var child in gameObject.transform.children.ToList()) Kill(child.gameObject);
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>()) Send(behaviour, "OnDestroy");
            gameObject.destroyed = gameObject.transform.destroyed = true;
            foreach (var component in gameObject.components) component.destroyed = true;
            gameObject.transform.parent?.children.Remove(gameObject.transform);
            objects.Remove(gameObject);
        }

        // Copies the object with its components and children. Field values are copied, arrays are
        // copied too, and references into the copied hierarchy point at the copy.
        internal static GameObject Instantiate(GameObject original, Vector3 position, Transform parent)
        {
            var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(original, parent, copies);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            foreach (var pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsDefined(typeof(NonSerializedAttribute))))
                        field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), copies));
            foreach (var behaviour in copies.Values.OfType<MonoBehaviour>().ToList()) Send(behaviour, "Awake");
            return copy;
        }
        static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> copies)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (var component in original.components) copies[component] = copy.Add(component.GetType());
            foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform, copies);
            return copy;
        }
        static object Remap(object value, Dictionary<object, object> copies)
        {
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), copies), i);
                return copy;
            }
            return value != null && copies.TryGetValue(value, out object mapped) ? mapped : value;
        }
    }
}
