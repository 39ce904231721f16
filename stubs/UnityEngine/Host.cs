// Stand-in for Unity's player loop. Host is the host's part that Unity plays, called only by
// example/ and tests/: it runs frames, sets the pointer and the keys, and begins again from an empty world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator steps;   // null for an Invoke
            public double resume;       // scaled time at which it goes on
        }

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Routine> Routines = new List<Routine>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        internal static double Clock;   // scaled game time in seconds

        /// <summary>Set by Application.Quit: the host's frame loop ends.</summary>
        public static bool Quitting { get; internal set; }
        public static string PrefsFile = "PlayerPrefs.txt";

        /// <summary>Where the finger is, and whether it is down, from the next frame on.</summary>
        public static void Pointer(Vector3 position, bool down)
        {
            Input.mousePosition = position;
            Input.held = down;
        }

        /// <summary>The key counts as pressed down in the next frame only.</summary>
        public static void PressKey(KeyCode key) => Input.keys.Add(key);

        /// <summary>
        /// One frame of the given length: scaled time moves on, scene objects wake, scripts start,
        /// the input (a click) lands, Update runs, coroutines and invokes that are due go on, and
        /// destroyed objects are taken out.
        /// </summary>
        public static void Frame(float seconds, Action input = null)
        {
            Clock += seconds * Time.timeScale;
            foreach (var root in Objects.Where(o => o.transform.parent == null).ToArray()) Wake(root);
            foreach (var script in Scripts().Where(s => s.awoken && !s.started))
                if (script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            try { input?.Invoke(); }
            catch (Exception e) { Log(e); }
            foreach (var script in Scripts().Where(s => s.started))
                if (script.gameObject.activeInHierarchy) Call(script, "Update");
            foreach (var routine in Routines.ToArray())
                if (Routines.Contains(routine) && Clock >= routine.resume)
                {
                    if (routine.steps != null) Step(routine);
                    else
                    {
                        Routines.Remove(routine);
                        Call(routine.owner, routine.name);
                    }
                }
            foreach (var gameObject in doomed)
            {
                gameObject.transform.parent = null;
                Forget(gameObject);
            }
            doomed.Clear();
            Stopped();
            Input.wasHeld = Input.held;
            Input.keys.Clear();
        }

        /// <summary>
        /// An empty world, as at a new start of the player: the scripts' static fields go back to
        /// their defaults (every static of src/ starts at its default) and time runs at scale 1.
        /// </summary>
        public static void Reset()
        {
            foreach (var type in Scripts().Select(s => s.GetType()).Distinct())
                foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!field.IsLiteral && !field.IsInitOnly)
                        field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            Objects.Clear();
            Routines.Clear();
            doomed.Clear();
            Clock = 0;
            Time.timeScale = 1;
            Quitting = false;
            Input.held = Input.wasHeld = false;
            Input.keys.Clear();
        }

        static MonoBehaviour[] Scripts() => Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();

        /// <summary>Awake, once, for each script of an object that is active in the hierarchy, and of its children.</summary>
        internal static void Wake(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy) return;
            foreach (var script in gameObject.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToArray())
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (Transform child in gameObject.transform) Wake(child.gameObject);
        }

        internal static void Destroy(GameObject gameObject) => doomed.Add(gameObject);

        static void Forget(GameObject gameObject)
        {
            gameObject.destroyed = true;
            Objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform) Forget(child.gameObject);
        }

        /// <summary>Coroutines and invokes end with their object's activity.</summary>
        internal static void Stopped() => Routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);

        internal static void Step(Routine routine)
        {
            bool more;
            try { more = routine.steps.MoveNext(); }
            catch (Exception e)
            {
                Log(e);
                more = false;
            }
            if (!more) Routines.Remove(routine);
            else routine.resume = Clock + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static MethodInfo Method(object target, string name) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        /// <summary>Calls a script's method by name, whatever its access; as in Unity, an exception is logged and play goes on.</summary>
        internal static void Call(MonoBehaviour script, string name, params object[] args)
        {
            var method = Method(script, name);
            if (method == null) return;
            try { method.Invoke(script, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Log(e); }
        }

        static void Log(Exception e) => Console.WriteLine(e is TargetInvocationException ? e.InnerException : e);
    }
}
