// Stand-in for the Unity engine, not the engine: cameras, rendering state, animation, sound and the
// old GUI elements. Nothing is drawn or heard; art and sound are blank placeholders with a name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public Texture() { }
        public Texture(string name) { this.name = name; }
    }
    public class Texture2D : Texture
    {
        public Texture2D(string name) : base(name) { }
    }
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }
    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Color color = Color.white;
        public Color GetColor(string property) { return properties.TryGetValue(property, out var v) ? (Color)v : Color.white; }
        public void SetColor(string property, Color value) { properties[property] = value; }
        public void SetFloat(string property, float value) { properties[property] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public static class RenderSettings
    {
        public static Color fogColor;
        public static Material skybox;
    }

    public enum LightShadows { None, Hard }
    public class Light : Behaviour
    {
        public float intensity = 1f;
        public LightShadows shadows;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (var g in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var c = g.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        // A plain pinhole: the screen point's offset from the middle spreads over the field of view.
        Vector3 Direction(Vector3 p)
        {
            float h = Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
            float nx = (p.x / Screen.width - 0.5f) * 2, ny = (p.y / Screen.height - 0.5f) * 2;
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(nx * h * aspect, ny * h, 1);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return transform.TransformPoint(Direction(p) * p.z); }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position, transform.rotation * Direction(p)); }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        public float time;
        public WrapMode wrapMode;
        public float length = 1f;
        public float normalizedTime { get { return time / length; } set { time = value * length; } }
    }

    /// <summary>Named states, made on first use; the playing ones advance with scaled time.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        readonly HashSet<string> playing = new HashSet<string>();
        public AnimationClip clip;

        /// <summary>
        /// An unknown name makes and keeps a new state, where Unity gives null for a state it does
        /// not have.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }
        /// <summary>
        /// Any name plays and true comes back, where Unity returns false for a clip it does not
        /// have.
        /// </summary>
        public bool Play(string name)
        {
            playing.Clear();
            playing.Add(name);
            this[name].time = 0;
            return true;
        }
        public void CrossFade(string name) { if (!playing.Contains(name)) Play(name); }
        public void Stop() { playing.Clear(); }
        public void Stop(string name) { playing.Remove(name); }
        public bool IsPlaying(string name) { return playing.Contains(name); }

        internal override void OnCloned()
        {
            var old = states;
            states = new Dictionary<string, AnimationState>();
            foreach (var p in old) states[p.Key] = new AnimationState { name = p.Key, speed = p.Value.speed, wrapMode = p.Value.wrapMode };
        }
        internal override void Tick()
        {
            if (!enabled) return;
            foreach (var name in new List<string>(playing))
            {
                var s = this[name];
                s.time += Time.deltaTime * s.speed;
                if (s.wrapMode == WrapMode.Once && s.time >= s.length) playing.Remove(name);
            }
        }
    }
    public class AnimationClip : Object
    {
        public AnimationClip(string name) { this.name = name; }
    }

    /// <summary>Plays nothing; it is "playing" until the clip's length has passed in real time.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public bool loop;
        internal float endsAt = float.NegativeInfinity;
        public bool isPlaying { get { return Engine.realTime < endsAt; } }
        /// <summary>
        /// Pitch is ignored in the length here, though in Unity a higher pitch makes the clip end
        /// sooner.
        /// </summary>
        public void Play() { endsAt = loop ? float.PositiveInfinity : Engine.realTime + (clip == null ? 0 : clip.length); }
        public void Stop() { endsAt = float.NegativeInfinity; }
        public void PlayOneShot(AudioClip shot) { endsAt = Mathf.Max(endsAt, Engine.realTime + (shot == null ? 0 : shot.length)); }
    }

    public class GUIElement : Behaviour { }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        /// <summary>True inside pixelInset placed at the transform's viewport position times the screen size.</summary>
        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 p = transform.position;
            var r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            return r.Contains(screenPosition);
        }
        /// <summary>
        /// The camera argument is ignored: the element is always measured against the full screen
        /// size.
        /// </summary>
        public bool HitTest(Vector3 screenPosition, Camera camera) { return HitTest(screenPosition); }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Vector2 pixelOffset;
        public int fontSize;
        public Color color = Color.white;
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
    public class Button : MonoBehaviour { }
}
