// Stand-in for the Unity engine (UnityEngine, UnityEngine.SocialPlatforms, UnityEngine.UI): Unity's names for
// what the game's scripts call, and the rules of Unity's frame, so that the scripts run without Unity.
// Nothing is drawn or played: what a player would see or hear is printed, one line each.
// Members marked "stand-in only" are not Unity's: the host (example/, tests) drives the engine with them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    // Stand-in only: the scene's objects, its frames, and the callbacks that SDK stand-ins queue for a later frame.
    public static class Engine
    {
        public const float Step = 1f / 30f;
        internal static readonly List<GameObject> _objects = new List<GameObject>();
        internal static readonly List<Routine> _routines = new List<Routine>();
        static List<Action> _later = new List<Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> _methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static bool _running;
        internal static int _frame;
        internal static float _time, _realTime;

        // every object of the scene, active or not
        public static GameObject[] All { get { return _objects.ToArray(); } }

        // an SDK's answer, delivered at the end of the next frame
        public static void Later(Action callback) { _later.Add(callback); }

        // the mouse at a screen point, pressed or not: a press, a drag or a release in the next frame
        public static void Mouse(Vector3 screen, bool pressed) { Input.Set(screen, pressed); }

        // the scene wakes, as Unity loads it: Awake, then OnEnable, of its active objects' behaviours
        public static void Wake()
        {
            if (_running) return;
            _running = true;
            foreach (GameObject g in All) g.Refresh();
        }

        // one frame: the scene wakes on the first if it hasn't; Start where due, Update, coroutines, then SDK callbacks
        public static void Frame()
        {
            List<Action> due = _later;
            _later = new List<Action>();
            Wake();
            _frame++;
            // deltaTime is a fixed 1/30 second times timeScale, not measured as in Unity, so
            // timeScale 2 gives 0.0667.
            Time.deltaTime = Step * Time.timeScale;
            _time += Time.deltaTime;
            _realTime += Step;
            if (Input._down)
            {
                Collider2D hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                // Only the first collider covering the point gets OnMouseDown, and OnMouseUp,
                // OnMouseDrag and the like are never sent, unlike Unity.
                if (hit) hit.gameObject.SendMessage("OnMouseDown");
            }
            MonoBehaviour[] all = All.SelectMany(g => g._components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour b in all)
                if (!b._started && b.isActiveAndEnabled) { b._started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in all)
                if (b._started && b.isActiveAndEnabled) Call(b, "Update");
            foreach (Routine r in _routines.ToArray()) r.Resume();
            foreach (Action a in due) a();
            Input._down = Input._up = false;
        }

        // unloads the scene, and sets the engine back as a new start of the program has it
        public static void Unload()
        {
            foreach (GameObject g in All) if (g.transform.parent == null) Object.Destroy(g);
            _objects.Clear();
            _routines.Clear();
            _later.Clear();
            _running = false;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            AudioListener.pause = false;
            Input.Set(new Vector3(0, 0, 0), false);
            Input._up = false;
            Screen.SetResolution(1280, 720, false);
        }

        // a method of a script by its name, as Unity calls Awake, Update or a SendMessage
        internal static void Call(Component target, string method, object value = null)
        {
            int args = value == null ? 0 : 1;
            if (!_methods.TryGetValue((target.GetType(), method, args), out MethodInfo m))
            {
                for (Type t = target.GetType(); m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Where(x => x.Name == method && x.GetParameters().Length <= 1)
                        .OrderBy(x => Math.Abs(x.GetParameters().Length - args)).FirstOrDefault();
                _methods[(target.GetType(), method, args)] = m;
            }
            // A missing method makes the call do nothing, so SendMessage to an object without that
            // method is silent, where Unity by default logs an error for a message with no
            // receiver.
            if (m == null) return;
            ParameterInfo[] p = m.GetParameters();
            object[] a = p.Length == 0 ? null : new[] { Convert.ChangeType(value, p[0].ParameterType) };
            m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, a, null);
        }
    }

    internal class Routine
    {
        readonly MonoBehaviour _owner;
        readonly IEnumerator _body;
        float _at;
        int _frame;

        internal Routine(MonoBehaviour owner, IEnumerator body) { _owner = owner; _body = body; }

        // runs to the next yield; false once it ends
        internal bool Next()
        {
            if (!_body.MoveNext()) return false;
            WaitForSeconds wait = _body.Current as WaitForSeconds;
            _at = Engine._time + (wait == null ? 0f : wait._seconds);
            _frame = Engine._frame;
            return true;
        }

        internal void Resume()
        {
            if (!_owner || (_owner.gameObject.activeInHierarchy && _frame < Engine._frame && Engine._time >= _at && !Next()))
                Engine._routines.Remove(this);
        }
    }

    public class Object
    {
        string _name;
        internal bool _destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o._destroyed; }
        public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        internal Object Clone() { return (Object)MemberwiseClone(); }

        // a copy of a game object with its children and components; references inside it point into the copy
        public static T Instantiate<T>(T original) where T : Object
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            // Only a GameObject can be copied here, since a component or other Object fails this
            // cast, whereas Unity copies a component's whole object and returns the copied
            // component.
            GameObject copy = ((GameObject)(Object)original).Copy(null, map);
            copy.name = original.name + "(Clone)";
            // Only fields that hold an Object directly are redirected into the copy; Objects
            // inside arrays or lists still point at the originals, unlike Unity, which remaps
            // those too.
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
            foreach (GameObject o in copy.Tree()) o.Refresh();
            return (T)(Object)copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.All.Where(g => g.activeInHierarchy).SelectMany(g => g._components).OfType<T>().FirstOrDefault();
        }

        public static void Destroy(Object obj)
        {
            GameObject g = obj as GameObject;
            // A destroyed component is only marked, and gets neither OnDisable nor OnDestroy, both
            // of which Unity calls on a destroyed behaviour.
            if (g == null) { obj._destroyed = true; return; }
            // Destruction happens at once, mid-frame, whereas Unity destroys at the end of the
            // current frame.
            foreach (GameObject o in g.Tree())
            {
                foreach (Behaviour b in o._components.OfType<Behaviour>().ToArray()) b.Die();
                foreach (Component c in o._components) c._destroyed = true;
                o._destroyed = true;
                Engine._objects.Remove(o);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool _active = true;
        internal readonly List<Component> _components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Engine._objects.Add(this);
        }

        public Transform transform { get { return (Transform)_components[0]; } }
        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (value == _active) return;
            _active = value;
            foreach (GameObject o in Tree()) o.Refresh();
        }

        public T GetComponent<T>()
        {
            return _components.Where(c => !c._destroyed).OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Add(new T());
            (c as Behaviour)?.Refresh();
            return c;
        }

        public static GameObject Find(string name)
        {
            return Engine.All.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in _components.OfType<MonoBehaviour>().ToArray()) Engine.Call(b, methodName, value);
        }

        T Add<T>(T c) where T : Component
        {
            c._gameObject = this;
            _components.Add(c);
            return c;
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform._children.ToArray().SelectMany(t => t.gameObject.Tree()));
        }

        internal void Refresh()
        {
            foreach (Behaviour b in _components.OfType<Behaviour>().ToArray()) b.Refresh();
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name) { tag = tag, _active = _active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform._parent = parent;
            parent?._children.Add(copy.transform);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in _components.Skip(1))
            {
                // MemberwiseClone copies every field, private and unserialized ones included, and
                // shares arrays, lists and dictionaries with the original; Unity copies only
                // serialized fields and gives the rest their initial values.
                Component k = (Component)c.Clone();
                if (k is Behaviour b) b._awake = b._live = b._started = false;
                map[c] = copy.Add(k);
            }
            foreach (Transform child in transform._children.ToArray()) child.gameObject.Copy(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject { get { return _gameObject; } }
        public Transform transform { get { return _gameObject.transform; } }
        public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            // World position is the sum of local positions up the chain, with parent scale and
            // rotation ignored, unlike Unity.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public int childCount { get { return _children.Count; } }

        // keeps the world position, as Unity does
        public void SetParent(Transform parent)
        {
            Vector3 world = position;
            _parent?._children.Remove(this);
            _parent = parent;
            parent?._children.Add(this);
            position = world;
        }

        public Transform GetChild(int index) { return _children[index]; }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool _awake, _live, _started;

        public bool enabled { get { return _enabled; } set { _enabled = value; Refresh(); } }
        internal bool isActiveAndEnabled { get { return _enabled && !_destroyed && gameObject.activeInHierarchy; } }

        // Awake the first time its object is active in a running scene; OnEnable and OnDisable as it turns on and off
        internal void Refresh()
        {
            if (!Engine._running || _destroyed) return;
            if (!_awake && gameObject.activeInHierarchy)
            {
                _awake = true;
                Engine.Call(this, "Awake");
            }
            if (_live != isActiveAndEnabled)
            {
                _live = !_live;
                Engine.Call(this, _live ? "OnEnable" : "OnDisable");
            }
        }

        internal void Die()
        {
            if (_live) Engine.Call(this, "OnDisable");
            if (_awake) Engine.Call(this, "OnDestroy");
            _live = false;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // runs to its first yield now, then on in the frames to come
        public void StartCoroutine(IEnumerator routine)
        {
            Routine r = new Routine(this, routine);
            if (r.Next()) Engine._routines.Add(r);
        }

        // nothing here is Invoked, so nothing is pending
        public void CancelInvoke() { }
    }

    public class WaitForSeconds
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float length = d.magnitude;
            if (length <= maxDistanceDelta || length == 0f) return target;
            float k = maxDistanceDelta / length;
            return new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    // an orthographic camera: the screen's pixels inside its rect map onto orthographicSize world units each side of it
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        public static Camera main
        {
            get { return Engine.All.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); }
        }

        float HalfWidth { get { return orthographicSize * rect.width * Screen.width / (rect.height * Screen.height); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + ((p.x - rect.x * Screen.width) / (rect.width * Screen.width) * 2f - 1f) * HalfWidth,
                c.y + ((p.y - rect.y * Screen.height) / (rect.height * Screen.height) * 2f - 1f) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(rect.x * Screen.width + ((p.x - c.x) / HalfWidth + 1f) / 2f * rect.width * Screen.width,
                rect.y * Screen.height + ((p.y - c.y) / orthographicSize + 1f) / 2f * rect.height * Screen.height, p.z - c.z);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        /// <summary>
        /// fullscreen is ignored and the size changes at once, whereas Unity applies a new
        /// resolution at the end of the frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // a mouse, no touch screen
    public static class Input
    {
        internal static bool _down, _up, _held;
        static Vector3 _position;

        internal static void Set(Vector3 screen, bool pressed)
        {
            _position = screen;
            _down = pressed && !_held;
            _up = !pressed && _held;
            _held = pressed;
        }

        /// <summary>
        /// The button number is ignored, so every button reports the one mouse state.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return _down; }
        public static bool GetMouseButtonUp(int button) { return _up; }
        public static bool GetMouseButton(int button) { return _held; }
        public static Vector3 mousePosition { get { return _position; } }
        /// <summary>
        /// touchCount is fixed at 0, and GetTouch returns an empty touch for any index, where Unity
        /// throws for an index out of range.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { return new Touch(); }
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool Covers(Vector2 point) { return false; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override bool Covers(Vector2 point)
        {
            Vector3 c = transform.position;
            // The box ignores the transform's scale and rotation and has no offset, unlike Unity's
            // BoxCollider2D.
            return Math.Abs(point.x - c.x) <= size.x / 2f && Math.Abs(point.y - c.y) <= size.y / 2f;
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            Collider2D[] hit = new Collider2D[1];
            return OverlapPointNonAlloc(point, hit) > 0 ? hit[0] : null;
        }

        public static int OverlapPointNonAlloc(Vector2 point, Collider2D[] results)
        {
            int n = 0;
            foreach (Collider2D c in Engine.All.SelectMany(g => g._components).OfType<Collider2D>())
                if (n < results.Length && c.isActiveAndEnabled && c.Covers(point)) results[n++] = c;
            return n;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class AudioListener
    {
        /// <summary>
        /// Nothing here reads this flag, whereas in Unity it pauses audio sources.
        /// </summary>
        public static bool pause;
    }

    // plays its blank clip, one second long, or on and on with loop
    public class AudioSource : Behaviour
    {
        public bool loop;
        bool _playing;
        float _end;

        public bool isPlaying { get { return _playing && (loop || Engine._realTime < _end); } }

        public void Play()
        {
            _playing = true;
            _end = Engine._realTime + 1f;
            Console.WriteLine("sound " + name);
        }

        public void Stop() { _playing = false; }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "PC"; } }
        public static string operatingSystem { get { return Environment.OSVersion.VersionString; } }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }

    // kept in a file in the working folder, so that the next start sees it
    public static class PlayerPrefs
    {
        const string _file = "playerprefs.txt";
        static Dictionary<string, int> _values;

        static Dictionary<string, int> Values
        {
            get
            {
                return _values ??= File.Exists(_file)
                    ? File.ReadAllLines(_file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        /// <summary>
        /// Every SetInt rewrites the whole file at once, whereas Unity keeps changes in memory
        /// until PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        static void Save() { File.WriteAllLines(_file, Values.Select(p => p.Key + "=" + p.Value)); }
    }

    // the platform that a sign-in SDK activates
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
    }

    public static class Random
    {
        static readonly System.Random _random = new System.Random();
        public static int Range(int min, int max) { return _random.Next(min, max); }
    }

    // the art is missing: every asset loads as a blank one
    public static class Resources
    {
        /// <summary>
        /// This never returns null: any path gives a RuntimeAnimatorController named by it, whereas
        /// Unity returns null where no asset exists at the path.
        /// </summary>
        public static Object Load(string path) { return new RuntimeAnimatorController { name = path }; }
    }

    public class RuntimeAnimatorController : Object { }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    // plays no animation: the host delivers the animation events
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;
        public void SetInteger(string name, int value) { }
    }

    public enum RuntimePlatform { OSXEditor, IPhonePlayer, Android }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { }
}
