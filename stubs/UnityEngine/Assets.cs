// Stand-in of the Unity 5 engine (not Unity's code): Resources, assets and the components that play
// them. Art and sound are missing here, so they load as blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public partial class Object
    {
        internal Object CloneAsset() { return (Object)MemberwiseClone(); }
    }

    public sealed class Resources
    {
        /// <summary>
        /// A TextAsset reads Resources/&lt;path&gt;.json beside the build; a GameObject is the prefab
        /// that the host registered for the path; art and sound are blank placeholders.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = null;
            if (systemTypeInstance == typeof(TextAsset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                if (File.Exists(file)) asset = new TextAsset(File.ReadAllText(file));
            }
            else if (systemTypeInstance == typeof(GameObject)) return Engine.Prefab(path);
            else if (systemTypeInstance == typeof(Sprite)) asset = new Sprite();
            else if (systemTypeInstance == typeof(Texture2D)) asset = new Texture2D();
            else if (systemTypeInstance == typeof(AudioClip)) asset = new AudioClip();
            if ((object)asset != null) asset.objectName = Path.GetFileName(path);
            return asset;
        }
    }

    public class TextAsset : Object
    {
        readonly string content;
        internal TextAsset(string text) { content = text; }
        public string text { get { return content; } }
    }

    public class Texture : Object
    {
        public int width { get { return 1; } }
        public int height { get { return 1; } }
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { objectName = texture.name }; }
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        Material own;
        public Material material { get { return own ?? (own = new Material()); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.SceneObjects())
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
    }

    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1 }

    /// <summary>Plays nothing: a blank clip has no length, so only a looping source keeps playing.</summary>
    public class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float minDistance { get; set; } = 1;
        public float maxDistance { get; set; } = 500;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool isPlaying { get { return playing && loop; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    /// <summary>
    /// Plays the clips the host gives it: "" when its object becomes active, or the clip of a
    /// trigger. A clip is a list of (time, method) events, sent to the object by SendMessage as the
    /// clip's time passes at the animator's speed. A new trigger replaces the playing clip.
    /// </summary>
    public class Animator : Behaviour
    {
        internal Dictionary<string, List<KeyValuePair<float, string>>> clips = new Dictionary<string, List<KeyValuePair<float, string>>>();
        internal bool enabledState;
        internal string playing;
        List<KeyValuePair<float, string>> events;
        float clipTime;
        int next;

        public float speed { get; set; } = 1;
        public void SetTrigger(string name) { Play(name); }

        internal void Play(string clip)
        {
            playing = clip;
            events = null;
            if (clip != null) clips.TryGetValue(clip, out events);
            clipTime = 0;
            next = 0;
        }

        internal void Tick(float dt)
        {
            if (events == null) return;
            clipTime += dt * speed;
            List<KeyValuePair<float, string>> current = events;
            while (events == current && next < current.Count && current[next].Key <= clipTime + 1e-4f)
                Engine.SendMessage(gameObject, current[next++].Value, null);
        }
    }
}
