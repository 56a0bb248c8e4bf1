// Stand-in for UnityEngine.Component and Behaviour: a part of a GameObject, with Unity's
// shortcuts to the object's other parts; a Behaviour can be enabled and disabled.
namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (value == _enabled) return;
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy && this is MonoBehaviour mb)
                    Host.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }
}
