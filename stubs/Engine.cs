// Stand-in for the Unity engine's objects, components, messages and coroutines (UnityEngine), and
// Host, which does the part of Unity's player loop that the game needs: scenes by build index,
// frames, input, contacts and application events. Not the engine: nothing is drawn or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o is object && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return a ? (object)a == b : !b;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return base.Equals(o);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object o)
        {
            // The cast to GameObject makes destroying a component throw InvalidCastException here,
            // where Unity removes just that component.
            Host.destroying.Add((GameObject)o);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            ((GameObject)o).kept = true;
        }

        /// <summary>
        /// Unlike Unity, rotation is ignored, children are not copied and no OnEnable is sent. Each
        /// component is copied shallowly by MemberwiseClone, including fields Unity would not
        /// serialise. A copy of an already started script inherits started as true and never gets
        /// Start.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            foreach (var component in original.components.Skip(1))
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            foreach (var component in clone.components)
            {
                Host.Send(component, "Awake");
            }
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, kept;
        readonly bool inScene;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene)
            {
                Host.objects.Add(this);
            }
        }

        public GameObject gameObject => this;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only sets the flag. Unity would also send OnEnable or OnDisable and stop the object's
        /// coroutines; here Resume stops a coroutine only when its owner is destroyed.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (inScene)
            {
                Host.Send(component, "Awake");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName)
        {
            var received = false;
            foreach (var component in components.ToList())
            {
                received |= Host.Send(component, methodName);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, and null from
        /// FindGameObjectWithTag, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal Transform parent;
        readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Fixed world axes that ignore rotation; Unity derives them from the transform's rotation.
        /// </summary>
        public Vector3 forward => new Vector3(0, 0, 1);
        public Vector3 right => new Vector3(1, 0, 0);
        public Vector3 up => new Vector3(0, 1, 0);
        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// The old parent keeps this child in its list, and a null parent throws. Unity detaches
        /// the child from its old parent and accepts null to unparent.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Host.Begin(routine, this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Unity's own loop, as the example and the tests drive it. Not part of Unity's API.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<Action> scenes = new List<Action>();
        internal static int activeScene = -1, pendingScene = -1;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject ball, GameObject other, bool trigger)> contacts = new List<(GameObject, GameObject, bool)>();
        static double time;
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double until;
        }

        /// <summary>Starts afresh: no scenes, no objects, PlayerPrefs read back from their file.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroying.Clear();
            scenes.Clear();
            routines.Clear();
            contacts.Clear();
            activeScene = pendingScene = -1;
            time = frame = 0;
            Time.timeScale = 1f;
            Screen.SetResolution(1920, 1080, true);
            Application.internetReachability = NetworkReachability.NotReachable;
            Input.down = Input.up = false;
            Monetization.Monetization.initialized = Advertisements.Advertisement.initialized = false;
            PlayerPrefs.Load();
        }

        /// <summary>Adds a scene to the build settings; its build index is its place in the order.</summary>
        public static void AddScene(Action build)
        {
            scenes.Add(build);
        }

        /// <summary>An asset in no scene, such as a prefab: never found, never sent messages.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void Press()
        {
            Input.down = true;
        }

        public static void Release()
        {
            Input.up = true;
        }

        /// <summary>Queues a collision between the two objects for the next frame.</summary>
        public static void Collide(GameObject ball, GameObject other)
        {
            contacts.Add((ball, other, false));
        }

        /// <summary>Queues the ball entering the trigger for the next frame.</summary>
        public static void Trigger(GameObject ball, GameObject trigger)
        {
            contacts.Add((ball, trigger, true));
        }

        public static void ApplicationPause(bool paused)
        {
            Broadcast("OnApplicationPause", paused);
        }

        public static void ApplicationQuit()
        {
            Broadcast("OnApplicationQuit");
        }

        public static string Prefs()
        {
            return string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value));
        }

        /// <summary>Runs one frame of the given length, in Unity's order.</summary>
        public static void Frame(float step)
        {
            frame++;
            time += step * Time.timeScale;
            if (pendingScene >= 0)
            {
                foreach (var o in objects.Where(o => !o.kept).ToList())
                {
                    Remove(o);
                }
                activeScene = pendingScene;
                pendingScene = -1;
                scenes[activeScene]();
                Broadcast("OnLevelWasLoaded", activeScene);
            }
            foreach (var behaviour in Behaviours().Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var (ball, other, trigger) in contacts.ToList())
            {
                if (trigger)
                {
                    SendTo(other, "OnTriggerEnter2D", ball.GetComponent<Collider2D>());
                }
                else
                {
                    SendTo(ball, "OnCollisionEnter2D", new Collision2D { gameObject = other });
                    SendTo(other, "OnCollisionEnter2D", new Collision2D { gameObject = ball });
                }
            }
            contacts.Clear();
            Broadcast("Update");
            Resume(false);
            DestroyNow();
            Resume(true);
            DestroyNow();
            Input.down = Input.up = false;
        }

        internal static void Begin(IEnumerator steps, MonoBehaviour owner)
        {
            var routine = new Routine { owner = owner, steps = steps };
            if (Step(routine))
            {
                routines.Add(routine);
            }
        }

        /// <summary>Calls the named message on a script, whatever its access; false if it has none.</summary>
        internal static bool Send(Component component, string message, params object[] args)
        {
            var method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (!(component is MonoBehaviour) || method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(component, args);
            }
            catch (Exception e)
            {
                Report(e is TargetInvocationException ? e.InnerException : e);
            }
            return true;
        }

        /// <summary>
        /// Behaviour.enabled is never checked, so a disabled script still gets Start and Update,
        /// which Unity would not call on it.
        /// </summary>
        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Broadcast(string message, params object[] args)
        {
            foreach (var behaviour in Behaviours())
            {
                if (behaviour.gameObject && behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, message, args);
                }
            }
        }

        static void SendTo(GameObject target, string message, object arg)
        {
            if (target && target.activeInHierarchy)
            {
                foreach (var component in target.components.ToList())
                {
                    Send(component, message, arg);
                }
            }
        }

        static void Report(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }

        static bool Step(Routine routine)
        {
            try
            {
                if (!routine.steps.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            routine.frame = frame;
            routine.until = time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var routine in routines.ToList())
            {
                var alive = routine.owner is null || routine.owner.gameObject;
                var due = routine.steps.Current is WaitForEndOfFrame ? endOfFrame : !endOfFrame && frame > routine.frame && time >= routine.until;
                if (!alive || (due && !Step(routine)))
                {
                    routines.Remove(routine);
                }
            }
        }

        static void DestroyNow()
        {
            foreach (var o in destroying.ToList())
            {
                Remove(o);
            }
            destroying.Clear();
        }

        static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
        }
    }
}
