// Stand-in for the game engine's object model (the engine is not on these machines): objects,
// components, the life cycle, messages and Invoke timers, only as far as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a null reference is false here, unlike Unity, where a destroyed object also tests
        /// false.
        /// </summary>
        public static implicit operator bool(Object obj) => obj != null;

        // Only prefabs from Resources.Load are instantiated here: each call builds a new copy of its own.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Resources.Prefab prefab = (Resources.Prefab)original;
            return GameObject.Build(() =>
            {
                GameObject copy = prefab.make();
                copy.name = prefab.name + "(Clone)";
                copy.transform.position = position;
                copy.transform.rotation = rotation;
                return copy;
            });
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();    // objects of the loaded scene
        static List<Component> pending;                                    // components of a scene or prefab being built, woken when it is done

        internal readonly List<Component> components = new List<Component>();
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            components.Add(transform = new Transform { gameObject = this });
            scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // Here Find also finds inactive objects, so that the host can reach every object by name.
        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (pending != null)
            {
                pending.Add(component);
            }
            else
            {
                Wake(component);
            }
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
            {
                Changed(!was);
            }
        }

        void Changed(bool on)
        {
            foreach (Component component in components.ToArray())
            {
                if (on) Wake(component); else Sleep(component);
            }
            foreach (Transform child in transform)
            {
                if (child.gameObject.activeSelf) child.gameObject.Changed(on);
            }
        }

        // Awake the first time the component's object is active, then OnEnable.
        static void Wake(Component component)
        {
            if (!(component is MonoBehaviour script) || !script.gameObject.activeInHierarchy) return;
            if (!script.awoken)
            {
                script.awoken = true;
                script.Call("Awake");
            }
            if (script.enabled && !script.live && script.gameObject.activeInHierarchy)
            {
                script.live = true;
                script.Call("OnEnable");
            }
        }

        static void Sleep(Component component)
        {
            if (component is MonoBehaviour script && script.live)
            {
                script.live = false;
                script.Call("OnDisable");
            }
        }

        // Builds a scene or a prefab: as when the engine loads one, Awake runs once all its fields are set.
        internal static GameObject Build(Func<GameObject> make)
        {
            List<Component> outer = pending;
            pending = new List<Component>();
            GameObject made = make();
            List<Component> built = pending;
            pending = outer;
            built.ForEach(Wake);
            return made;
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                received |= script.Call(methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        /// <summary>
        /// The options argument is ignored here and a missing receiver is never reported, unlike
        /// Unity, which reports one under RequireReceiver.
        /// </summary>
        public void SendMessageUpwards(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                t.gameObject.SendMessage(methodName, null, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public void SendMessageUpwards(string methodName, SendMessageOptions options) => gameObject.SendMessageUpwards(methodName, options);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled here calls neither OnEnable nor OnDisable, unlike Unity, whose enabled
        /// property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Calls a method by name, private ones too, as the engine's messages do, and static ones, so that the
        // host can reach the static cash calls; false when there is none.
        internal bool Call(string methodName, object value = null)
        {
            if (!methods.TryGetValue((GetType(), methodName), out MethodInfo method))
            {
                for (Type type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                }
                methods[(GetType(), methodName)] = method;
            }
            if (method == null) return false;
            ParameterInfo[] parameters = method.GetParameters();
            object[] arguments = null;
            if (parameters.Length == 1)
            {
                Type wanted = parameters[0].ParameterType;
                arguments = new[] { value == null || wanted.IsInstanceOfType(value) ? value : Convert.ChangeType(value, wanted, CultureInfo.InvariantCulture) };
            }
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            return true;
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.timers.Add(new Engine.Timer { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => t.target == this && t.method == methodName);
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        // A new parent keeps the object where it is in the world, as in the engine.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
