// Stand-in for Unity's engine: Resources.Load from the output's Resources/ folder, and the assets it gives.
using System;
using System.IO;
using StbImageSharp;

namespace UnityEngine
{
    /// <summary>
    /// Finds a file by name without extension and builds the requested asset type; other types give
    /// null. Loading as Object always gives a TextAsset, where Unity returns the imported asset.
    /// </summary>
    public static class Resources
    {
        /// <summary>The file under Resources/ whose path without extension is the given one.</summary>
        internal static string Find(string path)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir))
                return null;
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
            {
                if (Path.GetFileNameWithoutExtension(file) == Path.GetFileName(full))
                    return file;
            }
            return File.Exists(full) ? full : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type type)
        {
            string file = Find(path);
            if (file == null)
                return null;
            Object asset;
            if (type == typeof(Texture2D) || type == typeof(Sprite))
            {
                Texture2D tex = new Texture2D(2, 2);
                if (!tex.LoadImage(File.ReadAllBytes(file)))
                    return null;
                // The sprite covers the whole image with a centred pivot and 100 pixels per unit,
                // whereas Unity uses the import settings.
                asset = type == typeof(Texture2D) ? tex : Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else if (type == typeof(AudioClip))
                asset = AudioClip.FromBytes(File.ReadAllBytes(file));
            else if (type == typeof(TextAsset) || type == typeof(Object))
                asset = new TextAsset(File.ReadAllBytes(file));
            else
                return null;
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        public TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public byte[] bytes
        {
            get { return m_Bytes; }
        }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(m_Bytes); }
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>Decodes a PNG or JPG; the texture takes the image's size.</summary>
        public bool LoadImage(byte[] data)
        {
            ImageResult image;
            try
            {
                image = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception)
            {
                return false;
            }
            // Only the size is kept and the decoded pixels are dropped, whereas Unity's texture
            // holds them.
            width = image.Width;
            height = image.Height;
            return true;
        }
    }

    public enum SpriteMeshType
    {
        FullRect,
        Tight,
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }
        public Vector4 border { get; private set; }

        /// <summary>pivot is given relative to the rect (0..1) and kept in pixels, as Unity does.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f, uint extrude = 0, SpriteMeshType meshType = SpriteMeshType.Tight, Vector4 border = default(Vector4))
        {
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit,
                border = border,
                name = texture.name,
            };
        }
    }
}
