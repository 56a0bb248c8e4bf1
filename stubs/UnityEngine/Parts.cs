// Stand-in for Unity's physics, sound and rendering parts, kept plain: a rigidbody moves its
// transform by its velocity each physics step; sounds print the clip played; a renderer holds
// its material's colour. Also ScriptableObject and the inspector attributes.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        /// <summary>
        /// The Host's physics step moves the position by velocity alone; Unity also applies gravity
        /// (by default), drag, collisions and angular velocity.
        /// </summary>
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public Collision(GameObject gameObject, Vector3 relativeVelocity)
        {
            this.gameObject = gameObject;
            this.relativeVelocity = relativeVelocity;
        }

        public GameObject gameObject { get; private set; }
        public Vector3 relativeVelocity { get; private set; }
    }

    public class HingeJoint : Component
    {
        public Rigidbody connectedBody;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1f;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null) Console.WriteLine("Sound: " + clip.name + (mute || AudioListener.volume == 0f ? " (muted)" : ""));
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }
}
