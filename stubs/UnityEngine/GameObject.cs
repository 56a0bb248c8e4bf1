// Stand-in for UnityEngine.GameObject: a named, tagged object holding components in a
// hierarchy of transforms. Messages and activation go through the Host, as Unity does it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        private bool active = true;

        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Host.Activated(this, !was);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = Activator.CreateInstance<T>();
            c.gameObject = this;
            components.Add(c);
            if (!Host.Building && activeInHierarchy) Host.Awaken(c);
            return c;
        }

        /// <summary>
        /// Removing a component, or a whole object through Destroy, sends no OnDisable or OnDestroy
        /// message in this stub; Unity sends OnDestroy to each script that had awoken and OnDisable
        /// to those that were enabled.
        /// </summary>
        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            c.destroyed = true;
            components.Remove(c);
        }

        internal void Destroy()
        {
            if (destroyed) return;
            foreach (Transform child in transform) child.gameObject.Destroy();
            foreach (Component c in components.ToArray()) RemoveComponent(c);
            destroyed = true;
            transform.parent = null;
            Host.objects.Remove(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>The components of this object and of its descendants, active objects only.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform) child.gameObject.Collect(found);
        }

        /// <summary>Calls the method on every MonoBehaviour of this object, with or without its argument.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method name that no script defines is skipped silently here, while Unity's
            // SendMessage, which requires a receiver by default, logs an error.
            foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>()) Host.Call(mb, methodName, value);
        }

        /// <summary>"/name/child" looks from the roots; a plain name is any active object's.</summary>
        public static GameObject Find(string name)
        {
            if (!name.StartsWith("/"))
                return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
            string[] path = name.Substring(1).Split(new[] { '/' }, 2);
            GameObject root = Host.objects.FirstOrDefault(g => g.transform.parent == null && g.name == path[0] && g.activeInHierarchy);
            if (root == null || path.Length == 1) return root;
            Transform t = root.transform.Find(path[1]);
            return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
    }
}
