/*
 * Loads the caught fish from an asset bundle, then sizes it, places it at the scene's fish marker
 * and drives its Animator. InitData hides the marker, destroys the last round's fish and clears
 * isChange. UIBattle starts LoadFish on a win. Update keeps the fish on the marker and, the first
 * time it rises above y 0, adds layer 13 to the main camera's mask, which VBattle.InitData later
 * restores.
 */
using UnityEngine;
using System.Collections;

public class VFish : LSingleton<VFish>
{
    private GameObject TempFish;
    public GameObject FishObj;
    private GameObject FishModelObj;
    public Animator _Animator;
    private Camera mainCamera;

    public static readonly string Out_Trigger = "Out";
    public static readonly string Show1_Trigger = "Show1";
    public static readonly string Show2_Trigger = "Show2";
    public static readonly string Show3_Trigger = "Show3";
    public static readonly string Exit_Trigger = "Exit";

    private bool isChange;

    public float FishScale
    {
        get { return LSingleton<EBattle>.Instance.FishScale; }
    }

    public void InitData()
    {
        if (TempFish == null)
        {
            TempFish = GameObject.Find("fish");
        }
        TempFish.SetActive(false);

        if (FishObj != null)
        {
            // Unity's equality treats a destroyed object as null, so Update's check skips the old
            // fish afterwards.
            Object.Destroy(FishObj);
        }

        if (mainCamera == null)
        {
            mainCamera = LSingleton<VBattle>.Instance.MainCamera.GetComponent<Camera>();
        }

        isChange = false;
    }

    public IEnumerator LoadFish(string modelName)
    {
        Debug.Log("sssssssssssssssssssssssss");
        // The path is the resource root + "/source/" + modelName + ".unity3d", and the prefab
        // inside must carry the same name.
        AssetBundleCreateRequest bundle = AssetBundle.LoadFromFileAsync(BELMEZA.ResManager.getResPath() + "/source/" + modelName + ".unity3d");

        yield return bundle;

        GameObject obj = bundle.assetBundle.LoadAsset(modelName) as GameObject;

        FishObj = Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        // Unload(false) frees the bundle but keeps the loaded assets, so the instantiated fish
        // keeps its meshes and materials.
        bundle.assetBundle.Unload(false);

        Debug.Log("eeeeeeeeeeeeeeeeeee");

        // The scale is 7.5 times the cube root of FishScale: FishScale 8 gives 2 and a scale of
        // 15, FishScale 1 gives 7.5, and 0 gives a zero-size fish.
        float scaleTime = Mathf.Pow(FishScale, 1 / 3f);
        Debug.Log("==== FishScale " + FishScale);
        Debug.Log("==== scaleTime " + scaleTime);

        FishObj.transform.Rotate(new Vector3(0, 90, 0));
        FishObj.transform.position = TempFish.transform.position;
        FishObj.transform.localScale = Vector3.one * (7.5f * scaleTime);
        // The prefab needs a child named Model that carries the Animator; the Out trigger is set
        // as soon as it is found.
        FishModelObj = FishObj.transform.FindChild("Model").gameObject;
        _Animator = FishModelObj.GetComponent<Animator>();
        SetAnimationState(Out_Trigger);
    }

    public void ResetTrigger()
    {
        _Animator.ResetTrigger(Exit_Trigger);
        _Animator.ResetTrigger(Out_Trigger);
        _Animator.ResetTrigger(Show1_Trigger);
        _Animator.ResetTrigger(Show2_Trigger);
        _Animator.ResetTrigger(Show3_Trigger);
    }

    public void Update()
    {
        if (FishObj != null)
        {
            FishObj.transform.position = TempFish.transform.position;

            if (!isChange)
            {
                if (FishObj.transform.position.y > 0)
                {
                    isChange = true;

                    if (mainCamera != null)
                    {
                        // 2 to the 13th is 8192, the bit for layer 13. Adding sets that bit only
                        // while it is clear, and isChange keeps this to one add per round.
                        mainCamera.cullingMask += (int)Mathf.Pow(2, 13);
                    }
                }
            }
        }

    }

    public void SetAnimationState(string triggerStr)
    {
        _Animator.SetTrigger(triggerStr);
    }

    public void ResetShowState()
    {
        if (_Animator == null)
        {
            return;
        }

        // Random.Range with ints excludes the maximum, so index is 1, 2 or 3 and the default case
        // is never taken. Each case sets one Show trigger and clears the other two, so only one is
        // pending.
        int index = Random.Range(1, 4);

        switch (index)
        {
            case 1:
                _Animator.SetTrigger(Show1_Trigger);
                _Animator.ResetTrigger(Show2_Trigger);
                _Animator.ResetTrigger(Show3_Trigger);
                break;
            case 2:
                _Animator.ResetTrigger(Show1_Trigger);
                _Animator.SetTrigger(Show2_Trigger);
                _Animator.ResetTrigger(Show3_Trigger);
                break;
            case 3:
                _Animator.ResetTrigger(Show1_Trigger);
                _Animator.ResetTrigger(Show2_Trigger);
                _Animator.SetTrigger(Show3_Trigger);
                break;
            default:
                _Animator.SetTrigger(Show1_Trigger);
                _Animator.ResetTrigger(Show2_Trigger);
                _Animator.ResetTrigger(Show3_Trigger);
                break;
        }
    }
}
