// Stand-in for the Unity engine (UnityEngine): the object model that the game's scripts call.
// Not Unity itself; a plain replacement that lets the scripts run outside the editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// As in Unity, a destroyed object counts as false.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return obj is not null && !obj.m_destroyed;
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        /// <summary>
        /// Clones the object's GameObject with its children and components; references inside the
        /// clone point at the clone's own objects. The clone is then brought to life.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = source.Clone(map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Value is Component component && !(component is Transform))
                {
                    foreach (System.Reflection.FieldInfo field in EngineHost.SerializedFields(component.GetType()))
                    {
                        field.SetValue(component, Remap(field.GetValue(pair.Key), map));
                    }
                }
            }
            if (parent != null)
            {
                clone.transform.SetParent(parent);
            }
            Life.Enter(clone);
            if (clone.activeInHierarchy)
            {
                Life.Activate(clone);
            }
            return (T)map[original];
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj && map.TryGetValue(obj, out Object mapped))
            {
                return mapped;
            }
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            return value;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                Life.Destroy(gameObject);
            }
            else if (obj is Component component && !component.m_destroyed)
            {
                Life.Destroy(component);
            }
            else if (obj != null)
            {
                // Objects other than GameObjects and components are marked destroyed at once, so
                // they test false straight away; Unity instead delays actual destruction until
                // after the current Update loop.
                obj.m_destroyed = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
        }

        /// <summary>
        /// The live components of that type on active objects in the scene.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            return Life.LiveComponents().Where(type.IsInstanceOfType).ToArray();
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            // Only the constructor runs here; Unity also calls a ScriptableObject's Awake and
            // OnEnable when CreateInstance makes it, and this stub makes no such call.
            ScriptableObject instance = (ScriptableObject)Activator.CreateInstance(type, true);
            instance.name = type.Name;
            return instance;
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;
        internal bool m_awoken;
        internal bool m_started;

        public GameObject gameObject { get { return m_gameObject; } }

        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

        public Transform transform { get { return m_gameObject.transform; } }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public override string ToString()
        {
            return m_gameObject.name + " (" + GetType().Name + ")" + (m_gameObject.activeSelf ? "" : " (inactive)");
        }
    }

    public class MonoBehaviour : Component
    {
        internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            if (coroutine.Step())
            {
                m_coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            m_coroutines.Clear();
        }

        internal void StepCoroutines()
        {
            foreach (Coroutine coroutine in m_coroutines.ToArray())
            {
                if (m_coroutines.Contains(coroutine) && !coroutine.Step())
                {
                    m_coroutines.Remove(coroutine);
                }
            }
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>
    /// Waits in scaled time, so it stalls while Time.timeScale is 0.
    /// </summary>
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly double m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly double m_until;

        public WaitForSecondsRealtime(float seconds)
        {
            m_until = Time.s_realtime + seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly IEnumerator m_routine;
        Func<bool> m_waitUntil;

        internal Coroutine(IEnumerator routine)
        {
            m_routine = routine;
        }

        /// <summary>
        /// Runs the routine to its next yield once its wait is over; false when it has finished.
        /// </summary>
        internal bool Step()
        {
            if (m_waitUntil != null && !m_waitUntil())
            {
                return true;
            }
            if (!m_routine.MoveNext())
            {
                return false;
            }
            if (m_routine.Current is WaitForSeconds wait)
            {
                double until = Time.s_time + wait.m_seconds;
                m_waitUntil = () => Time.s_time >= until;
            }
            else if (m_routine.Current is WaitForSecondsRealtime realtimeWait)
            {
                m_waitUntil = () => Time.s_realtime >= realtimeWait.m_until;
            }
            else
            {
                // Any other yielded value, a nested Coroutine or IEnumerator included, just
                // resumes at the next step here, whereas Unity holds the outer routine until a
                // yielded coroutine has finished.
                m_waitUntil = null;
            }
            return true;
        }
    }
}
