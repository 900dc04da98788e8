// Stand-in for the game engine's runtime (the engine is not on these machines): the frame call for the
// host, time, keys, plain sphere physics, animator, audio, saved data, prefabs and scenes. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.AI;

namespace UnityEngine
{
    // The host's part: Frame runs one frame of game time, Run runs frames for some seconds.
    public static class Engine
    {
        public const float Step = 0.02f;
        internal class Timer { public MonoBehaviour target; public string method; public float due, repeat; }
        internal static List<Timer> timers = new List<Timer>();
        internal static bool framing;

        internal static T[] Live<T>(IEnumerable<GameObject> objects) where T : Component =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

        static IEnumerable<MonoBehaviour> Scripts(GameObject[] objects) => Live<MonoBehaviour>(objects).Where(s => s.enabled);

        public static void Run(float seconds)
        {
            for (float t = Step / 2; t < seconds; t += Step)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            framing = true;
            Time.deltaTime = Step;
            Time.time += Step;
            Input.Next();
            GameObject[] objects = GameObject.scene.ToArray();
            foreach (MonoBehaviour script in Scripts(objects).Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (MonoBehaviour script in Scripts(objects)) script.Call("Update");
            foreach (NavMeshAgent agent in Live<NavMeshAgent>(objects).Where(a => a.enabled)) agent.Move(Step);
            Physics.CheckTriggers();
            foreach (Timer timer in timers.Where(t => t.due <= Time.time).ToList())
            {
                if (!timers.Contains(timer)) continue;          // cancelled by an earlier one
                if (timer.repeat > 0) timer.due += timer.repeat; else timers.Remove(timer);
                timer.target.Call(timer.method);
            }
            foreach (Animator animator in Live<Animator>(objects).Where(a => a.enabled))
            {
                foreach (MonoBehaviour script in animator.gameObject.GetComponents<MonoBehaviour>().Where(s => s.enabled)) script.Call("OnAnimatorIK", 0);
            }
            foreach (MonoBehaviour script in Scripts(objects)) script.Call("LateUpdate");
            framing = false;
            SceneManagement.SceneManager.LoadPending();
        }
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public enum KeyCode { None, Space }

    public static class Input
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static void Press(KeyCode key) => pressed.Add(key);      // the host presses a key for the next frame

        internal static void Next()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // A collider is a sphere of this radius around its object's position.
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static Collider[] Colliders() => Engine.Live<Collider>(GameObject.scene);

        // The nearest collider the ray meets within the distance; a ray that starts inside a collider does not meet it.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            foreach (Collider collider in Colliders())
            {
                Vector3 toCentre = collider.transform.position - origin;
                float along = Vector3.Dot(toCentre, direction.normalized);
                float missSquared = toCentre.sqrMagnitude - along * along;
                float squaredRadius = collider.radius * collider.radius;
                if (toCentre.sqrMagnitude <= squaredRadius || along < 0 || missSquared > squaredRadius) continue;
                float distance = along - MathF.Sqrt(squaredRadius - missSquared);
                if (distance <= hitInfo.distance)
                {
                    hitInfo = new RaycastHit { transform = collider.transform, distance = distance };
                }
            }
            return hitInfo.transform != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();

        // Sends OnTriggerEnter to both sides when a trigger and another collider begin to overlap.
        internal static void CheckTriggers()
        {
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider trigger in Colliders().Where(c => c.isTrigger))
            {
                foreach (Collider other in OverlapSphere(trigger.transform.position, trigger.radius).Where(c => c != trigger))
                {
                    now.Add((trigger, other));
                    if (touching.Contains((trigger, other))) continue;
                    trigger.gameObject.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
                    other.gameObject.SendMessage("OnTriggerEnter", trigger, SendMessageOptions.DontRequireReceiver);
                }
            }
            touching = now;
        }
    }

    public enum ForceMode { Force }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool isKinematic;
        public Vector3 velocity;

        // A force over one physics step of 0.02 s changes the velocity of a body that is not kinematic.
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (!isKinematic) velocity = velocity + force / mass * 0.02f;
        }
    }

    public enum AvatarIKGoal { LeftHand, RightHand }
    public enum HumanBodyBones { Head, Chest }

    // Plays nothing: it keeps the last trigger so that a run can show it.
    public class Animator : Behaviour
    {
        public string lastTrigger;

        public void SetTrigger(string name) => lastTrigger = name;
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { }
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { }
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { }
        public void SetBoneLocalRotation(HumanBodyBones humanBoneId, Quaternion rotation) { }
    }

    // Plays no sound: Play only marks it as playing.
    public class AudioSource : Behaviour
    {
        public bool mute, isPlaying;

        public void Play() => isPlaying = true;
    }

    public class Sprite : Object { }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class HideInInspector : Attribute { }

    // Saved data in a plain text file, one key=value a line, at the path in PLAYERPREFS_FILE
    // (playerprefs.txt in the working folder when it is not set).
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values()
        {
            string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
            if (file != path)
            {
                path = file;
                values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
            }
            return values;
        }

        static void Set(string key, string value)
        {
            Values()[key] = value;
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }

        public static bool HasKey(string key) => Values().ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Values().TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key) => Values().TryGetValue(key, out string value) ? value : "";
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, value);
    }

    // Prefabs are registered by the host under a name, each as the code that builds a new copy.
    public static class Resources
    {
        internal class Prefab : Object { public Func<GameObject> make; }
        static readonly Dictionary<string, Prefab> prefabs = new Dictionary<string, Prefab>();

        public static void Register(string name, Func<GameObject> make) => prefabs[name] = new Prefab { name = name, make = make };

        public static Object Load(string path) => prefabs.TryGetValue(path, out Prefab prefab) ? prefab : null;
    }
}

namespace UnityEngine.SceneManagement
{
    // Scenes are registered by the host under a name, each as the code that builds its objects.
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string next;

        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        // The current scene's objects go and the new scene is built, at the end of the frame when one runs.
        public static void LoadScene(string sceneName)
        {
            next = sceneName;
            if (!Engine.framing) LoadPending();
        }

        internal static void LoadPending()
        {
            if (next == null) return;
            Action build = scenes[next];
            next = null;
            GameObject.scene.Clear();
            Engine.timers.Clear();
            GameObject.Build(() =>
            {
                build();
                return null;
            });
        }
    }
}
