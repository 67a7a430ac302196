// Stand-in for Unity's built-in components (renderers, animator, audio, camera, 2D physics): they
// hold their values; nothing is drawn or heard. Animator clips are hooks that the scenes set, so
// animation events reach the scripts as they would in the engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
    }

    public class ParticleSystem : Component
    {
    }

    public class Animator : Behaviour
    {
        class Clip
        {
            public float length;
            public List<(float time, string method)> events = new List<(float, string)>();
        }

        readonly Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
        string defaultState;
        float stateTime;
        public float speed { get; set; } = 1f;
        string state;

        /// <summary>Scene building hook: a looping clip for the state, with its animation events.</summary>
        public void AddClip(string stateName, float length, params (float time, string method)[] events)
        {
            Clip clip = new Clip { length = length };
            clip.events.AddRange(events);
            clips[stateName] = clip;
            if (defaultState == null) defaultState = stateName;
        }

        internal void Rewind()
        {
            state = defaultState;
            stateTime = 0f;
        }

        public void Play(string stateName)
        {
            if (state == stateName) return;
            state = stateName;
            stateTime = 0f;
        }

        /// <summary>No clip here switches on a trigger: it is taken and nothing changes.</summary>
        public void SetTrigger(string name) { }

        internal void Advance(float dt)
        {
            if (state == null) state = defaultState;
            if (state == null || !clips.TryGetValue(state, out Clip clip)) return;
            string playing = state;
            float from = stateTime;
            stateTime += dt * speed;
            foreach ((float time, string method) in clip.events)
                if (time > from && time <= stateTime && state == playing) gameObject.SendMessage(method);
            if (state == playing && stateTime >= clip.length) stateTime -= clip.length;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute { get; set; }
        /// <summary>Hook: how often Play was called.</summary>
        public int plays;
        public void Play() { plays++; }
        public void Stop() { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collider2D : Behaviour
    {
        /// <summary>Every collider reaches half a unit from its object.</summary>
        internal bool Overlaps(Collider2D other)
        {
            return Vector3.Distance(transform.position, other.transform.position) < 1f;
        }
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Rigidbody2D : Component
    {
    }
}
