// Stand-in for UnityEngine.Texture, Texture2D and RenderTexture: sizes and formats kept, with the temporary pool; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        ARGBHalf = 2
    }

    public enum RenderTextureReadWrite
    {
        Default = 0,
        Linear = 1,
        sRGB = 2
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class RenderTexture : Texture
    {
        static readonly List<RenderTexture> _released = new List<RenderTexture>();

        public int depth { get; private set; }
        public RenderTextureFormat format { get; private set; }

        /// <summary>The stand-in's own (not a Unity API): what the last Graphics.Blit drew into this texture, and through which material (null: copied as it was).</summary>
        public Texture blitSource { get; internal set; }
        public Material blitMaterial { get; internal set; }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        /// <summary>A released texture of the same kind is handed out again, else a new one.</summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite = RenderTextureReadWrite.Default)
        {
            foreach (RenderTexture t in _released)
            {
                if (t.width == width && t.height == height && t.depth == depthBuffer && t.format == format)
                {
                    _released.Remove(t);
                    return t;
                }
            }
            return new RenderTexture(width, height, depthBuffer, format);
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (!_released.Contains(temp))
            {
                _released.Add(temp);
            }
        }
    }

    public partial class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
