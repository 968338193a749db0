// Stand-in for the Unity engine (namespace UnityEngine), which can't run here: the plain part of
// it that the game's scripts call, and EngineHost, the side that the console host and the tests
// drive (scene builders, frames, the pointer, keys and clicks).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A GameObject leaves the scene with its children; a component leaves its object.
        public static void Destroy(Object obj)
        {
            // Unlike Unity, which destroys objects at the end of the frame, this stub removes the
            // object and its children at once.
            if (obj is GameObject go)
            {
                foreach (var child in EngineHost.objects.Where(o => o.transform.parent == go.transform).ToList())
                {
                    Destroy(child);
                }
                EngineHost.objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }

        static bool alive(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static implicit operator bool(Object obj)
        {
            return alive(obj);
        }

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            return alive(a) || alive(b) ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        public string tag = "Untagged";
        bool active_self = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active_self; }
        }

        public bool activeInHierarchy
        {
            get { return active_self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active_self = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Unity calls Awake at once for a component added to an active object; here Awake waits
        /// for the next EngineHost.frame.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component[] GetComponents()
        {
            return components.ToArray();
        }

        /// <summary>
        /// Any tag string is accepted, and a tag that is not defined gives null in this stub, where
        /// Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return EngineHost.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        // Calls the method, private too, on each of the object's scripts that has it; tells
        // whether one had it.
        public bool SendMessage(string methodName, object value = null)
        {
            // As in Unity, an object that is not active in the hierarchy receives no message.
            if (!activeInHierarchy)
            {
                return false;
            }
            // Unity's SendMessage returns nothing and logs an error when no script has the method;
            // this stub returns whether one did and logs nothing.
            bool received = false;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                received |= EngineHost.run(script, methodName, value);
            }
            return received;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        /// <summary>
        /// A plain field in this stub. Unlike Unity, setting it does not keep the world position,
        /// and children's positions do not follow their parent.
        /// </summary>
        public Transform parent;

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        // Turns the forward axis toward the point, with y up.
        public void LookAt(Vector3 worldPosition)
        {
            float dx = worldPosition.x - position.x, dy = worldPosition.y - position.y, dz = worldPosition.z - position.z;
            float pitch = -MathF.Atan2(dy, MathF.Sqrt(dx * dx + dz * dz));
            rotation = Quaternion.Euler(pitch * 180 / MathF.PI, MathF.Atan2(dx, dz) * 180 / MathF.PI, 0);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                return EngineHost.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
            }
        }

        // The ray goes through the pointer, whose collider EngineHost holds.
        public Ray ScreenPointToRay(Vector3 position)
        {
            // The position is ignored and an empty ray is returned, unlike Unity; Physics.Raycast
            // in this stub ignores the ray as well and hits EngineHost.pointer.
            return new Ray();
        }
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return integers.TryGetValue(name, out int value) ? value : 0;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool mute;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        // As Unity turns: about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return half(0, 1, 0, y) * half(1, 0, 0, x) * half(0, 0, 1, z);
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        static Quaternion half(float ax, float ay, float az, float degrees)
        {
            float s = MathF.Sin(degrees * MathF.PI / 360), c = MathF.Cos(degrees * MathF.PI / 360);
            return new Quaternion(ax * s, ay * s, az * s, c);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        // Each angle in 0..360, in the order that Euler takes them.
        public Vector3 eulerAngles
        {
            get
            {
                float sin_roll = 2 * (x * y + w * z), cos_roll = 1 - 2 * (x * x + z * z);
                float pitch = MathF.Atan2(-2 * (y * z - w * x), MathF.Sqrt(sin_roll * sin_roll + cos_roll * cos_roll));
                float yaw = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                float roll = MathF.Atan2(sin_roll, cos_roll);
                return new Vector3(degrees(pitch), degrees(yaw), degrees(roll));
            }
        }

        static float degrees(float radians)
        {
            float d = MathF.Round(radians * 180 / MathF.PI, 3);
            return (d % 360 + 360) % 360;
        }
    }

    public struct Ray
    {
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // Hits the collider the pointer rests over, while it is enabled and its object active.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            var c = EngineHost.pointer;
            bool hit = EngineHost.live(c);
            hitInfo = new RaycastHit { collider = hit ? c : null };
            return hit;
        }
    }

    public enum KeyCode
    {
        P,
        Y
    }

    public static class Input
    {
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.key_now == key;
        }

        /// <summary>
        /// Buttons other than 0 are never down in this stub, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && EngineHost.click_now;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        /// <summary>
        /// Unlike Unity, Quit only sets a flag, which Program's loop checks before reading the next
        /// line.
        /// </summary>
        public static void Quit()
        {
            EngineHost.quit = true;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    // Kept in playerprefs.txt in the working directory, a key=value line each, read on first use
    // and written on each change.
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, string> prefs;

        public static Dictionary<string, string> all()
        {
            if (prefs == null)
            {
                prefs = new Dictionary<string, string>();
                foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
                }
            }
            return prefs;
        }

        public static int GetInt(string key)
        {
            return all().TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
        }

        public static float GetFloat(string key)
        {
            return all().TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
        }

        /// <summary>
        /// Unity writes PlayerPrefs to disk on Save or on quit; this stub writes the file on every
        /// Set and on DeleteAll.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            all()[key] = value.ToString(CultureInfo.InvariantCulture);
            Save();
        }

        public static void SetFloat(string key, float value)
        {
            all()[key] = value.ToString("R", CultureInfo.InvariantCulture);
            Save();
        }

        public static void DeleteAll()
        {
            all().Clear();
            Save();
        }

        public static void Save()
        {
            File.WriteAllLines(file, all().Select(p => p.Key + "=" + p.Value));
        }
    }

    // The host's side: what Unity does around the scripts.
    public static class EngineHost
    {
        public const float frame_seconds = 0.02f;
        public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        public static int scene_index = -1;
        public static int? next_scene;
        public static Collider pointer;
        public static KeyCode? next_key;
        public static bool next_click;
        public static bool quit;
        internal static KeyCode? key_now;
        internal static bool click_now;

        // The old objects go and the scene's builder makes the new ones.
        public static void load(int index)
        {
            objects.ToList().ForEach(Object.Destroy);
            next_scene = null;
            scene_index = index;
            scenes[index]();
        }

        public static void frame()
        {
            // deltaTime is a fixed 0.02 s times timeScale, while Unity measures the real frame
            // time.
            Time.deltaTime = frame_seconds * Time.timeScale;
            key_now = next_key;
            click_now = next_click;
            next_key = null;
            next_click = false;
            // Objects activated during the pass are taken in before the Starts.
            var waking = scripts().Where(s => !s.awoken).ToList();
            while (waking.Count > 0)
            {
                foreach (var s in waking)
                {
                    s.awoken = true;
                    run(s, "Awake");
                }
                waking = scripts().Where(s => !s.awoken).ToList();
            }
            foreach (var s in scripts().Where(s => !s.started).ToList())
            {
                if (live(s))
                {
                    s.started = true;
                    run(s, "Start");
                }
            }
            foreach (var s in scripts().Where(s => s.started).ToList())
            {
                if (live(s))
                {
                    run(s, "Update");
                }
            }
            key_now = null;
            click_now = false;
            if (next_scene != null)
            {
                load(next_scene.Value);
            }
        }

        static IEnumerable<MonoBehaviour> scripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        static bool live(MonoBehaviour s)
        {
            return s && s.enabled && s.gameObject.activeInHierarchy;
        }

        // A collider is hit by a raycast or reached by a trigger only while enabled and its object active.
        public static bool live(Collider c)
        {
            return c && c.enabled && c.gameObject.activeInHierarchy;
        }

        // As Unity does, an exception in a script is printed and the frame goes on.
        internal static bool run(MonoBehaviour script, string method, object value = null)
        {
            var m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (value == null ? 0 : 1));
            try
            {
                m?.Invoke(script, value == null ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
            return m != null;
        }
    }
}
