/*
 * Runs the fishing round's UI side and decides how the round ends. InitData registers three static
 * click wrappers with Lua once per process. On every call it also resets the round flags and
 * re-sends the Lua buttons. Lua then calls the wrappers, which take this UIBattle off the Lua
 * stack and run the start, pull or return handler. A start click plays the cast animations and
 * requests a forced throw, and the answer fills EBattle with the fish through startFishThrow. A
 * pull click reads VFishRod and EBattle to pick win or loss and its animations; returning restarts
 * the round after 0.2 seconds through VBattle.InitData, which calls InitData here again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using LuaFramework;
using DG.Tweening;

public class UIBattle : LSingleton<UIBattle>
{
    #region UI对象(所有的UI对象都要用GameObject类型,否则会出现找不到这些UI组件的错误)
    #region 这是一个按钮
    private GameObject StartButton;
    private GameObject PullButton;
    private GameObject TriggerTipLabel;
    private GameObject ZoomInSprite;
    private GameObject CenterBtnEffert;
    /// <summary>
    /// Cleared by InitData and set at the end of every pull click, whichever branch ran, so it
    /// tells whether this round's pull has happened.
    /// </summary>
    public bool IsHasPushRod;
    /// <summary>
    /// Set only on a pull that found m_iFishRodPeramt equal to 1; ShowBattleResult passes it into
    /// the failure tip lookup.
    /// </summary>
    public bool IsLookSucc;
    #endregion
    #endregion

    public static UIBattle instance
    {
        get { return Instance; }
    }

    /// <summary>
    /// A button of the Lua fight UI: Lua calls its onClick with this UIBattle.
    /// </summary>
    public class LuaButton
    {
        public LuaCSFunction onClick;
    }

    public LuaButton BTN_Main = new LuaButton();
    public LuaButton BTN_Throw = new LuaButton();
    public LuaButton BTN_Hook = new LuaButton();
    /// <summary>
    /// Holds 1 after a forced throw request and 0 otherwise; only the request sets it, not the
    /// answer.
    /// </summary>
    private float throwForce;

    //------------------- Main ------------------//

    private static bool initLua = false;
    /// <summary>
    /// initLua is static, so the wrappers are registered once, with the instance of the first call.
    /// The flags and Lua bindings below are redone on each call, including each restart through
    /// VBattle.InitData.
    /// </summary>
    public void InitData()
    {
        if (!initLua)
        {
            BattleMsgForLua.initBtnEvent(OnClickStartFun, OnClickGetUpFun, OnRetrunBackFailFun, this);

            initLua = true;
        }

        IsHasPushRod = false;
        IsLookSucc = false;
        bindData();//绑定UI对象
        bindEvent();//绑定事件
    }


    private void bindData()
    {
    }


    private void bindEvent()
    {
        UnityEngine.Debug.Log("UIBattle bindEvent");
        // Lua's initBtn gets the three onClick delegates first, then InitUIClass hands this
        // instance to BattleUtils.setUIClass.
        LuaUtil.LuaCall(UIBattleMgr.FIGHT_FUN, "initBtn", BTN_Main.onClick, BTN_Throw.onClick, BTN_Hook.onClick);

        InitUIClass();
    }

    public void DoShowLuaUI()
    {
        Main.Indance.StartCoroutine(DoDelayShowLuaUI());
    }

    private IEnumerator DoDelayShowLuaUI()
    {
        // After the 0.2 second wait, Lua's fightFun receives initClass with this instance, and
        // only then is the start button shown (BtnState 1); Main.Indance hosts the coroutine.
        yield return new WaitForSeconds(0.2f);

        LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
        LuaFunction LuaShowUIFun = lm.lua.GetFunction("BattleUtils.fightFun", true);
        LuaShowUIFun.Call("initClass", this);

        BattleMsgForLua.SetBtnState((int)BtnState.startShow);
    }



    private void InitUIClass()
    {
        LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
        LuaFunction LuaSetUIClassFun = lm.lua.GetFunction("BattleUtils.setUIClass", true);
        LuaSetUIClassFun.Call(this);
    }


    /// <summary>
    /// Lua entry for the start click. It expects exactly one argument, the UIBattle; CheckArgsCount
    /// or CheckObject throw on anything else, and the catch turns that exception into a Lua error
    /// through toluaL_exception instead of letting it escape the callback. It returns 0 Lua
    /// results.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnClickStartFun(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            UIBattle lo = (UIBattle)ToLua.CheckObject(L, 1, typeof(UIBattle));
            lo.OnClickStart();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Same checks and error path as OnClickStartFun, for the pull click.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnClickGetUpFun(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            UIBattle lo = (UIBattle)ToLua.CheckObject(L, 1, typeof(UIBattle));
            lo.OnClickGetUp();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    public void Update()
    {
    }


    private void OnClickStart()
    {
        Debug.Log("OnClickStart");

        // With equipment missing the click does nothing: no animation, button change or throw.
        if (BattleMsgForLua.NotAllEquip())//如果所有的装备都还没装备，返回
        {
            Debug.Log("-------------------");
            return;
        }

        // The order is cast animations, start button hidden (BtnState 2), sound, then the forced
        // throw request, so the visuals start before any answer comes back.
        LSingleton<VFishRod>.Instance.SetAnimationState(VFishRod.Start_Trigger);
        LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Start_Trigger);
        BattleMsgForLua.SetBtnState((int)BtnState.startHide);
        LUACallCS.audioCtrl.PlayOneShotSound(BattleMsgForLua.getSoundRes(9));//play throw rod sound

        BattleMsgForLua.throwRod(true);
    }

    /// <summary>
    /// Asks the server (through Lua) for the throw; the answer comes back through
    /// BattleMsgForLua.throwRodCallback. A forced cast goes out at full force.
    /// </summary>
    public void throwRod(bool isForce)
    {
        throwForce = isForce ? 1f : 0f;
        LuaUtil.LuaCall(UIBattleMgr.FIGHT_FUN, "throwRod", isForce);
    }

    public float GetThrowForce()
    {
        return throwForce;
    }

    // The throw was refused: the rod and camera go back and the round starts again.
    public void stopFishThrow()
    {
        ReturnToStart();
    }

    /// <summary>
    /// The throw was answered with the fish that will bite (its type also picks the float and the
    /// rod's clips) and the frame at which it robs the bait (0: it waits for the float).
    /// </summary>
    public void startFishThrow(FishType fishType, int fishbaitrob)
    {
        // One value fills four EBattle fields. A fish type whose int value is 3 sets FirstFishId,
        // FishRod and FishScale all to 3, and VFish later sizes the loaded model by the cube root
        // of that FishScale.
        LSingleton<EBattle>.Instance.FishType = fishType;
        LSingleton<EBattle>.Instance.FirstFishId = (int)fishType;
        LSingleton<EBattle>.Instance.FishRod = (int)fishType;
        LSingleton<EBattle>.Instance.FishScale = (int)fishType;
        VFishRod.robNum = fishbaitrob;
    }

    // Asks the server (through Lua) to hook the fish; the answer comes back through
    // BattleMsgForLua.hookFishCallback.
    public void hookFish(bool isForce)
    {
        LuaUtil.LuaCall(UIBattleMgr.FIGHT_FUN, "hookFish", isForce);
    }

    // The hook was refused: the round is lost whatever the pull showed.
    public void stopFishCatch()
    {
        LSingleton<EBattle>.Instance._BattleResult = EBattle.BattleResult.Lost;
        LSingleton<EBattle>.Instance._FishingState = EBattle.FishingState.Fail;
    }

    // The hook was granted: the catch that the pull showed stands.
    public void startFishCatch(int fishbaitrob)
    {
        Debug.Log("startFishCatch " + fishbaitrob);
    }

    /// <summary>
    /// A bite that was not caught in its window gets text 0x7d4; a fish that was hooked and got
    /// away gets the text on how its type takes the bait.
    /// </summary>
    public string getFishingTips(FishType fishType, int energy, int baitrob, bool isCatch)
    {
        return isCatch ? BattleMsgForLua.getFishRodRob((int)fishType) : LanguageTemplateMgr.GetText(0x7d4);
    }

    // The float effect has played: Lua shows the float's tip.
    public void ShowFloat(int floatId)
    {
        LuaUtil.LuaCall(UIBattleMgr.FIGHT_FUN, "ShowFloat", floatId);
    }

    public void ShowPullUpButton()
    {
        // BtnState 3 shows the pull button that OnClickGetUp answers.
        BattleMsgForLua.SetBtnState((int)BtnState.endShow);
    }

    private void OnClickGetUp()
    {
        Debug.Log("OnClickGetUp");

        // The float and in-water objects are hidden only when VFishRod has them; either may be
        // null.
        if (LSingleton<VFishRod>.Instance.FishFloatObj != null)
        {
            LSingleton<VFishRod>.Instance.FishFloatObj.SetActive(false);
        }

        if (LSingleton<VFishRod>.Instance.InWater != null)
        {
            LSingleton<VFishRod>.Instance.InWater.SetActive(false);
        }

        // Every pull hides the pull button (BtnState 4) and starts the rod pull and camera zoom
        // out before the result is decided.
        BattleMsgForLua.SetBtnState((int)BtnState.endHide);
        LSingleton<VFishRod>.Instance.SetAnimationState(VFishRod.Pull_Trigger);
        LSingleton<VCamera>.Instance.SetAnimationState(VCamera.ZoomOut_Trigger);

        // m_iFishRodPeramt equal to 1 is the only way to a win. With 1 and state Succ or Double,
        // the result is Win, hookFish(true) is sent and the fish loads. With 1 and BiteHookFail,
        // the result is Lost and the rod's BiteHookFail clip is triggered after the LookSucc ones.
        if (LSingleton<VFishRod>.Instance.m_iFishRodPeramt == 1)
        {
            LUACallCS.audioCtrl.PlayOneShotSound(BattleMsgForLua.getSoundRes(10));
            LuaUtil.LuaCall("DeviceManager.shake", 1000);
            LSingleton<VFishRod>.Instance.SetAnimationState(VFishRod.LookSucc_Trigger);
            LSingleton<VCamera>.Instance.SetAnimationState(VCamera.LookSucc_Trigger);

            IsLookSucc = true;
            if (LSingleton<EBattle>.Instance._FishingState == EBattle.FishingState.Succ ||
            LSingleton<EBattle>.Instance._FishingState == EBattle.FishingState.Double)
            {
                LSingleton<EBattle>.Instance._BattleResult = EBattle.BattleResult.Win;
                LSingleton<VFishRod>.Instance.SetAnimationState(VFishRod.Win_Trigger);
                BattleMsgForLua.hookFish(true);
                // The model is picked by FirstFishId and loaded in a coroutine, so the fish
                // appears only once VFish.LoadFish has read its asset bundle.
                Main.Indance.StartCoroutine(LSingleton<VFish>.Instance.LoadFish(BattleMsgForLua.getFishModel(LSingleton<EBattle>.Instance.FirstFishId)));
            }
            else
            {
                LSingleton<EBattle>.Instance._BattleResult = EBattle.BattleResult.Lost;
                BattleMsgForLua.hookFish(false);
                // States other than the five named below still give Lost and hookFish(false), but
                // no extra rod or camera trigger.
                if (LSingleton<EBattle>.Instance._FishingState == EBattle.FishingState.PullFishFail ||
                LSingleton<EBattle>.Instance._FishingState == EBattle.FishingState.HookFishFail)
                {
                    LSingleton<VFishRod>.Instance.SetAnimationState(VFishRod.Fail_Trigger);
                }
                else if (LSingleton<EBattle>.Instance._FishingState == EBattle.FishingState.BiteHookFail)
                {
                    LSingleton<VFishRod>.Instance.SetAnimationState(VFishRod.BiteHookFail_Trgger);
                }
                else if (LSingleton<EBattle>.Instance._FishingState == EBattle.FishingState.FishChooseFail ||
                LSingleton<EBattle>.Instance._FishingState == EBattle.FishingState.Fail)
                {
                    LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Lost_Trigger);
                    LSingleton<VFishRod>.Instance.SetAnimationState(VFishRod.Lost_Trigger);
                }
            }
        }
        else
        {
            // When m_iFishRodPeramt is not 1, the round is always lost whatever EBattle's state
            // is, and IsLookSucc stays false.
            LSingleton<EBattle>.Instance._BattleResult = EBattle.BattleResult.Lost;
            BattleMsgForLua.hookFish(false);

            LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Lost_Trigger);
            LSingleton<VFishRod>.Instance.SetAnimationState(VFishRod.Lost_Trigger);
        }
        Debug.Log("55555555555555555555555");
        Debug.Log(LSingleton<EBattle>.Instance._BattleResult);

        IsHasPushRod = true;
    }

    /// <summary>
    /// A win shows with no tip and EBattle's FishScale. A loss shows with size 0 and a tip built
    /// from VFishRod's fishId and fishRod, the fishing state as an int and IsLookSucc.
    /// </summary>
    public void ShowBattleResult()
    {
        if (LSingleton<EBattle>.Instance._BattleResult == EBattle.BattleResult.Win)
        {
            BattleMsgForLua.showBattleResult(true, string.Empty, LSingleton<EBattle>.Instance.FishScale);
        }
        else
        {
            int fishing_state = (int)LSingleton<EBattle>.Instance._FishingState;
            BattleMsgForLua.showBattleResult(false, BattleMsgForLua.getFishingTips(VFishRod.fishId, VFishRod.fishRod, fishing_state, IsLookSucc), 0);
        }
    }

    private void OnRetrunBackWin(GameObject sender, bool isPressed)
    {
        Debug.Log("OnRetrunBackWin");

        LSingleton<VFishRod>.Instance.SetAnimationState(VFishRod.Exit_Trigger);
        LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Exit_Trigger);
        LSingleton<VFish>.Instance.SetAnimationState(VFish.Exit_Trigger);
        Main.Indance.StartCoroutine(StartInit());
    }
    /// <summary>
    /// Same steps as OnRetrunBackWin: exit triggers on rod, camera and fish together, then the
    /// delayed restart in StartInit.
    /// </summary>
    public void ReturnToStart()
    {
        Debug.Log("ReturnToStart");

        LSingleton<VFishRod>.Instance.SetAnimationState(VFishRod.Exit_Trigger);
        LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Exit_Trigger);
        LSingleton<VFish>.Instance.SetAnimationState(VFish.Exit_Trigger);
        Main.Indance.StartCoroutine(StartInit());
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnRetrunBackFailFun(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            UIBattle lo = (UIBattle)ToLua.CheckObject(L, 1, typeof(UIBattle));
            lo.OnRetrunBackFail();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Unlike ReturnToStart, it plays no exit triggers and goes straight to the delayed restart.
    /// </summary>
    private void OnRetrunBackFail()
    {
        Debug.Log("OnRetrunBackFail");
        Main.Indance.StartCoroutine(StartInit());
    }

    private IEnumerator StartInit()
    {
        yield return new WaitForSeconds(0.2f);
        // VBattle.InitData resets EBattle and every view, this class included, before the result
        // is set to None here, so the new round always starts with result None.
        LSingleton<VBattle>.Instance.InitData();
        LSingleton<EBattle>.Instance._BattleResult = EBattle.BattleResult.None;
        PlayZoomIn();
    }


    /// <summary>
    /// Passed as ints to BattleMsgForLua.SetBtnState: 1 and 2 show and hide the start button, and 3
    /// and 4 the pull button, as DoDelayShowLuaUI, OnClickStart, ShowPullUpButton and OnClickGetUp
    /// use them.
    /// </summary>
    private enum BtnState : int
    {
        startShow = 1,
        startHide = 2,
        endShow = 3,
        endHide = 4
    }


    public void PlayZoomIn()
    {
    }
}
