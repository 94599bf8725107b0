/*
 * Holds the battle scene's objects and resets the battle singletons in a fixed order. Each object
 * is looked up by scene name or path only while its field is null, so later calls reuse the first
 * references. Update forwards each frame to rod, UI, camera and fish.
 */
using UnityEngine;

public class VBattle : LSingleton<VBattle>
{
    public GameObject FishRodObj;
    public GameObject MainCamera;
    public GameObject BattlePanel;
    public GameObject EffectPanel;
    public GameObject FishCamera;

    public DistortWaterEffect waterEffect;

    private int mainCameraMask;
    private int fishCameraMask;

    private bool isInit = false;

    public void InitData()
    {
        if (FishRodObj == null)
        {
            FishRodObj = GameObject.Find("FishRod");
        }
        if (MainCamera == null)
        {
            MainCamera = GameObject.Find("Main Camera");
        }
        if (BattlePanel == null)
        {
            BattlePanel = GameObject.Find("UI Root/Camera/Panel");
        }
        if (FishCamera == null)
        {
            FishCamera = GameObject.Find("FishCamera");
        }
        if (EffectPanel == null)
        {
            EffectPanel = GameObject.Find("effect");
        }

        if (waterEffect == null)
        {
            // waterEffect comes from FishCamera, so FishCamera must be found first; the effect is
            // disabled at every reset.
            waterEffect = FishCamera.GetComponent<DistortWaterEffect>();
        }

        if (waterEffect != null)
        {
            waterEffect.enabled = false;
        }

        // The culling masks are recorded on the first call and written back on later ones. This
        // removes the layer VFish adds while a fish is shown.
        if (!isInit)
        {
            isInit = true;
            mainCameraMask = MainCamera.GetComponent<Camera>().cullingMask;
            fishCameraMask = FishCamera.GetComponent<Camera>().cullingMask;
        }
        else
        {
            MainCamera.GetComponent<Camera>().cullingMask = mainCameraMask;
            FishCamera.GetComponent<Camera>().cullingMask = fishCameraMask;
        }

        // UIBattle.InitData is reached from here on every restart, after EBattle and VFishRod.
        LSingleton<EBattle>.Instance.InitData();
        LSingleton<VFishRod>.Instance.InitData();
        LSingleton<UIBattle>.Instance.InitData();

        LSingleton<VCamera>.Instance.InitData();

        LSingleton<VFish>.Instance.InitData();
    }

    public void Update()
    {
        LSingleton<VFishRod>.Instance.Update();
        LSingleton<UIBattle>.Instance.Update();

        LSingleton<VCamera>.Instance.Update();

        LSingleton<VFish>.Instance.Update();
    }

}
