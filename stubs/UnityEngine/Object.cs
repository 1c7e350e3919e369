// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour
// and MonoBehaviour, with the members the game's scripts call. Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        string objectName;
        internal bool destroyed;

        public virtual string name {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// A destroyed object counts as false, as the engine's own objects do.
        /// </summary>
        public static implicit operator bool(Object o) {
            return o != null && !o.destroyed;
        }

        public static void Destroy(Object obj) {
            GameObject go = obj as GameObject;
            if (go != null) {
                Engine.destroyQueue.Add(go);
            }
        }

        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject;
            if (go != null) {
                go.transform.root.gameObject.persistent = true;
            }
        }

        /// <summary>
        /// Copies a prefab object and its components into the scene, at the prefab's position.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            copy.transform.localPosition = source.transform.position;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (Component c in source.components) {
                if (!(c is Transform)) {
                    copy.Attach(c.Copy());
                }
            }
            return copy as T;
        }
    }

    public sealed class GameObject : Object {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;

        public Transform transform { get; private set; }
        internal bool activeSelf;

        public GameObject(string name) {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T GetComponent<T>() where T : Component {
            foreach (Component c in components) {
                T t = c as T;
                if (t != null) {
                    return t;
                }
            }
            return null;
        }

        public T[] GetComponents<T>() where T : Component {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            Attach(c);
            return c;
        }

        internal void Attach(Component c) {
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) {
                mb.Bind();
                if (!Engine.building && activeInHierarchy) {
                    Engine.Wake(mb);
                }
            }
        }

        public void SetActive(bool value) {
            if (activeSelf == value) {
                return;
            }
            if (!value) {
                Engine.Disable(this);
            }
            activeSelf = value;
            if (value && activeInHierarchy) {
                Engine.WakeAll(this);
            }
        }

        /// <summary>
        /// The first active object of that name in creation order; a path "A/B" goes down from A
        /// through its children.
        /// </summary>
        public static GameObject Find(string name) {
            string[] parts = name.Split('/');
            GameObject found = Engine.objects.FirstOrDefault(o => o.name == parts[0] && o.activeInHierarchy);
            for (int i = 1; i < parts.Length && found != null; i++) {
                Transform child = found.transform.FindChild(parts[i]);
                found = child != null && child.gameObject.activeInHierarchy ? child.gameObject : null;
            }
            return found;
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public Transform transform {
            get { return gameObject.transform; }
        }

        public string tag {
            get { return gameObject.tag; }
        }

        public override string name {
            get { return gameObject.name; }
        }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy() {
            return (Component) MemberwiseClone();
        }
    }

    public sealed class Transform : Component {
        Vector3 local;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public Vector3 localPosition {
            get { return local; }
            set { local = value; }
        }

        /// <summary>
        /// The world position: the parent's position plus the local one, scaled by the parent's
        /// scale as the engine does.
        /// </summary>
        public Vector3 position {
            get {
                if (parentTransform == null) {
                    return local;
                }
                return parentTransform.position + Vector3.Scale(parentTransform.lossyScale, local);
            }
            set { local = parentTransform == null ? value : Unscale(value - parentTransform.position); }
        }

        /// <summary>
        /// Moves by a world offset; an axis it does not move keeps its local value exactly.
        /// </summary>
        internal void Translate(Vector3 offset) {
            local = local + (parentTransform == null ? offset : Unscale(offset));
        }

        Vector3 Unscale(Vector3 d) {
            Vector3 s = parentTransform.lossyScale;
            return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }

        Vector3 lossyScale {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        /// <summary>
        /// Setting the parent keeps the world position.
        /// </summary>
        public Transform parent {
            get { return parentTransform; }
            set {
                Vector3 world = position;
                if (parentTransform != null) {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null) {
                    value.children.Add(this);
                }
                position = world;
            }
        }

        internal Transform root {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public Transform FindChild(string name) {
            return children.FirstOrDefault(c => c.name == name);
        }
    }

    public class Behaviour : Component {
        bool isEnabled = true;

        public bool enabled {
            get { return isEnabled; }
            set {
                if (isEnabled == value) {
                    return;
                }
                isEnabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb != null && mb.awoken && gameObject.activeInHierarchy) {
                    Engine.Call(value ? mb.onEnable : mb.onDisable);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken;
        internal bool started;
        internal Action awake, onEnable, start, fixedUpdate, update, lateUpdate, onDisable;
        internal Action<Collider2D> triggerEnter, triggerExit;

        internal void Bind() {
            awake = Method<Action>("Awake");
            onEnable = Method<Action>("OnEnable");
            start = Method<Action>("Start");
            fixedUpdate = Method<Action>("FixedUpdate");
            update = Method<Action>("Update");
            lateUpdate = Method<Action>("LateUpdate");
            onDisable = Method<Action>("OnDisable");
            triggerEnter = Method<Action<Collider2D>>("OnTriggerEnter2D");
            triggerExit = Method<Action<Collider2D>>("OnTriggerExit2D");
        }

        T Method<T>(string methodName) where T : Delegate {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            return m == null ? null : (T) m.CreateDelegate(typeof(T), this);
        }

        internal override Component Copy() {
            MonoBehaviour copy = (MonoBehaviour) base.Copy();
            copy.awoken = false;
            copy.started = false;
            return copy;
        }

        public void StartCoroutine(IEnumerator routine) {
            Engine.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time) {
            Engine.invokes.Add(new Engine.Pending(this, methodName, Engine.now + time));
        }

        public bool IsInvoking(string methodName) {
            return Engine.invokes.Any(p => p.owner == this && p.method == methodName);
        }

        public static void print(object message) {
            Debug.Log(message);
        }
    }
}
