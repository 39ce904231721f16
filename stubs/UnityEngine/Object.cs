// Stand-in for Unity's object model: Object, GameObject, Component, Transform and MonoBehaviour,
// with the members that src/ and example/ call. Lifecycle and timing live in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>Copies the object with its children and components and wakes the copy.</summary>
        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        /// <summary>
        /// Only GameObjects and components can be copied here; any other Object fails on the cast
        /// below. Unity can also instantiate other objects, such as a ScriptableObject.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var copies = new Dictionary<Object, Object>();
            var copy = source.CopyTree(copies);
            copy.name = source.name + "(Clone)";
            foreach (var component in copies.Values.OfType<Component>())
                for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object target && copies.TryGetValue(target, out var own))
                            field.SetValue(component, own);
            if (parent != null) copy.transform.parent = parent;
            Host.Wake(copy);
            return (T)copies[original];
        }

        /// <summary>Takes the object out at the end of the current frame.</summary>
        public static void Destroy(Object obj) => Host.Destroy((GameObject)obj);

        /// <summary>No other scene is ever loaded here, so every object is kept already.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object FindObjectOfType(Type type) =>
            Host.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy =>
            activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.Objects.Add(this);
        }

        /// <summary>
        /// The new component is not woken here, unlike Unity, which calls Awake at once when the
        /// object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent required in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null) Add((Component)Activator.CreateInstance(required.type));
            return (T)Add(new T());
        }

        Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Host.Wake(this);
            else Host.Stopped();
        }

        /// <summary>
        /// Matches the whole name only. Unity's Find reads a name containing '/' as a path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>Calls the method of that name, whatever its access, on every script of the object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToArray())
                Host.Call(script, methodName, value);
        }

        internal GameObject CopyTree(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { activeSelf = activeSelf };
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.position = transform.position;
            foreach (var component in components.Where(c => c != transform))
                copies[component] = copy.Add(component.Copy());
            foreach (Transform child in transform)
                child.gameObject.CopyTree(copies).transform.parent = copy.transform;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>A copy wakes and starts as a new script.</summary>
        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }

        /// <summary>Runs the named IEnumerator method up to its first yield; Host resumes it.</summary>
        public void StartCoroutine(string methodName)
        {
            var routine = new Host.Routine { owner = this, name = methodName, steps = (IEnumerator)Host.Method(this, methodName).Invoke(this, null) };
            Host.Routines.Add(routine);
            Host.Step(routine);
        }

        public void StopCoroutine(string methodName) => Host.Routines.RemoveAll(r => r.owner == this && r.name == methodName && r.steps != null);

        public void Invoke(string methodName, float time) =>
            Host.Routines.Add(new Host.Routine { owner = this, name = methodName, resume = Host.Clock + time });
    }
}
