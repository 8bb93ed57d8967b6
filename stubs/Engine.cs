// Stand-in for the engine's player loop: it runs the scripts (Awake, Start, Update, coroutines, sphere
// triggers, deferred Destroy, clones) frame by frame in game time, and a typed-command player stands
// in for screen, mouse and keyboard. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame is 0.02 seconds of game time, and Run sets Time.deltaTime to that each
        /// frame, unlike Unity, where deltaTime follows the real length of each frame.
        /// </summary>
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        private static readonly HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static List<Component> waking;     // Components whose Awake waits until their scene is made.
        internal static double clock;
        private static int frame;

        internal static List<T> Live<T>() => objects.Where(o => o.live).SelectMany(o => o.components.OfType<T>()).ToList();

        // Calls the script's own method of that name, if it has one; what it throws is logged.
        internal static void Send(Component target, string message, params object[] args)
        {
            (Type, string) key = (target.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }

        internal static void Awake(Component component)
        {
            if (waking != null) waking.Add(component);
            else Send(component, "Awake");
        }

        internal static void StartAll()
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
                if (!behaviour.started && behaviour.enabled)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
        }

        // Runs frames for that much game time.
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--)
            {
                frame++;
                clock += FrameTime;
                Time.deltaTime = FrameTime;
                StartAll();
                foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
                    if (behaviour.started && behaviour.enabled) Send(behaviour, "Update");
                foreach (Coroutine routine in routines.ToList())
                    if (routine.frame < frame && routine.wakeAt <= clock + 1e-6) Step(routine);
                Touch();
                Flush();
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            routines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        // Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time.
        private static void Step(Coroutine coroutine)
        {
            if (!routines.Contains(coroutine)) return;
            try
            {
                if (!coroutine.owner || !coroutine.routine.MoveNext())
                {
                    routines.Remove(coroutine);
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
                routines.Remove(coroutine);
                return;
            }
            coroutine.frame = frame;
            coroutine.wakeAt = clock + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        /// <summary>
        /// Any two live spheres raise OnTriggerEnter here, with no Rigidbody and no trigger flag;
        /// Unity needs a Rigidbody on one of them and a collider set as a trigger, and also sends
        /// OnTriggerStay and OnTriggerExit, which this stub never does.
        /// </summary>
        private static void Touch()
        {
            List<SphereCollider> colliders = Live<SphereCollider>();
            touching.RemoveWhere(pair => !pair.Item1 || !pair.Item2);
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    SphereCollider a = colliders[i], b = colliders[j];
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                        touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>()) Send(behaviour, "OnTriggerEnter", b);
                        foreach (MonoBehaviour behaviour in b.gameObject.components.OfType<MonoBehaviour>()) Send(behaviour, "OnTriggerEnter", a);
                    }
                }
        }

        internal static void Flush()
        {
            doomed.ForEach(o => o.destroyed = true);
            doomed.Clear();
            objects.RemoveAll(o => o.gone);
        }

        // Clones the original's object with its children and components, pointing references inside
        // it into the clone, and wakes the clone.
        internal static T Clone<T>(T original) where T : Object
        {
            GameObject root = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
            foreach (GameObject o in objects.Where(o => Within(o, root)).ToList())
            {
                GameObject copy = new GameObject(o == root ? o.name + "(Clone)" : o.name);
                copy.components.Clear();
                clones[o] = copy;
                foreach (Component component in o.components)
                {
                    // Copy is a memberwise copy: every field, private ones too, carries over, and
                    // a list or array is shared with the original, whereas Unity's Instantiate
                    // copies only serialized fields and gives the clone its own lists.
                    Component twin = (Component)component.Copy();
                    clones[component] = twin;
                    copy.components.Add(twin);
                }
            }
            List<Component> made = clones.Values.OfType<Component>().ToList();
            foreach (Component twin in made)
                for (Type type = twin.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(twin) is Object value && clones.TryGetValue(value, out Object clone))
                            field.SetValue(twin, clone);
            ((GameObject)clones[root]).transform.parent = null;
            made.ForEach(Awake);
            return (T)clones[original];
        }

        private static bool Within(GameObject o, GameObject root) =>
            o == root || (o.transform.parent != null && Within(o.transform.parent.gameObject, root));

        // Reads the typed commands, one a line: click NAME, slider NAME VALUE, axis NAME VALUE,
        // wait SECONDS and look.
        public static void Play(TextReader input)
        {
            for (string line; (line = input.ReadLine()) != null;)
            {
                string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    switch (word.FirstOrDefault())
                    {
                        case null: break;
                        case "click" when word.Length == 2: Find<Button>(word[1])?.onClick.Invoke(); break;
                        case "slider" when word.Length == 3: Slider slider = Find<Slider>(word[1]); if (slider) slider.value = Number(word[2]); break;
                        case "axis" when word.Length == 3: Input.axes[word[1]] = Number(word[2]); break;
                        case "wait" when word.Length == 2: Run(Number(word[1])); break;
                        case "look" when word.Length == 1: Look(); break;
                        default: Console.WriteLine("unknown command: " + line); break;
                    }
                }
                catch (FormatException)
                {
                    Console.WriteLine("not a number: " + line);
                }
            }
        }

        private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

        private static T Find<T>(string name) where T : Component
        {
            T found = Live<T>().FirstOrDefault(c => c.gameObject.name == name);
            if (!found) Console.WriteLine("unknown object: " + name);
            return found;
        }

        // The scene's name, each enabled text, each slider's value, each image's fill and colour, and
        // each other object's name and position.
        private static void Look()
        {
            Console.WriteLine("scene " + SceneManager.activeScene);
            foreach (GameObject o in objects.Where(o => o.live && o.transform.parent == null))
            {
                TextMeshProUGUI text = o.GetComponent<TextMeshProUGUI>();
                Slider slider = o.GetComponent<Slider>();
                Image image = o.GetComponent<Image>();
                if (text) { if (text.enabled) Console.WriteLine(o.name + ": " + text.text); }
                else if (slider) Console.WriteLine(o.name + ": " + slider.value.ToString(CultureInfo.InvariantCulture));
                else if (image) Console.WriteLine(o.name + ": fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + " " + image.color);
                else Console.WriteLine(o.name + " at " + o.transform.position);
            }
        }
    }
}
