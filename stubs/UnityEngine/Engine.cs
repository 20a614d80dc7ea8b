// Stand-in for the Unity engine (UnityEngine): the scene, the life cycle of components and the frame
// loop. EngineHost is not a Unity API: it is the stand-in's own way for the host to drive frames,
// keys and pause.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// A frame of a 64 fps device; exact in binary, so waits end on the frame they should.
        /// </summary>
        public const double FRAME_SECONDS = 1.0 / 64;

        /// <summary>
        /// Start for components that have not started, then Update, then coroutines.
        /// </summary>
        public static void Frame()
        {
            // Each frame adds exactly FRAME_SECONDS of game time, however long the frame really
            // takes, whereas Unity's deltaTime follows the real frame time. Only Start, Update and
            // coroutines run here, with no FixedUpdate or LateUpdate as Unity would send.
            Time.Advance(FRAME_SECONDS);
            List<Component> live = Life.LiveComponents();
            foreach (Component component in live.Where(c => !c.m_started))
            {
                if (Life.IsLive(component))
                {
                    component.m_started = true;
                    Life.Call(component, "Start");
                }
            }
            foreach (Component component in live.Where(c => c.m_started && Life.IsLive(c)))
            {
                Life.Call(component, "Update");
            }
            foreach (MonoBehaviour behaviour in live.OfType<MonoBehaviour>().Where(Life.IsLive))
            {
                behaviour.StepCoroutines();
            }
        }

        public static void RunFor(double seconds)
        {
            for (int frames = (int)Math.Ceiling(seconds / FRAME_SECONDS); frames > 0; frames--)
            {
                Frame();
            }
        }

        /// <summary>
        /// The key is down for one frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            Input.s_keysDown.Add(key);
            Frame();
            Input.s_keysDown.Clear();
        }

        public static void Pause(bool paused)
        {
            foreach (Component component in Life.LiveComponents())
            {
                Life.Call(component, "OnApplicationPause", paused);
            }
        }

        /// <summary>
        /// Ends the app as a process exit would: every object destroyed, unsaved PlayerPrefs and loaded
        /// assets dropped, static events emptied, time and sound reset. The next start begins afresh.
        /// </summary>
        public static void Shutdown()
        {
            foreach (GameObject root in Life.s_scene.Where(g => g.transform.parent == null).ToArray())
            {
                Object.Destroy(root);
            }
            foreach (Type type in typeof(Object).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType) && !field.IsInitOnly && !field.IsLiteral)
                    {
                        field.SetValue(null, null);
                    }
                }
            }
            PlayerPrefs.s_values = null;
            Resources.s_loaded.Clear();
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            Application.isQuitRequested = false;
        }

        /// <summary>
        /// The fields Unity serializes: public ones and those marked [SerializeField].
        /// </summary>
        public static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Any field type passes except delegates, whereas Unity also leaves out fields
                    // whose type it cannot serialize, such as Dictionary or interface types.
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsDefined(typeof(NonSerializedAttribute)) && !field.IsInitOnly
                        && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        yield return field;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The scene and the life-cycle messages, found by name on each component as Unity does.
    /// </summary>
    static class Life
    {
        internal static readonly List<GameObject> s_scene = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Enter(GameObject gameObject)
        {
            gameObject.m_inScene = true;
            s_scene.Add(gameObject);
            foreach (Transform child in gameObject.transform.m_children)
            {
                Enter(child.gameObject);
            }
        }

        internal static bool IsLive(Component component)
        {
            return !component.m_destroyed && component.m_awoken && component.gameObject.activeInHierarchy;
        }

        internal static List<Component> LiveComponents()
        {
            return s_scene.Where(g => g.activeInHierarchy).SelectMany(g => g.m_components).Where(c => !(c is Transform)).ToList();
        }

        internal static void Call(Component component, string message, params object[] args)
        {
            if (component.m_destroyed)
            {
                return;
            }
            MethodInfo method = Find(component.GetType(), message);
            if (method == null || method.GetParameters().Length != args.Length)
            {
                return;
            }
            try
            {
                method.Invoke(component, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static MethodInfo Find(Type type, string message)
        {
            if (!s_methods.TryGetValue((type, message), out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(Component); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                }
                s_methods[(type, message)] = found;
            }
            return found;
        }

        /// <summary>
        /// Awake on first activation, then OnEnable.
        /// </summary>
        internal static void Awaken(Component component)
        {
            if (!component.m_awoken)
            {
                component.m_awoken = true;
                Call(component, "Awake");
            }
            if (component.gameObject.activeInHierarchy)
            {
                Call(component, "OnEnable");
            }
        }

        internal static void Activate(GameObject gameObject)
        {
            foreach (Component component in gameObject.m_components.ToArray())
            {
                Awaken(component);
            }
            foreach (Transform child in gameObject.transform.m_children.ToArray())
            {
                if (child.gameObject.m_active)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void Deactivate(GameObject gameObject)
        {
            foreach (Component component in gameObject.m_components.Where(c => c.m_awoken).ToArray())
            {
                Call(component, "OnDisable");
                (component as MonoBehaviour)?.StopAllCoroutines();
            }
            foreach (Transform child in gameObject.transform.m_children.ToArray())
            {
                if (child.gameObject.m_active)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        internal static void Destroy(GameObject gameObject)
        {
            if (gameObject.m_destroyed)
            {
                return;
            }
            // Teardown finishes within this call: OnDisable, OnDestroy and removal from the scene
            // all run at once, whereas Unity's Object.Destroy puts destruction off until the end
            // of the current frame.
            if (gameObject.m_inScene && gameObject.activeInHierarchy)
            {
                Deactivate(gameObject);
            }
            DestroyTree(gameObject);
            gameObject.transform.SetParent(null);
        }

        static void DestroyTree(GameObject gameObject)
        {
            gameObject.m_destroyed = true;
            s_scene.Remove(gameObject);
            foreach (Component component in gameObject.m_components.ToArray())
            {
                if (component.m_awoken)
                {
                    Call(component, "OnDestroy");
                }
                component.m_destroyed = true;
            }
            foreach (Transform child in gameObject.transform.m_children.ToArray())
            {
                DestroyTree(child.gameObject);
            }
        }

        internal static void Destroy(Component component)
        {
            if (component.m_awoken && component.gameObject.activeInHierarchy)
            {
                Call(component, "OnDisable");
            }
            if (component.m_awoken)
            {
                Call(component, "OnDestroy");
            }
            component.m_destroyed = true;
            component.gameObject.m_components.Remove(component);
        }
    }
}
