/*
 * Renders actors into UI textures. Each CreateActorRTT fills in camera parameters and calls
 * CreateRTT, which builds a camera drawing every layer except UI into a pooled 512x512
 * RenderTexture; the texture is then assigned to the given UITexture. The camera and texture are
 * stored in two dictionaries keyed by actor id, and ClearRTT uses these to destroy the camera and
 * return the texture to the pool. Static helpers build and edit 32-bit layer masks.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActorPhoto : Singleton<ActorPhoto>
{
    /// <summary>
    /// Both maps share the same ids: CreateRTT registers an id in each, and ClearRTT removes it
    /// from each.
    /// </summary>
    public Dictionary<uint, Camera> renderCamera = new Dictionary<uint, Camera>();
    public Dictionary<uint, RenderTexture> renderTexture = new Dictionary<uint, RenderTexture>();

    public  void CreateShowPlayer()
    {
    }
    /// <summary>
    /// Creates three point lights as children of obj, so their fixed local offsets move with it.
    /// Colours are given as 0-255 values divided by 255 to get Unity's 0-1 range.
    /// </summary>
    protected void CreateLights(GameObject obj)
    {
        GameObject light1 = new GameObject("Light1", typeof(Light));
        GameObject light2 = new GameObject("Light2", typeof(Light));
        GameObject light3 = new GameObject("Light3", typeof(Light));


        Light floodLight1 = light1.GetComponent<Light>();
        Light floodLight2 = light2.GetComponent<Light>();
        Light floodLight3 = light3.GetComponent<Light>();


        floodLight1.transform.parent = obj.transform;
        floodLight2.transform.parent = obj.transform;
        floodLight3.transform.parent = obj.transform;

        floodLight1.type = LightType.Point;
        floodLight2.type = LightType.Point;
        floodLight3.type = LightType.Point;

        floodLight1.transform.localPosition = new Vector3(0.794f, 0.521f, 2.88f);
        floodLight1.transform.localEulerAngles = new Vector3(0, -180, 0);
        floodLight1.transform.localScale = new Vector3(0.87f, 0.87f, 1);
        floodLight1.range = 9.93f;
        floodLight1.intensity = 1.45f;
        floodLight1.bounceIntensity = 1;
        floodLight1.color = new Color(184f/255f, 145f/255f, 124f/255f);

        floodLight2.transform.localPosition = new Vector3(0.063f, -0.611f, 2.665f);
        floodLight2.transform.localEulerAngles = new Vector3(0, -180, 0);
        floodLight2.transform.localScale = new Vector3(0.87f, 0.87f, 1);
        floodLight2.range = 0.77f;
        floodLight2.intensity = 0.29f;
        floodLight2.bounceIntensity = 1;
        floodLight2.color = new Color(169f / 255f, 150f / 255f, 150f / 255f);

        floodLight3.transform.localPosition = new Vector3(-0.405f, 0.566f, 3.03f);
        floodLight3.transform.localEulerAngles = new Vector3(0, -180, 0);
        floodLight3.transform.localScale = new Vector3(0.87f, 0.87f, 1);

        floodLight3.range = 4.01f;
        floodLight3.intensity = 1.69f;
        floodLight3.bounceIntensity = 1;
        floodLight3.color = new Color(204f / 255f, 206f / 255f, 210f / 255f);

    }

    //清理
    public void Clear()
    {

    }


    ///CreateRender to texture actor
    ///录入到RTT
    public void CreateActorRTT(Transform obj, float distance , ActorParent actor , UITexture uiTex)
    {
        CameraParams velue  = new CameraParams();

        velue.width = 512;
        velue.height = 512;
        velue.fov = 45;

        velue.pos = obj.position;
        velue.localPos = Vector3.zero;
        velue.backColor = Color.clear;
        velue.euler = new Vector3(35f, 0f, 0f);
        // The aspect follows the UI texture, so 256x128 gives 2, while the render target stays
        // 512x512.
        velue.aspect = (float)uiTex.width / (float)uiTex.height;

        RenderTexture texture = CreateRTT(actor.id, velue);
        uiTex.mainTexture = texture;
    }


    public void CreateActorRTT(Vector3 lookPos, Vector3 euler, float distance, ActorParent actor, UITexture uiTex)
    {
        CameraParams velue = new CameraParams();

        velue.width = 512;
        velue.height = 512;
        velue.fov = 45;

        // Places the camera distance units behind lookPos along the view direction. For example,
        // euler (0,0,0), distance 5 and lookPos (0,1,0) give a camera at (0,1,-5) facing +z toward
        // the point.
        Quaternion rot = Quaternion.identity * Quaternion.Euler(euler);
        Vector3 pos = lookPos;
        pos -= rot * Vector3.forward * distance;
        velue.pos = pos;
        velue.localPos = pos;
        velue.backColor = Color.white;
        velue.euler = euler;
        velue.aspect = (float)uiTex.width / (float)uiTex.height;

        RenderTexture texture = CreateRTT(actor.id, velue);
        uiTex.mainTexture = texture;
    }

    public void ClearActorRTT(uint actorID, UITexture uiTex)
    {
        ClearRTT(actorID);
        uiTex.mainTexture = null;
    }

    public void SetActorRTT(uint actorID, UITexture uiTex, bool isWork)
    {
    }
    public static int OnlyIncluding(params int[] layers)
    {
        return MakeMask(layers);
    }

    /// <summary>
    /// Inverts the mask, so EverythingBut(5) has every bit set except bit 5; with no layers, all
    /// bits are set.
    /// </summary>
    public static int EverythingBut(params int[] layers)
    {
        return ~MakeMask(layers);
    }

    /// <summary>
    /// layer &amp; 31 keeps the shift within 0-31. Layer 5 sets 1&lt;&lt;5 = 32, and an empty list
    /// gives 0.
    /// </summary>
    public static int MakeMask(params int[] layers)
    {
        int mask = 0;
        foreach (int layer in layers)
        {
            mask |= 1 << (layer & 31);
        }
        return mask;
    }

    public static int AddMask(int mask, params int[] layers)
    {
        int newmask = mask;
        foreach (int layer in layers)
        {
            newmask |= 1 << (layer & 31);
        }
        return newmask;
    }

    public static int RemoveMask(int mask, params int[] layers)
    {
        int newmask = mask;
        foreach (int layer in layers)
        {
            newmask &= ~(1 << (layer & 31));
        }
        return newmask;
    }

    public RenderTexture CreateRTT(uint actorID, CameraParams cameraParam)
    {
        GameObject renderObj = new GameObject("RenderCamera", typeof(Camera));
        Camera camera = renderObj.GetComponent<Camera>();

        camera.transform.localPosition = cameraParam.localPos;
        camera.transform.localScale = Vector3.one;
        camera.transform.localEulerAngles = Vector3.one;

        camera.transform.position = cameraParam.pos;
        camera.transform.eulerAngles = cameraParam.euler;
        camera.backgroundColor = cameraParam.backColor;
        // NameToLayer returns -1 for an unknown name, and & 31 turns that into bit 31.
        camera.cullingMask = EverythingBut(LayerMask.NameToLayer("UI"));
        camera.fieldOfView = cameraParam.fov;
        camera.depth = 1;
        camera.aspect = cameraParam.aspect;
        camera.clearFlags = CameraClearFlags.SolidColor;

        camera.nearClipPlane = 0.05f;
        camera.farClipPlane = 500.0f;

        // GetTemporary takes the texture from Unity's pool, so it must go back through
        // ReleaseTemporary in ClearRTT rather than through Destroy.
        RenderTexture texture = RenderTexture.GetTemporary(cameraParam.width, cameraParam.height, 24, RenderTextureFormat.ARGB32, RenderTextureReadWrite.sRGB);
        camera.targetTexture = texture;

        // Dictionary.Add throws on an existing key, so ClearRTT must run for an actor id before
        // another CreateRTT for the same id.
        renderTexture.Add(actorID, texture);
        renderCamera.Add(actorID, camera);

        return texture;
    }
    public void ClearRTT(uint roleID)
    {
        Camera camera = null;
        // Unknown ids are skipped in both maps, so a second call for the same id finds nothing and
        // does nothing.
        if (renderCamera.TryGetValue(roleID, out camera))
        {
            renderCamera.Remove(roleID);
            GameObject.Destroy(camera.gameObject);
        }

        RenderTexture texture = null;
        if (renderTexture.TryGetValue(roleID, out texture))
        {
            if (texture != null)
            {
                RenderTexture.ReleaseTemporary(texture);
            }
            renderTexture.Remove(roleID);
        }
    }
}
