// Stand-in for the Unity engine (UnityEngine): GameObject and Transform, as the game's scripts use them.
// Not Unity itself; a plain replacement that lets the scripts run outside the editor.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_active = true;
        internal bool m_inScene;
        readonly Transform m_transform;

        public GameObject() : this("New Game Object")
        {
        }

        /// <summary>
        /// A new GameObject is part of the scene, as in Unity.
        /// </summary>
        public GameObject(string name) : this(name, true)
        {
        }

        /// <summary>
        /// Prefabs and clones under construction are built outside the scene.
        /// </summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_transform = (Transform)Attach(new Transform());
            if (inScene)
            {
                Life.Enter(this);
            }
        }

        public Transform transform { get { return m_transform; } }

        public bool activeSelf { get { return m_active; } }

        public bool activeInHierarchy
        {
            get { return m_active && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (m_active == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            m_active = value;
            if (!m_inScene || m_destroyed)
            {
                return;
            }
            if (!wasActive && activeInHierarchy)
            {
                Life.Activate(this);
            }
            else if (wasActive && !activeInHierarchy)
            {
                Life.Deactivate(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = Attach((Component)Activator.CreateInstance(type, true));
            if (m_inScene && activeInHierarchy)
            {
                Life.Awaken(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return m_components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return m_components.FirstOrDefault(type.IsInstanceOfType);
        }

        public override string ToString()
        {
            // Reports the active state, where Unity's ToString gives the name followed by the
            // type.
            return name + (m_active ? " (active)" : " (inactive)");
        }

        Component Attach(Component component)
        {
            component.m_gameObject = this;
            m_components.Add(component);
            return component;
        }

        /// <summary>
        /// Copies this object, its components (not yet filled) and its children, outside the scene.
        /// </summary>
        internal GameObject Clone(Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(name, false);
            clone.m_active = m_active;
            map[this] = clone;
            map[m_transform] = clone.m_transform;
            foreach (Component component in m_components.Where(c => !(c is Transform)))
            {
                map[component] = clone.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            }
            foreach (Transform child in m_transform.m_children)
            {
                child.gameObject.Clone(map).m_transform.SetParent(clone.m_transform);
            }
            return clone;
        }
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> m_children = new List<Transform>();
        Transform m_parent;

        public Transform parent { get { return m_parent; } }

        public int childCount { get { return m_children.Count; } }

        public void SetParent(Transform parent)
        {
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
            }
            // Reparenting here neither brings the object into the scene nor sends OnEnable or
            // OnDisable when activeInHierarchy changes, unlike Unity, which sends them when a move
            // under an active or inactive parent changes that state.
            m_parent = parent;
            if (parent != null)
            {
                parent.m_children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return m_children[index];
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> siblings = m_parent.m_children;
            siblings.Remove(this);
            siblings.Insert(Math.Clamp(index, 0, siblings.Count), this);
        }
    }
}
