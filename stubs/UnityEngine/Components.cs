// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): the built-in components the scripts
// use. Nothing is drawn or heard; each keeps what was asked of it. Not the engine; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Orthographic, looking along +z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The first active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return Engine.cameras.Find(c => !c.destroyed && c.enabled && c.tag == "MainCamera" && c.gameObject.activeInHierarchy); }
        }

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x * 2 - 1) * HalfWidth, c.y + (p.y * 2 - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / HalfWidth + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
        }
    }

    /// <summary>A blank placeholder with a name and a size in world units.</summary>
    public class Sprite : Object
    {
        public Bounds bounds { get; }
        public Sprite(string name, float width, float height)
        {
            this.name = name;
            bounds = new Bounds(new Vector3(0, 0, 0), new Vector3(width, height, 0));
        }
    }

    public class Renderer : Component
    {
        [NonSerialized] internal bool seen;
        public virtual Bounds bounds { get { return new Bounds(transform.position, new Vector3(0, 0, 0)); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public bool flipX;

        /// <summary>Centred on the position: the sprite's size times |localScale|.</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 size = sprite == null ? new Vector3(0, 0, 0) : sprite.bounds.size, scale = transform.localScale;
                return new Bounds(transform.position, new Vector3(size.x * Math.Abs(scale.x), size.y * Math.Abs(scale.y), 0));
            }
        }
    }

    public class Collider2D : Behaviour { }

    public class PolygonCollider2D : Collider2D { }

    /// <summary>Moves by velocity each physics step; AddForce adds force × dt to the velocity first, unless kinematic.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        [NonSerialized] internal Vector2 force;
        public void AddForce(Vector2 f) { force = force + f; }
    }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        string playing;

        /// <summary>
        /// isPlaying never goes back to false once Play is called, unlike Unity, where it clears
        /// when the clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName }); }

        public bool Play()
        {
            isPlaying = true;
            return true;
        }

        public bool Play(string animation)
        {
            playing = animation;
            return Play();
        }

        public bool IsPlaying(string name) { return isPlaying && playing == name; }

        public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Does nothing, unlike Unity, which switches the Animator to the named state.
        /// </summary>
        public void Play(string stateName) { }
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true from then on, even with no clip, unlike Unity, where it is false
        /// without a clip and once the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class RectTransform : Component
    {
        public Vector3 anchoredPosition3D;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value, maxValue = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
