/*
 * Animates underwater caustics through global shader state. At start it caches every Texture2D
 * under a Resources folder by asset name. Each frame it picks the texture named CausticsRender_
 * plus an index and publishes it as _CausticTex2D, together with a matrix from causticCamera and a
 * parameter vector. The texture is published again only when the index changes, while the matrix
 * and parameters are pushed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnderWaterCaustics : MonoBehaviour
{
    public Camera causticCamera;
    public string texture2DPath = "Caustics3";
    public GameObject currentCamera;


    public float causticCos;

    private Texture2D curCaustic2DTex;

    private int curTextureIdx;

    private int lastTextureIdx;

    private Texture2D curCaustic3DTex;

    public int causticCount = 16;

    public float causticSpeed = 30;

    public float causticScale = 0.5f;

    public float causticStrength = 0.4f;

    public float cosWaveSpeed = 0.2f;

    public float sinWaveSpeed = 0.3f;

    public float cosWaveRange = 0.3f;

    public float sinWaveRange = 0.2f;

    public float causticSin = 0.14944f;

    private Vector4 causticParams = Vector4.zero;

    // Dictionary
    private System.Collections.Generic.Dictionary<string, Texture2D> causticTextures = new System.Collections.Generic.Dictionary<string, Texture2D>();

    // Start is called before the first frame update
    void Start()
    {
        // 2D
        Load2DTextures();

        curTextureIdx = 0;
        lastTextureIdx = 0;
        causticTextures.TryGetValue("CausticsRender_" + (curTextureIdx).ToString(), out curCaustic2DTex);
        //set params
        Shader.SetGlobalTexture("_CausticTex2D", curCaustic2DTex);
        UpdatePerFrameParameter();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateCaustic();
    }

    private bool Load2DTextures()
    {
        Object[] assetArr = Resources.LoadAll(texture2DPath, typeof(Texture2D));
        if (assetArr == null)
            return false;

        if (assetArr.Length <= 0)
            return false;

        //cache
        for (int i = 0; i < assetArr.Length; i++)
        {
            // Dictionary.Add throws if two loaded assets share a name.
            causticTextures.Add(assetArr[i].name, assetArr[i] as Texture2D);
        }

        return true;
    }

    void UpdateCaustic()
    {
        UpdateCaustic2DTexture();
        UpdatePerFrameParameter();
    }

    void UpdateCaustic2DTexture()
    {

        float time = Time.time;
        // The index advances causticSpeed times a second and wraps at causticCount. Example: at
        // 1.1 seconds with speed 30 and count 16, 33 % 16 gives frame 1.
        curTextureIdx = (int)(time * causticSpeed) % causticCount;
        if (lastTextureIdx != curTextureIdx)
        {

            // If no texture has that name, curCaustic2DTex and the global texture both become
            // null.
            causticTextures.TryGetValue("CausticsRender_" + (curTextureIdx).ToString(), out curCaustic2DTex);
            lastTextureIdx = curTextureIdx;
            Shader.SetGlobalTexture("_CausticTex2D", curCaustic2DTex);
        }
    }

    void UpdatePerFrameParameter()
    {
        // causticCamera must be assigned, because this also runs from Start.
        Matrix4x4 localToWorldMatrix = causticCamera.transform.localToWorldMatrix;
        Matrix4x4 worldToCameraMatrix = causticCamera.worldToCameraMatrix;//	The matrix that transforms from world space to camera space.

        Matrix4x4 causticVPMatrix = localToWorldMatrix * worldToCameraMatrix;
        Shader.SetGlobalMatrix("_CausticMat", causticVPMatrix);
        Shader.SetGlobalFloat("_COS_0_15F", causticCos);
        Shader.SetGlobalFloat("_SIN_0_15F", causticSin);

        // x and y swing over time around their range offsets; for example, x moves between
        // cosWaveRange - 1 and cosWaveRange + 1.
        causticParams.x = Mathf.Cos(Time.time * cosWaveSpeed) + cosWaveRange;
        causticParams.y = Mathf.Sin(Time.time * sinWaveSpeed) + sinWaveRange;

        causticParams.z = causticScale;
        causticParams.w = causticStrength;
        Shader.SetGlobalVector("_CausticParames", causticParams);

    }
}
