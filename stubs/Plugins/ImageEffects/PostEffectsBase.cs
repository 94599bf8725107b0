// Stand-in for UnityStandardAssets.ImageEffects.PostEffectsBase: the base of camera image effects; checks that the device and the effect's shader support it and makes its material.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class PostEffectsBase : MonoBehaviour
    {
        protected bool isSupported = true;

        /// <summary>This device supports image effects, with or without a depth texture.</summary>
        protected bool CheckSupport(bool needDepth)
        {
            isSupported = true;
            return isSupported;
        }

        /// <summary>The given material when it already uses the shader, else a new one; without a shader the effect is not supported.</summary>
        protected Material CheckShaderAndCreateMaterial(Shader s, Material m2Create)
        {
            if (s == null)
            {
                isSupported = false;
                return null;
            }
            if (m2Create != null && m2Create.shader == s)
            {
                return m2Create;
            }
            return new Material(s) { hideFlags = HideFlags.DontSave };
        }

        protected void ReportAutoDisable()
        {
            Debug.LogWarning(ToString() + ": image effect not supported, disabled");
            enabled = false;
        }

        public virtual bool CheckResources()
        {
            return isSupported;
        }
    }
}
