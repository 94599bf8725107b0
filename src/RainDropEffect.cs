using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class RainDropEffect : PostEffectsBase
{
	public Shader distortShader = null;
	
	private Material distortMaterial = null;

	public override bool CheckResources () 
	{
		CheckSupport(false);

		distortMaterial = CheckShaderAndCreateMaterial(distortShader, distortMaterial);

		// Disables the effect when the shader or platform is unsupported.
		if (!isSupported)
			ReportAutoDisable ();
		return isSupported;
	}

	//  Called when the script is disabled, or the effect is removed.
	//  Destroy any created materials.
	void OnDisable () 
	{
		if (distortMaterial)
			DestroyImmediate (distortMaterial); 
	}
	
	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
		if (CheckResources()==false) {
			// Something went wrong - make the game visible
			Graphics.Blit (source, destination);
			return;
		} 

		// Quarter-size buffer: a 1920x1080 source gives 480x270.
		int rtW = source.width / 4;
		int rtH = source.height / 4;
        RenderTextureFormat format = RenderTextureFormat.ARGBHalf;
		RenderTexture flashi = RenderTexture.GetTemporary(rtW, rtH, 0, format);
		Graphics.Blit (source, destination, distortMaterial);
		RenderTexture.ReleaseTemporary (flashi);
	}	
}
