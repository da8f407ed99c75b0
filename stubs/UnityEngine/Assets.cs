// Stands in for Unity's assets and their components: Resources, WWW, Sprite, Texture2D, Material,
// Shader, AudioClip, AudioSource, Animator, ParticleSystem and SpriteRenderer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static void Forget() => loaded.Clear();

        /// <summary>A prefab the host registered under the path, else Assets/Resources/path.* as an asset.</summary>
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                GameObject prefab = Engine.LoadPrefab(path);
                if (prefab != null) return prefab;
            }
            string key = path + "|" + type.Name;
            if (loaded.TryGetValue(key, out Object asset)) return asset;
            string full = Path.Combine(Application.dataPath, "Resources", path);
            string dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            // Only .png, .jpg, .wav, .mp3 and .ogg files load here, so a text file under Resources
            // gives null, unlike Unity, which loads it as a TextAsset.
            foreach (string f in Directory.GetFiles(dir, file + ".*"))
            {
                string ext = Path.GetExtension(f).ToLowerInvariant();
                if (ext == ".png" || ext == ".jpg")
                {
                    Texture2D tex = Texture2D.FromFile(f);
                    asset = type.IsAssignableFrom(typeof(Texture2D)) && type != typeof(Object) ? tex : Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                }
                else if (ext == ".wav" || ext == ".mp3" || ext == ".ogg") asset = new AudioClip();
                else continue;
                asset.name = file;
                if (!type.IsInstanceOfType(asset)) continue;
                return loaded[key] = asset;
            }
            return null;
        }
    }

    /// <summary>Reads a local file (a file:// prefix is dropped) at once.</summary>
    public class WWW
    {
        readonly string path;
        public WWW(string url)
        {
            // An http or https address is read as a file path here and ends with error set,
            // whereas Unity's WWW downloads it.
            path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(path)) bytes = File.ReadAllBytes(path);
            else { bytes = new byte[0]; error = "Couldn't open file " + path; }
        }
        public byte[] bytes { get; }
        public string error { get; }
        public bool isDone => true;
        public string text => Encoding.UTF8.GetString(bytes);
        public Texture2D texture
        {
            get
            {
                Texture2D t = error == null ? Texture2D.FromFile(path) : new Texture2D(8, 8);
                t.name = Path.GetFileNameWithoutExtension(path);
                return t;
            }
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public int width { get; }
        public int height { get; }

        internal static Texture2D FromFile(string file)
        {   // a PNG's size is in its IHDR chunk (big-endian, bytes 16..23); other images count as 1 x 1
            byte[] b = File.ReadAllBytes(file);
            bool png = b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
            var t = png ? new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23])
                        : new Texture2D(1, 1);
            t.name = Path.GetFileNameWithoutExtension(file);
            return t;
        }
    }

    public class Sprite : Object
    {
        Sprite() { }
        public Texture2D texture { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    public class Shader : Object
    {
        /// <summary>
        /// This always returns a shader, even for an unknown name, unlike Unity, whose Shader.Find
        /// returns null when no such shader exists.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { name = shader?.name ?? ""; }
        public Material(Material source) { name = source.name; mainTextureOffset = source.mainTextureOffset; }
        public Vector2 mainTextureOffset { get; set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1;
        [SerializeField] bool m_Mute, m_Loop;
        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public bool mute { get { return m_Mute; } set { m_Mute = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool isPlaying { get; private set; }

        public void Play() { if (Usable()) isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null && !mute && Usable()) Console.WriteLine("♪ " + clip.name);
        }

        bool Usable()
        {
            if (isActiveAndEnabled) return true;
            Debug.LogWarning("Can not play a disabled audio source");
            return false;
        }
    }

    public class Animator : Behaviour { }
    public class ParticleSystem : Component { }

    public class SpriteRenderer : Component
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
    }
}
