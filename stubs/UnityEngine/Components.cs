// Stand-in for Unity 4's built-in components: Camera, AudioSource and AudioClip (blank
// placeholders; playing prints the clip's name), Animation, Rigidbody, Collider,
// SphereCollider and Renderer.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled Camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.gameObject.CompareTag("MainCamera"))
                        return c;
                return null;
            }
        }
    }

    public enum AudioRolloffMode { Logarithmic, Linear }

    public class AudioClip : Object
    {
        public readonly float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop, playOnAwake = true;
        public AudioRolloffMode rolloffMode;
        float playedAt = float.NaN;

        public bool isPlaying { get { return clip != null && (loop ? playedAt <= Time.time : Time.time < playedAt + clip.length); } }

        public void Play()
        {
            playedAt = Time.time;
            Debug.Log("[sound] " + (clip == null ? "none" : clip.name));
        }
    }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The clip last started, for the host to show.</summary>
        public string playing;

        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState(); }
        public AnimationState this[string name] { get { AnimationState s; states.TryGetValue(name, out s); return s; } }

        public bool Play(string animation)
        {
            if (!states.ContainsKey(animation))
                return false;
            playing = animation;
            return true;
        }

        public void CrossFade(string animation) { Play(animation); }
    }

    [System.Flags]
    public enum RigidbodyConstraints
    {
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public bool freezeRotation;
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>As a trigger it sends OnTriggerEnter once per entry of a collider within its radius.</summary>
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Renderer : Behaviour { }
}
