/*
 * Checks two scene effect components on the test engine. The underwater caustics move the global
 * caustics texture on as frames pass. The rain drop effect is handed a source and a destination
 * image and draws one into the other through a material built on its shader.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The scene's effect components.</summary>
    public class SceneEffectTests : EngineTest
    {
        [Fact]
        public void UnderWaterCausticsMovesToTheNextTextureInTheShaderGlobals()
        {
            // Sixteen numbered textures, CausticsRender_0 to CausticsRender_15, are registered
            // under the resource path that the component loads from, each named so the asserts can
            // tell which one is set.
            for (int i = 0; i < 16; i++)
            {
                Resources.Register("Caustics3/CausticsRender_" + i, new Texture2D(64, 64) { name = "CausticsRender_" + i });
            }
            UnderWaterCaustics caustics = new GameObject("Water").AddComponent<UnderWaterCaustics>();
            caustics.causticCamera = new GameObject("CausticCamera", typeof(Camera)).GetComponent<Camera>();
            Frames(1, 0.05f);
            Assert.Equal("CausticsRender_1", Shader.GetGlobalTexture("_CausticTex2D").name);
            // A second 0.05 s frame moves the texture from number 1 to number 3, two steps on.
            Frames(1, 0.05f);
            Assert.Equal("CausticsRender_3", Shader.GetGlobalTexture("_CausticTex2D").name);
        }

        [Fact]
        public void RainDropEffectDrawsTheImageThroughItsMaterialIntoDestination()
        {
            RainDropEffect rain = new GameObject("Camera", typeof(Camera)).AddComponent<RainDropEffect>();
            rain.distortShader = Shader.Find("Custom/RainDrop");
            RenderTexture source = new RenderTexture(1920, 1080, 24, RenderTextureFormat.ARGB32);
            RenderTexture destination = new RenderTexture(1920, 1080, 24, RenderTextureFormat.ARGB32);
            // The camera hands its rendered image to its image effects.
            typeof(RainDropEffect).GetMethod("OnRenderImage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rain, new object[] { source, destination });
            // The destination records what was drawn into it and with which material, so both can
            // be compared with the source and the component's shader.
            Assert.Same(source, destination.blitSource);
            Assert.Same(rain.distortShader, destination.blitMaterial.shader);
        }
    }
}
