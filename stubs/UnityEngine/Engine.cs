// Stand-in for the Unity engine (UnityEngine): application, screen, time, input, saved settings,
// resources, the orthographic camera, 2D raycasts, textures, sprites and the components the scripts hold.
// Nothing renders: the screen reads blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor,
        IPhonePlayer,
        Android
    }

    public enum SystemLanguage
    {
        English,
        ChineseSimplified,
        ChineseTraditional,
        Korean,
        Portuguese,
        French,
        German,
        Spanish,
        Russian,
        Italian,
        Dutch,
        Japanese,
        Unknown
    }

    // platform, persistentDataPath and systemLanguage are set by the host
    public static class Application
    {
        public static RuntimePlatform platform;
        public static string persistentDataPath;
        public static SystemLanguage systemLanguage;

        // there is no browser: the address is kept
        public static string openedURL;

        public static void OpenURL(string url) { openedURL = url; }
    }

    // set by the host
    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // one finger, fed by the host: touchCount is 1 while it is down and in the frame it lifts;
    // Down and Up hold only in the frame of the press or the release
    public static class Input
    {
        internal static Vector3 position;
        internal static bool held;
        internal static bool down;
        internal static bool up;

        public static Vector3 mousePosition { get { return position; } }
        public static int touchCount { get { return held || up ? 1 : 0; } }
        /// <summary>
        /// Only button 0 is fed, so buttons 1 and 2 always read false here, while Unity reports the
        /// right and middle buttons too.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        internal static void EndFrame() { down = false; up = false; }
    }

    // kept in a file under Application.persistentDataPath
    public static class PlayerPrefs
    {
        internal static string loadedFrom;
        private static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();

        private static string File() { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }

        private static Dictionary<string, JsonElement> Values()
        {
            if (loadedFrom != Application.persistentDataPath)
            {
                loadedFrom = Application.persistentDataPath;
                values = System.IO.File.Exists(File())
                    ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File()))
                    : new Dictionary<string, JsonElement>();
            }
            return values;
        }

        private static void Set(string key, object value)
        {
            Values()[key] = JsonSerializer.SerializeToElement(value);
            Directory.CreateDirectory(Application.persistentDataPath);
            // Each set rewrites the whole file at once; Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            System.IO.File.WriteAllText(File(), JsonSerializer.Serialize(values));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values().TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetInt32() : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values().TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
    }

    // assets that the host registers first, else files under Host.resourcesPath:
    // .json and .txt as TextAsset, .png as Texture2D, or as a Sprite for Load<Sprite>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load<Object>(path); }

        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).Name + ":" + path;
            // a miss is kept too; an asset destroyed since is looked up again
            if (!cache.TryGetValue(key, out Object asset) || ((object)asset != null && asset == null))
            {
                asset = Find(path, typeof(T));
                cache[key] = asset;
            }
            return asset as T;
        }

        private static Object Find(string path, Type type)
        {
            if (Host.assets.TryGetValue(path, out Func<Object> factory)) return Host.BuildAsset(factory);
            string file = Path.Combine(Host.resourcesPath, path);
            foreach (string ext in new[] { ".json", ".txt" })
                if (System.IO.File.Exists(file + ext)) return new TextAsset(System.IO.File.ReadAllText(file + ext));
            if (!System.IO.File.Exists(file + ".png")) return null;
            Texture2D texture = new Texture2D(1, 1);
            texture.LoadImage(System.IO.File.ReadAllBytes(file + ".png"));
            if (type == typeof(Sprite)) return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            return texture;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class Font : Object
    {
    }

    // orthographic, from Screen.width/height, orthographicSize and the camera's position
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled && go.activeInHierarchy && go.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        private float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

        /// <summary>
        /// Camera rotation and viewport rect are ignored here; Unity applies both.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // A null cam throws here, whereas Unity takes null to mean a Screen Space - Overlay
            // canvas; the result is fixed at true and the rect's rotation and scale are ignored,
            // unlike Unity.
            localPoint = cam.ScreenToWorldPoint(screenPoint) - rect.position;
            return true;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // the enabled box on an active object that holds the point, the one nearest the camera first
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (GameObject go in Host.objects)
            {
                BoxCollider2D box = go.GetComponent<BoxCollider2D>();
                if (box == null || !box.enabled || !go.activeInHierarchy) continue;
                Vector3 p = go.transform.position;
                Vector2 centre = new Vector2(p.x, p.y) + box.offset;
                if (Math.Abs(origin.x - centre.x) > box.size.x / 2 || Math.Abs(origin.y - centre.y) > box.size.y / 2 || p.z >= nearest) continue;
                nearest = p.z;
                hit.collider = box;
            }
            return hit;
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    // pixels from the bottom-left, as in Unity
    public class Texture2D : Texture
    {
        private Color32[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }

        public Color GetPixel(int x, int y)
        {
            x = Math.Clamp(x, 0, width - 1);
            y = Math.Clamp(y, 0, height - 1);
            return pixels[y * width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
        }

        public void SetPixels32(Color32[] colors) { Array.Copy(colors, pixels, pixels.Length); }

        /// <summary>
        /// Empty here; in Unity Apply uploads the pixel changes to the GPU.
        /// </summary>
        public void Apply() { }

        // nothing renders: the screen reads blank
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    SetPixel(destX + x, destY + y, new Color32());
        }

        public byte[] EncodeToPNG()
        {
            byte[] data = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color32 c = pixels[(height - 1 - y) * width + x];
                    int i = (y * width + x) * 4;
                    data[i] = c.r;
                    data[i + 1] = c.g;
                    data[i + 2] = c.b;
                    data[i + 3] = c.a;
                }
            using (MemoryStream stream = new MemoryStream())
            {
                new ImageWriter().WritePng(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
                return stream.ToArray();
            }
        }

        // takes the image's size
        public bool LoadImage(byte[] data)
        {
            ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            width = image.Width;
            height = image.Height;
            pixels = new Color32[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int i = ((height - 1 - y) * width + x) * 4;
                    pixels[y * width + x] = new Color32(image.Data[i], image.Data[i + 1], image.Data[i + 2], image.Data[i + 3]);
                }
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// <summary>
        /// The pivot is ignored and only texture and rect are kept, while Unity stores the pivot on
        /// the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string name, Texture value) { textures[name] = value; }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, whereas in Unity it turns false once a non-looping
        /// system has finished.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    // keeps the state it was told
    public class Animator : Behaviour
    {
        private string state;

        /// <summary>
        /// The new state is current at once and the duration and layer are ignored; in Unity the
        /// old state stays current until the cross-fade ends.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;

        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return name == state; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { objectName = name, length = (float)lengthSamples / frequency };
        }
    }

    // plays for the clip's length in frame time
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        private float startedAt = float.MinValue;

        public bool isPlaying { get { return clip != null && (loop ? startedAt > float.MinValue : Time.time - startedAt < clip.length); } }
        public void Play() { startedAt = Time.time; }
        public void Stop() { startedAt = float.MinValue; }
    }
}
