// Stand-in for UnityEngine.Graphics: Blit draws nothing; a destination texture keeps what was drawn into it and through which material.
namespace UnityEngine
{
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
            Blit(source, dest, null);
        }

        /// <summary>A null destination is the screen, which keeps nothing.</summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            if (dest != null)
            {
                dest.blitSource = source;
                dest.blitMaterial = mat;
            }
        }
    }
}
