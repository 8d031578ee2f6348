// Stand-in for the Unity engine's assets and built-in components (UnityEngine): meshes, materials,
// textures, renderers, audio, animation and resource loading, as plain data with the behaviour
// that the game's scripts rely on. Nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices;
        public Vector2[] uv;
    }

    public class Material : Object
    {
        readonly Dictionary<int, Color> _colors = new Dictionary<int, Color>();
        public int renderQueue;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            renderQueue = source.renderQueue;
            _colors = new Dictionary<int, Color>(source._colors);
        }

        public void SetColor(int nameID, Color color) { _colors[nameID] = color; }

        public Color GetColor(int nameID)
        {
            Color color;
            _colors.TryGetValue(nameID, out color);
            return color;
        }
    }

    public static class Shader
    {
        static readonly Dictionary<string, int> Ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            int id;
            if (!Ids.TryGetValue(name, out id))
                Ids[name] = id = Ids.Count + 1;
            return id;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }

        public IntPtr GetNativeTexturePtr() { return destroyed ? IntPtr.Zero : new IntPtr(1); }
    }

    public class Renderer : Behaviour
    {
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class ParticleSystem : Component
    {
    }

    public class BoxCollider : Behaviour
    {
    }

    public class Camera : Behaviour
    {
    }

    public class LODGroup : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays nothing; time advances with the frames while it plays.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            time = 0f;
            isPlaying = true;
        }

        void Update()
        {
            if (isPlaying)
                time += Time.deltaTime;
        }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    /// <summary>
    /// Moves nothing; while a clip plays, its events call their methods on this object at their
    /// time. It stops at the clip's end or when the object is turned off.
    /// </summary>
    public class Animation : Behaviour
    {
        [SerializeField]
        List<AnimationClip> _clips = new List<AnimationClip>();
        AnimationClip _playing;
        float _time;

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            _clips.Add(clip);
        }

        public bool Play(string animation)
        {
            _playing = _clips.Find(c => c.name == animation);
            _time = 0f;
            return _playing != null;
        }

        void Update()
        {
            if (_playing == null)
                return;
            float from = _time;
            _time += Time.deltaTime;
            foreach (var evt in _playing.events)
                if (evt.time >= from && evt.time < _time && gameObject.activeInHierarchy)
                    gameObject.SendMessage(evt.functionName);
            if (_time > _playing.length || !gameObject.activeInHierarchy)
                _playing = null;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The assets by path; the host fills it, as a build's resources folder would.
        /// </summary>
        public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();

        public static ResourceRequest LoadAsync(string path) { return new ResourceRequest(path); }
    }

    /// <summary>
    /// Done from the frame after the request; its asset is null for an unknown path.
    /// </summary>
    public class ResourceRequest
    {
        readonly string _path;
        readonly int _frame = Time.frameCount;

        internal ResourceRequest(string path)
        {
            _path = path;
        }

        public bool isDone { get { return Time.frameCount > _frame; } }

        public Object asset
        {
            get
            {
                Object asset;
                return isDone && Resources.Assets.TryGetValue(_path, out asset) ? asset : null;
            }
        }
    }
}
