// Stand-in for UnityEngine's mesh parts (Mesh, CombineInstance, MeshFilter, Renderer, MeshRenderer, SkinnedMeshRenderer): they keep the state they are given and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];

        /// <summary>The meshes' vertex data (here their uvs) follow one another in the combined mesh.</summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
        {
            List<Vector2> uvs = new List<Vector2>();
            foreach (CombineInstance c in combine)
            {
                if (c.mesh != null)
                {
                    uvs.AddRange(c.mesh.uv);
                }
            }
            uv = uvs.ToArray();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    /// <summary>One material is kept per renderer: material and sharedMaterial are the same here.</summary>
    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; }

        public Material material
        {
            get { return sharedMaterial; }
            set { sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
    }
}
