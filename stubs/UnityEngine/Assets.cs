// Stand-in for Unity's assets and their loading: TextAsset, textures, AudioClip, Material, Shader, Resources and the zip-format AssetBundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] data = new byte[0];
        public byte[] bytes => data;
        public string text { get; private set; } = "";
        public TextAsset() { }
        /// <summary>A text asset made from text, as Unity's constructor does.</summary>
        public TextAsset(string text) { this.text = text ?? ""; data = Encoding.UTF8.GetBytes(this.text); }
        internal static TextAsset From(string name, byte[] data)
        {
            int bom = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return new TextAsset { name = name, data = data, text = Encoding.UTF8.GetString(data, bom, data.Length - bom) };
        }
        public override string ToString() => text;
    }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    // Pixels are not kept: a texture is its size.
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// The format and mipmap arguments are ignored in this stub, unlike Unity, where they set
        /// how the texture is stored.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        /// <summary>
        /// Apply uploads nothing and ReadPixels copies nothing in this stub, unlike Unity, where
        /// Apply sends pixel changes to the GPU and ReadPixels reads from the active render target.
        /// </summary>
        public void Apply() { }
        public void ReadPixels(Rect source, int destX, int destY) { }

        // Lays the textures out in one row and answers each one's rect in 0..1 of the packed size.
        public Rect[] PackTextures(Texture2D[] textures, int padding)
        {
            int w = Math.Max(1, textures.Sum(t => t.width) + padding * Math.Max(0, textures.Length - 1));
            int h = Math.Max(1, textures.Length == 0 ? 1 : textures.Max(t => t.height));
            var rects = new Rect[textures.Length];
            int x = 0;
            for (int i = 0; i < textures.Length; i++)
            {
                rects[i] = new Rect((float)x / w, 0, (float)textures[i].width / w, (float)textures[i].height / h);
                x += textures[i].width + padding;
            }
            width = w; height = h;
            return rects;
        }

        // The size of a PNG image; other data gives Unity's 8x8 "missing" texture.
        internal static Texture2D FromImage(string name, byte[] data)
        {
            bool png = data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
            return new Texture2D(png ? BigEndian(data, 16) : 8, png ? BigEndian(data, 20) : 8) { name = name };
        }
        static int BigEndian(byte[] d, int i) => d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3];
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
    }

    public class AudioClip : Object { }

    public class Shader : Object
    {
        /// <summary>
        /// Find never gives null here: any name, even one that names no shader, gives a new Shader,
        /// unlike Unity, which gives null for a shader it can't find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }
        // For the game's own MaterialInfo, which is used where a Material is expected.
        protected Material() { }
        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".csv", ".bytes", ".xml", ".json", ".html", ".htm", ".yaml", ".fnt" };

        public static Object Load(string path) => Load(path, typeof(Object));

        // A text file under the Resources root is a TextAsset; a prefab path of the Player's table is a new template
        // object carrying its component; art is a blank placeholder; anything else is null.
        public static Object Load(string path, Type type)
        {
            type = type ?? typeof(Object);
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                var file = TextFiles(path.Contains('/') ? path.Substring(0, path.LastIndexOf('/')) : "")
                    .FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
                if (file != null) return TextAsset.From(name, File.ReadAllBytes(file));
            }
            var prefab = EngineHost.FindPrefab?.Invoke(path);
            if (prefab != null && (type.IsAssignableFrom(typeof(GameObject)) || type.IsAssignableFrom(prefab)))
            {
                var go = Template(name, prefab);
                return type.IsAssignableFrom(typeof(GameObject)) ? go : (Object)go.GetComponent(type);
            }
            // Past the text and prefab cases, a concrete component type, a texture, an audio clip
            // or a material gives a new placeholder for any path, even one with no asset behind
            // it, unlike Unity, where Load gives null when nothing is at the path.
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return Template(name, type).GetComponent(type);
            if (type.IsAssignableFrom(typeof(GameObject)) && EngineHost.ArtFolders.Any(p => path.StartsWith(p))) return Template(name, null);
            if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(64, 64) { name = name };
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            if (type == typeof(Material)) return new Material(Shader.Find("Unlit/Texture")) { name = name };
            if (type == typeof(Shader)) return Shader.Find(name);
            return null;
        }

        public static Object[] LoadAll(string path) =>
            TextFiles(path).Select(f => (Object)TextAsset.From(Path.GetFileNameWithoutExtension(f), File.ReadAllBytes(f)))
                .Concat(EngineHost.ArtAssets.Where(a => a.StartsWith(path + "/")).OrderBy(a => a).Select(a => Template(a.Substring(path.Length + 1), null))).ToArray();

        /// <summary>
        /// Nothing is unloaded in this stub and the operation is done at once, unlike Unity, which
        /// frees unused assets and may finish in a later frame.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };

        static IEnumerable<string> TextFiles(string folder)
        {
            string dir = Path.Combine(EngineHost.ResourcesRoot, folder);
            if (!Directory.Exists(dir)) return Enumerable.Empty<string>();
            return Directory.GetFiles(dir).Where(f => textExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f);
        }

        // An asset object: not in the scene, no lifecycle; Instantiate puts a copy in the scene.
        internal static GameObject Template(string name, Type component)
        {
            Engine.assetDepth++;
            try
            {
                var go = new GameObject(name);
                if (component != null) go.AddComponent(component);
                return go;
            }
            finally { Engine.assetDepth--; }
        }
    }

    // The stand-in bundle format: a zip archive whose entries are the assets, by name without extension.
    public class AssetBundle : Object
    {
        readonly Dictionary<string, KeyValuePair<string, byte[]>> entries = new Dictionary<string, KeyValuePair<string, byte[]>>(StringComparer.OrdinalIgnoreCase);

        internal static AssetBundle FromZip(byte[] data)
        {
            try
            {
                var bundle = new AssetBundle();
                using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                    foreach (var e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        var ms = new MemoryStream();
                        using (var s = e.Open()) s.CopyTo(ms);
                        bundle.entries[Path.GetFileNameWithoutExtension(e.Name)] = new KeyValuePair<string, byte[]>(Path.GetExtension(e.Name).ToLowerInvariant(), ms.ToArray());
                    }
                return bundle;
            }
            catch (InvalidDataException) { Debug.LogError("The asset bundle can't be loaded: not a bundle"); return null; }
        }

        public Object Load(string name, Type type)
        {
            if (!entries.TryGetValue(name, out var entry)) return null;
            bool text = entry.Key == ".txt" || entry.Key == ".csv" || entry.Key == ".bytes" || entry.Key == ".xml" || entry.Key == ".json";
            if (text && type.IsAssignableFrom(typeof(TextAsset))) return TextAsset.From(name, entry.Value);
            if (!text && type.IsAssignableFrom(typeof(Texture2D))) return Texture2D.FromImage(name, entry.Value);
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return Resources.Template(name, type).GetComponent(type);
            if (type == typeof(GameObject)) return Resources.Template(name, null);
            return null;
        }

        /// <summary>
        /// The argument is ignored: only the bundle's entries are dropped and objects already
        /// loaded from it stay, unlike Unity, where true also destroys them.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) => entries.Clear();
    }
}
