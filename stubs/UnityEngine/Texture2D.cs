// Stand-in for UnityEngine.Texture2D's pixels and TextureFormat: a texture keeps its pixels; ReadPixels reads the stand-in's blank
// (black) screen; EncodeToJPG writes the pixels plainly as a binary PPM ("P6 width height 255", RGB rows from the top), not JPEG.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3
    }

    public partial class Texture2D : Texture
    {
        Color[] _pixels;

        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            _pixels = new Color[width * height];
        }

        /// <summary>Copies the screen's rectangle to (destX, destY); the screen is blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    SetPixel(destX + x, destY + y, Color.black);
                }
            }
        }

        public void Apply()
        {
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height)
            {
                _pixels[y * width + x] = color;
            }
        }

        Color GetPixel(int x, int y)
        {
            return _pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        }

        /// <summary>The colour at normalized (u, v), interpolated between the four nearest pixels.</summary>
        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * width - 0.5f, y = v * height - 0.5f;
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            float fx = x - x0, fy = y - y0;
            Color bottom = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx);
            Color top = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
            return Color.Lerp(bottom, top, fy);
        }

        public byte[] EncodeToJPG()
        {
            MemoryStream m = new MemoryStream();
            byte[] head = Encoding.ASCII.GetBytes("P6\n" + width + " " + height + "\n255\n");
            m.Write(head, 0, head.Length);
            for (int y = height - 1; y >= 0; y--)
            {
                for (int x = 0; x < width; x++)
                {
                    Color c = _pixels[y * width + x];
                    m.WriteByte((byte)(Mathf.Clamp01(c.r) * 255));
                    m.WriteByte((byte)(Mathf.Clamp01(c.g) * 255));
                    m.WriteByte((byte)(Mathf.Clamp01(c.b) * 255));
                }
            }
            return m.ToArray();
        }
    }
}
