/*
 * Keeps a static table with two floats per FairyGUI BlendMode. Apply writes the pair into a
 * material's _BlendSrcFactor and _BlendDstFactor properties. Override replaces a pair, which
 * affects later Apply calls but not materials already set.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace FairyGUI
{
    public class BlendModeUtils
    {
        /// <summary>
        /// Pairs are indexed by (int)blendMode * 2; for example, mode value 2 reads Factors[4] and
        /// Factors[5].
        /// </summary>
        static float[] Factors = new float[]{
                5, 10,
                1, 1,
                5, 1,
                2, 10,
                1, 6,
                0, 10,
                0, 5,
                8, 7,
                1, 0,
                5, 10,
                5, 10,
                5, 10
        };

        public static void Apply(Material mat, BlendMode blendMode)
        {
            int factorId = (int)blendMode * 2;
            mat.SetFloat("_BlendSrcFactor", Factors[factorId]);
            mat.SetFloat("_BlendDstFactor", Factors[factorId + 1]);
        }

        public static void Override(BlendMode blendMode, UnityEngine.Rendering.BlendMode srcFactor, UnityEngine.Rendering.BlendMode dstFactor)
        {
            int factorId = (int)blendMode * 2;
            // The Unity blend enums are stored as their integer values, so they fit the same float
            // slots Apply reads.
            Factors[factorId] = (int)srcFactor;
            Factors[factorId + 1] = (int)dstFactor;
        }
    }
}
