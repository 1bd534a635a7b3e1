// Stand-in for the Unity engine's built-in components (not the engine itself): each keeps the
// state the scripts set so that the host and the tests can read it back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public int playedCount;
        public void PlayOneShot(AudioClip clip) { playedCount++; }
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip last faded to.</summary>
        public string clipName;
        public void CrossFade(string animation, float fadeLength) { clipName = animation; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out float v) ? v : 0; }
        public int GetInteger(string name) { return (int)GetFloat(name); }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class ParticleEmitter : Component { }

    public class Collision
    {
        public GameObject gameObject { get; set; }
    }

    /// <summary>Moves its object straight toward the destination at speed units per second of scaled time.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed { get; set; } = 3.5f;
        public Vector3 destination { get; private set; }
        bool hasDestination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        void Update()
        {
            if (hasDestination)
                transform.position = Vector3.MoveTowards(transform.position, destination, Math.Max(speed, 0) * Time.deltaTime);
        }
    }
}
