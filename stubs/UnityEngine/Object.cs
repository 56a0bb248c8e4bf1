// Stand-in for UnityEngine.Object: the base of all engine objects. A destroyed object
// compares equal to null and converts to false, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string _name;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return o is Object other && this == other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Unity's ToString adds the type in brackets after the name; this stub gives the name
            // alone.
            return name;
        }

        public static void Destroy(Object obj)
        {
            // Destruction happens at once in this stub; Unity defers it until after the current
            // Update loop.
            if (obj is GameObject go) go.Destroy();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else if (!IsNull(obj)) obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
            go.transform.root.gameObject.keep = true;
        }

        /// <summary>Active objects of the type, in an array of that type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            IEnumerable<GameObject> active = Host.objects.Where(g => g.activeInHierarchy);
            List<Object> found = type == typeof(GameObject)
                ? active.Cast<Object>().ToList()
                : active.SelectMany(g => g.components).Where(type.IsInstanceOfType).Cast<Object>().ToList();
            Object[] result = (Object[])Array.CreateInstance(type, found.Count);
            found.CopyTo(result);
            return result;
        }
    }
}
