/*
 * Static bridge that Lua calls to run the fishing battle screen: starting throws and hooks,
 * reporting their results back, and fetching per-fish-type texts, sound names and result messages.
 * Action calls forward to the UIBattle.instance singleton. Result callbacks either stop the action
 * or record data on UIBattleMgr.Instance and then start it. showBattleResult reads fish type,
 * energy, bait values and bait name through UIBattleMgr getters to build victory and failure
 * displays. The lookups map fish types 2 to 11 (plus 14 in getFishType) to text ids, strings or
 * sounds, with a fallback for any other value.
 */
using Common;
using LuaFramework;
using Message;
using Protocol.Constants;
using Protocol.Message;
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using LuaInterface;
using DG.Tweening;
using Debugger = LuaInterface.Debugger;

public class BattleMsgForLua
{
    /// <summary>
    /// Returns true at the first equipment item that is not equipped. Returns false when every item
    /// is equipped or the list is empty.
    /// </summary>
    public static bool NotAllEquip()
    {
        foreach (ItemTemplate template in LocalModelMgr.Item.Vip.EquipmentItems)
        {
            if (!template.IsEquiped)
            {
                return true;
            }
        }
        return false;
    }

    public static void throwRod(bool isForce)
    {
        UIBattle.instance.throwRod(isForce);
    }

    public static void throwRodCallback(int result, int fishtype, int fishbaitrob, float forceScale, int energy, int calldisplaytemplateid)
    {
        // Zero and negative results both stop the throw; only a positive result records battle
        // data and starts the throw.
        if (result <= 0)
        {
            UIBattle.instance.stopFishThrow();
        }
        else
        {
            // The battle data goes to UIBattleMgr before startFishThrow runs, and the throw force
            // is taken from UIBattle.GetThrowForce.
            UIBattleMgr.Instance.setBattleData((FishType)fishtype, fishbaitrob, UIBattle.instance.GetThrowForce(), energy, calldisplaytemplateid);
            UIBattle.instance.startFishThrow((FishType)fishtype, fishbaitrob);
        }
    }

    public static void hookFish(bool isForce)
    {
        UIBattle.instance.hookFish(isForce);
    }

    public static void hookFishCallback(int result, int fishbaitrob, int energy)
    {
        // Same rule as the throw callback: a result of zero or below stops the catch, and a
        // positive one starts it with the bait value.
        if (result <= 0)
        {
            UIBattle.instance.stopFishCatch();
        }
        else
        {
            UIBattle.instance.startFishCatch(fishbaitrob);
        }
    }

    public static int getFloatShowId(int fishType)
    {
        // Types 2 to 11 each map to an id and any other type maps to 0x14. Type 10's 20 is the
        // same value as that 0x14 default. startShowFloat passes the id to UIBattle.ShowFloat.
        switch (fishType)
        {
            case 2:
                return 0x15;

            case 3:
                return 0x16;

            case 4:
                return 0x17;

            case 5:
                return 0x18;

            case 6:
                return 0x19;

            case 7:
                return 0x10;

            case 8:
                return 0x11;

            case 9:
                return 0x12;

            case 10:
                return 20;

            case 11:
                return 0x13;
        }
        return 0x14;
    }

    public static string getFishModel(int fishType)
    {
        // fishType only feeds the debug log line through getFishType. The returned text is id
        // 0xf8a for every type, the same id getFishArea1 gives for type 2.
        Debugger.Log("showfish type : " + getFishType(fishType));
        return LanguageTemplateMgr.GetText(0xf8a);
    }

    public static string getFishType(int fishType)
    {
        // Types 11 and 14 return the same string, and any other type falls back to text 0xf89.
        // showBattleResult uses this method for drop titles, and uses getFishType(2) as the golden
        // drop's fish name.
        switch (fishType)
        {
            case 2:
                return "牛蛙";

            case 3:
                return "小鱼";

            case 4:
                return "大海虾";

            case 5:
                return "巡游蜥";

            case 6:
                return "金眼鲈";

            case 7:
                return "海星";

            case 8:
                return "双色章鱼";

            case 9:
                return "青筋石蟹";

            case 10:
                return "红槽鲈";

            case 11:
                return "珊瑚鱼";

            case 14:
                return "珊瑚鱼";
        }
        return LanguageTemplateMgr.GetText(0xf89);
    }

    public static string getFishArea1(int fishType)
    {
        // Types 3 to 11 take consecutive ids 0xf8c to 0xf94 (type 5 gives 0xf8e). Type 2 takes
        // 0xf8a, and every other type takes 0xf8b, the id between them.
        switch (fishType)
        {
            case 2:
                return LanguageTemplateMgr.GetText(0xf8a);

            case 3:
                return LanguageTemplateMgr.GetText(0xf8c);

            case 4:
                return LanguageTemplateMgr.GetText(0xf8d);

            case 5:
                return LanguageTemplateMgr.GetText(0xf8e);

            case 6:
                return LanguageTemplateMgr.GetText(0xf8f);

            case 7:
                return LanguageTemplateMgr.GetText(0xf90);

            case 8:
                return LanguageTemplateMgr.GetText(0xf91);

            case 9:
                return LanguageTemplateMgr.GetText(0xf92);

            case 10:
                return LanguageTemplateMgr.GetText(0xf93);

            case 11:
                return LanguageTemplateMgr.GetText(0xf94);
        }
        return LanguageTemplateMgr.GetText(0xf8b);
    }

    public static string getFishArea2(int fishType)
    {
        // Same layout as getFishArea1, one block higher: type 2 gives 0xf95, types 3 to 11 give
        // 0xf97 to 0xf9f, and every other type gives 0xf96.
        switch (fishType)
        {
            case 2:
                return LanguageTemplateMgr.GetText(0xf95);

            case 3:
                return LanguageTemplateMgr.GetText(0xf97);

            case 4:
                return LanguageTemplateMgr.GetText(0xf98);

            case 5:
                return LanguageTemplateMgr.GetText(0xf99);

            case 6:
                return LanguageTemplateMgr.GetText(0xf9a);

            case 7:
                return LanguageTemplateMgr.GetText(0xf9b);

            case 8:
                return LanguageTemplateMgr.GetText(0xf9c);

            case 9:
                return LanguageTemplateMgr.GetText(0xf9d);

            case 10:
                return LanguageTemplateMgr.GetText(0xf9e);

            case 11:
                return LanguageTemplateMgr.GetText(0xf9f);
        }
        return LanguageTemplateMgr.GetText(0xf96);
    }

    public static string getFishRodRob(int fishType)
    {
        // For types 2 to 11 the id is 0xfa0 plus fishType minus 2, so type 6 gives 0xfa4. Other
        // types get 0xf89, the same fallback getFishType uses.
        switch (fishType)
        {
            case 2:
                return LanguageTemplateMgr.GetText(0xfa0);

            case 3:
                return LanguageTemplateMgr.GetText(0xfa1);

            case 4:
                return LanguageTemplateMgr.GetText(0xfa2);

            case 5:
                return LanguageTemplateMgr.GetText(0xfa3);

            case 6:
                return LanguageTemplateMgr.GetText(0xfa4);

            case 7:
                return LanguageTemplateMgr.GetText(0xfa5);

            case 8:
                return LanguageTemplateMgr.GetText(0xfa6);

            case 9:
                return LanguageTemplateMgr.GetText(0xfa7);

            case 10:
                return LanguageTemplateMgr.GetText(0xfa8);

            case 11:
                return LanguageTemplateMgr.GetText(0xfa9);
        }
        return LanguageTemplateMgr.GetText(0xf89);
    }

    public static string getFishName(int fishType)
    {
        // Types 2 to 11 take ids 0xfaa to 0xfb3 in order. Any other type gets 0xfa4, the id
        // getFishRodRob returns for type 6.
        switch (fishType)
        {
            case 2:
                return LanguageTemplateMgr.GetText(0xfaa);

            case 3:
                return LanguageTemplateMgr.GetText(0xfab);

            case 4:
                return LanguageTemplateMgr.GetText(0xfac);

            case 5:
                return LanguageTemplateMgr.GetText(0xfad);

            case 6:
                return LanguageTemplateMgr.GetText(0xfae);

            case 7:
                return LanguageTemplateMgr.GetText(0xfaf);

            case 8:
                return LanguageTemplateMgr.GetText(0xfb0);

            case 9:
                return LanguageTemplateMgr.GetText(0xfb1);

            case 10:
                return LanguageTemplateMgr.GetText(0xfb2);

            case 11:
                return LanguageTemplateMgr.GetText(0xfb3);
        }
        return LanguageTemplateMgr.GetText(0xfa4);
    }

    public static string getFishingTips(int fishType, int energy, int baitrob, bool isCatch)
    {
        // The int is cast to FishType as it stands. showBattleResult calls this with isCatch false
        // when it builds failure messages.
        return UIBattle.instance.getFishingTips((FishType) fishType, energy, baitrob, isCatch);
    }

    public static void DoShowLuaUI()
    {
        UIBattle.instance.DoShowLuaUI();
    }

    public static void initBtnEvent(LuaCSFunction luafunc_main, LuaCSFunction luafunc_throw, LuaCSFunction luafunc_hook, UIBattle ui)
    {
        // The handlers are assigned with =, so a second call replaces the previous Lua handlers.
        // The buttons belong to the ui argument, not to UIBattle.instance.
        ui.BTN_Main.onClick = luafunc_main;
        ui.BTN_Throw.onClick = luafunc_throw;
        ui.BTN_Hook.onClick = luafunc_hook;
    }

    public static void SetBtnState(int state)
    {
        // Values under 16, negatives included, are cast straight to BattleStatus with false, so 3
        // gives (BattleStatus)3. Values of 16 and above all become status 1 with the flag true, so
        // 20 gives (BattleStatus)1.
        if (state < 16)
        {
            UIBattleMgr.Instance.updateBattleUI((BattleStatus) state, false);
        }
        else
        {
            UIBattleMgr.Instance.updateBattleUI((BattleStatus) 1, true);
        }
    }

    public static void showBattleResult(bool isSuccess, string msg, int fishType)
    {
        if (isSuccess)
        {
            // The caller's msg is replaced only when every equipment item is equipped. Fish type 2
            // then gets a single space.
            if (!NotAllEquip())
            {
                if (fishType == 2)
                {
                    msg = " ";
                }
                else
                {
                    msg = getFishModel(fishType) + " " + LanguageTemplateMgr.GetText(0x7d2) + "：" + UIBattleMgr.Instance.getBaitName();
                }
            }
            // The victory branches are tested in order, so the enabled flag wins even for a golden
            // fish. Only the middle branch, for a non-golden fish, shows msg; the other two build
            // a UIDropGoods instead.
            if (UIBattleMgr.Instance.shengfujiangtaiEnabel)
            {
                UIDropGoods goods = new UIDropGoods
                {
                    Title = getFishType(fishType),
                    FishFace = ConvertField.GetAssetPath(ConvertField.Eums.fish, fishType, LanguageSystem.ZH)
                };
                UIBattleMgr.Instance.Victory(goods);
            }
            else if (((FishType) fishType) != FishType.FishType_golden)
            {
                UIBattleMgr.Instance.Victory(msg);
            }
            else
            {
                // A golden fish's drop takes its title from the fishType argument but its fish
                // name from type 2. Its fishType and rod level come from UIBattleMgr, not from the
                // argument.
                UIDropGoods drop = new UIDropGoods
                {
                    Title = getFishType(fishType),
                    FishFace = ConvertField.GetAssetPath(ConvertField.Eums.fish, fishType, LanguageSystem.ZH),
                    FishName = getFishType(2),
                    fishType = UIBattleMgr.Instance.getFishType(),
                    rodLevel = UIBattleMgr.Instance.getRodLevel()
                };
                UIBattleMgr.Instance.Victory(drop);
            }
        }
        else
        {
            // Any failure message other than text 0x7d4 is shown as it is through Failed.
            if (msg != LanguageTemplateMgr.GetText(0x7d4))
            {
                UIBattleMgr.Instance.Failed(msg);
            }
            else
            {
                // In this branch the fishType argument is replaced by the manager's stored type
                // before any text is built.
                fishType = UIBattleMgr.Instance.getFishType();
                if (fishType == 2)
                {
                    msg = " ";
                }
                else
                {
                    msg = getFishModel(fishType) + " " + LanguageTemplateMgr.GetText(0x7d2) + "：" + UIBattleMgr.Instance.getBaitName();
                    int energy = UIBattleMgr.Instance.getEnergy();
                    int baitrob = UIBattleMgr.Instance.getBaitRob();
                    // The starting 1 is replaced by GetFishing's out value before the switch reads
                    // it. When fishType is 0 this variable is never read.
                    int fishingResult = 1;
                    if (fishType != 0)
                    {
                        LocalModelMgr.Fish.GetFishing((FishType) fishType, energy, baitrob, out fishingResult);
                        // Result 0 appends a tip in ASCII parentheses and 1 appends a space.
                        // Result 2 appends text 0xf88 in full-width parentheses. Any other value
                        // appends text 0xf89 with no separator.
                        switch (fishingResult)
                        {
                            case 0:
                                msg = msg + "(" + getFishingTips(fishType, energy, baitrob, false) + ")";
                                break;

                            case 1:
                                msg = msg + " ";
                                break;

                            case 2:
                                msg = msg + "（" + LanguageTemplateMgr.GetText(0xf88) + "）";
                                break;

                            default:
                                msg = msg + LanguageTemplateMgr.GetText(0xf89);
                                break;
                        }
                    }
                    else
                    {
                        // Type 0 skips GetFishing and always appends the tip, as result 0 would.
                        msg = msg + "(" + getFishingTips(fishType, energy, baitrob, false) + ")";
                    }
                }
                UIBattleMgr.Instance.Failed(msg);
            }
        }
    }

    public static void showBattleStart()
    {
        UIBattleMgr.Instance.ShowBattleStart();
    }

    public static string getSoundRes(int baitType)
    {
        // Bait types 2 to 11 map to BAIT1 to BAIT10, so the sound number is baitType minus 1 (7
        // gives BAIT6). Any other type also gets BAIT1.
        switch (baitType)
        {
            case 2:
                return NewSoundMgr.SOUND_LEVEL_BAIT1;

            case 3:
                return NewSoundMgr.SOUND_LEVEL_BAIT2;

            case 4:
                return NewSoundMgr.SOUND_LEVEL_BAIT3;

            case 5:
                return NewSoundMgr.SOUND_LEVEL_BAIT4;

            case 6:
                return NewSoundMgr.SOUND_LEVEL_BAIT5;

            case 7:
                return NewSoundMgr.SOUND_LEVEL_BAIT6;

            case 8:
                return NewSoundMgr.SOUND_LEVEL_BAIT7;

            case 9:
                return NewSoundMgr.SOUND_LEVEL_BAIT8;

            case 10:
                return NewSoundMgr.SOUND_LEVEL_BAIT9;

            case 11:
                return NewSoundMgr.SOUND_LEVEL_BAIT10;
        }
        return NewSoundMgr.SOUND_LEVEL_BAIT1;
    }

    public static void playSplash()
    {
        // The lambda reads UIBattleMgr.Instance.splash when the flash calls back, not when
        // playSplash runs.
        new UITweenerElement(UIBattleMgr.Instance.effectStorage.gameObject, FlashCallback: (value) => onSplashCach(UIBattleMgr.Instance.splash, value)).OpenFlash(0.15f);
    }

    private static void onSplashCach(GameObject parentObj, object value)
    {
        DisplayObjectContainer parent = parentObj.GetComponent<DisplayObjectContainer>();
        // If value is not a CacheDisplayObjectData, data is null and the next line throws
        // NullReferenceException inside the callback.
        CacheDisplayObjectData data = value as CacheDisplayObjectData;
        // The pool key is the effect type followed by 1 for a frame tween or 0 otherwise, so the
        // two variants of one type are pooled apart.
        string text = data.type.ToString() + (data.isFrameTween? "1": "0");
        DisplayObjectContainer container = SceneManager.Instance.DisplayObjectContainerPool.Spawn(text, parent.gameObject, true);
        // For a frame tween the path ends in type_True, because a concatenated bool yields True;
        // otherwise it is Effect/type/type. Time and scale are set only in the load callback, just
        // before Play.
        container.LoadInfo(string.Concat(new object[] { "Effect/", data.type, "/", (data.isFrameTween) ? (data.type + "_" + true) : data.type.ToString() }), 1f, false, delegate {
            container.Time = data.time;
            container.ignoreParentScale = true;
            container.Play(false, new Action(() =>
            {
                // On completion the effect only writes an error-level log entry with the parent
                // and the raw value.
                Debug.LogErrorFormat("onSplashCach complete - parentObj:{0}, value:{1}", parentObj, value);
            }));
        }, false, false, false, null);
    }

    public static void startShowFloat(int fishType)
    {
        // fishType is captured here. The catch-effect parent and the float id are resolved only
        // when the flash calls back.
        new UITweenerElement(UIBattleMgr.Instance.effectStorage.gameObject, FlashCallback: (value) => onStartShowFloatCach(UIBattleMgr.Instance.getCatchSucceedEffect(), getFloatShowId(fishType), value)).OpenFlash(0.15f);
    }

    private static void onStartShowFloatCach(GameObject parentObj, int floatId, object value)
    {
        DisplayObjectContainer parent = parentObj.GetComponent<DisplayObjectContainer>();
        CacheDisplayObjectData data = value as CacheDisplayObjectData;
        string text = data.type.ToString() + (data.isFrameTween ? "1" : "0");
        DisplayObjectContainer container = SceneManager.Instance.DisplayObjectContainerPool.Spawn(text, parent.gameObject, true);
        container.LoadInfo(string.Concat(new object[] { "Effect/", data.type, "/", (data.isFrameTween) ? (data.type + "_" + true) : data.type.ToString() }), 1f, false, delegate {
            container.Time = data.time;
            container.ignoreParentScale = true;
            // ShowFloat runs only after the effect has finished playing.
            container.Play(false, delegate {
                UIBattle.instance.ShowFloat(floatId);
            });
        }, false, false, false, null);
    }

    public static void initFightScene()
    {
        ApplyForMgr.Instance.sendFishingFriend();
    }
}
