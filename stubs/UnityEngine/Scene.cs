// Stand-in for Unity's scene objects (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform) and its player loop: plain objects in memory, nothing is rendered.
// The host (example or tests) runs frames with Host.RunFrame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// A destroyed object, like null, is false.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        /// <summary>
        /// Removes at once a GameObject with its children and components, or one component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Unity delays destruction until after the current Update loop, so its object still
            // tests true until then; here OnDisable and OnDestroy run and the object tests false
            // before this call returns.
            if (obj is GameObject gameObject)
            {
                gameObject.DestroyTree();
            }
            else if (obj is Component component)
            {
                component.Destroy(component.gameObject.activeInHierarchy);
                component.gameObject.components.Remove(component);
            }
        }

        /// <summary>
        /// No scene loads happen here, so every object is kept already.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// Copies a GameObject, or the object of a Component, with its children and each component's
        /// fields. References into the copied tree point into the copy; UnityEvents start empty.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<object, object> copies = new Dictionary<object, object>();
            GameObject copy = GameObject.CopyTree(source, copies);
            foreach (KeyValuePair<object, object> pair in copies.ToArray())
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, copies);
                }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent);
            return (T)copies[original];
        }

        private static void CopyFields(object from, object to, Dictionary<object, object> copies)
        {
            for (Type type = from.GetType(); type != typeof(Object); type = type.BaseType)
            {
                // Every instance field not marked NonSerialized is copied, private ones included,
                // whereas Unity's Instantiate copies only serialized fields, so a private field
                // without SerializeField keeps its default in a Unity clone.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    object value = field.GetValue(from);
                    if (value is Events.UnityEventBase)
                    {
                        // Unity copies a UnityEvent's persistent listeners into the clone and
                        // loses only the runtime ones; this stub has no persistent listeners, so
                        // the clone's event is always empty.
                        value = Activator.CreateInstance(value.GetType());
                    }
                    else if (value != null && copies.TryGetValue(value, out object inCopy))
                    {
                        value = inCopy;
                    }
                    field.SetValue(to, value);
                }
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        /// <summary>
        /// The activity the components were last told of.
        /// </summary>
        private bool activeNotified = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            live.Add(this);
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                AddComponent(type);
            }
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public static GameObject Find(string name)
        {
            return live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            active = value;
            Refresh();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// This object first, then its descendants depth-first; inactive ones are left out.
        /// </summary>
        public void GetComponentsInChildren<T>(List<T> results)
        {
            results.Clear();
            Collect(this, results);
        }

        private static void Collect<T>(GameObject gameObject, List<T> results)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            results.AddRange(gameObject.components.OfType<T>());
            foreach (Transform child in gameObject.transform.children)
            {
                Collect(child.gameObject, results);
            }
        }

        private Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            if (activeNotified)
            {
                component.Activate(true);
            }
            return component;
        }

        private void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        /// <summary>
        /// Tells this object's components and its descendants' of a change of activity.
        /// </summary>
        internal void Refresh()
        {
            bool now = activeInHierarchy;
            if (now != activeNotified)
            {
                activeNotified = now;
                foreach (Component component in components.ToArray())
                {
                    component.Activate(now);
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Refresh();
            }
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            foreach (Component component in components.ToArray())
            {
                component.Destroy(activeNotified);
            }
            destroyed = true;
            live.Remove(this);
            transform.Attach(null);
        }

        internal static GameObject CopyTree(GameObject source, Dictionary<object, object> copies)
        {
            GameObject copy = new GameObject(source.name, source.transform.GetType());
            copy.active = source.active;
            copy.activeNotified = false;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components.Skip(1))
            {
                Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(clone);
                copies[component] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, copies).transform.Attach(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        /// <summary>
        /// Calls the lifecycle method of that name, private ones too, if the component has one.
        /// </summary>
        internal void Send(string message)
        {
            Type type = GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(Component); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[(type, message)] = method;
            }
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal void Activate(bool active)
        {
            if (active && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (this is Behaviour behaviour && behaviour.enabled)
            {
                Send(active ? "OnEnable" : "OnDisable");
            }
        }

        internal void Destroy(bool wasActive)
        {
            if (wasActive)
            {
                Activate(false);
            }
            if (awoken)
            {
                Send("OnDestroy");
            }
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    if (awoken && gameObject.activeInHierarchy)
                    {
                        Send(value ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return isEnabled && !destroyed && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        [NonSerialized] private Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
        }

        /// <summary>
        /// The parent's position plus localPosition.
        /// </summary>
        public Vector3 position
        {
            // Only positions are summed: parents' localScale is ignored and there is no rotation,
            // whereas Unity's world position applies every parent's scale and rotation.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// A direct child of that name, inactive ones too.
        /// </summary>
        public Transform Find(string name)
        {
            // Unity's Transform.Find also accepts a slash-separated path to a deeper descendant;
            // here the whole string must equal the name of one direct child.
            return children.FirstOrDefault(c => c.name == name);
        }

        /// <summary>
        /// Keeps localPosition.
        /// </summary>
        public void SetParent(Transform parent)
        {
            // Unity's one-argument SetParent keeps the world position and changes localPosition to
            // match instead.
            Attach(parent);
            gameObject.Refresh();
        }

        internal void Attach(Transform parent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            // In this stub this is just localPosition's x and y; Unity measures anchoredPosition
            // from the anchors' reference point, which matches localPosition only when the anchors
            // sit at the parent's pivot.
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    /// <summary>
    /// The engine's part that only the host calls.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// One frame: Start where due, Update, the tweens, LateUpdate, on every active and enabled
        /// Behaviour; Time.deltaTime holds deltaTime meanwhile.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Behaviour[] running = GameObject.live.ToArray().SelectMany(g => g.components).OfType<Behaviour>().ToArray();
            foreach (Behaviour behaviour in running.Where(b => b.isActiveAndEnabled && !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (Behaviour behaviour in running.Where(b => b.isActiveAndEnabled))
            {
                behaviour.Send("Update");
            }
            DG.Tweening.Tweener.StepAll(deltaTime);
            foreach (Behaviour behaviour in running.Where(b => b.isActiveAndEnabled))
            {
                behaviour.Send("LateUpdate");
            }
            Input.EndFrame();
        }

        /// <summary>
        /// Destroys every object and tween, as a new scene would start.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject gameObject in GameObject.live.ToArray().Where(g => g.transform.parent == null))
            {
                Object.Destroy(gameObject);
            }
            DG.Tweening.Tweener.running.Clear();
        }
    }
}
