using Protocol.Constants;
using UnityEngine;

/// <summary>
/// The C# side of the Lua fight UI: keeps the round's battle data and tells Lua
/// (BattleUtils.fightFun) the button states and the result and start screens; effects are shown in
/// the battle's effect panel.
/// </summary>
public class UIBattleMgr : Singleton<UIBattleMgr>
{
    public const string FIGHT_FUN = "BattleUtils.fightFun";

    // While set, a win shows the drop panel (the win/lose podium) for every fish.
    public bool shengfujiangtaiEnabel;

    private FishType fishType;
    private int baitRob;
    private int energy;
    private int baitTextId;

    public GameObject splash
    {
        get { return LSingleton<VBattle>.Instance.EffectPanel; }
    }

    public DisplayObjectContainer effectStorage
    {
        get { return splash.GetComponent<DisplayObjectContainer>(); }
    }

    public GameObject getCatchSucceedEffect()
    {
        return splash;
    }

    /// <summary>
    /// The throw's answer: the fish, its bait rob, the cast's force, the player's energy and the
    /// text id of the bait shown with the call.
    /// </summary>
    public void setBattleData(FishType fishType, int baitRob, float throwForce, int energy, int calldisplaytemplateid)
    {
        this.fishType = fishType;
        this.baitRob = baitRob;
        this.energy = energy;
        baitTextId = calldisplaytemplateid;
    }

    public int getFishType()
    {
        return (int)fishType;
    }

    public int getBaitRob()
    {
        return baitRob;
    }

    public int getEnergy()
    {
        return energy;
    }

    public string getBaitName()
    {
        return LanguageTemplateMgr.GetText(baitTextId);
    }

    // The rod of the round, by the float it throws.
    public int getRodLevel()
    {
        return LSingleton<EBattle>.Instance.FishRod;
    }

    public void updateBattleUI(BattleStatus status, bool special)
    {
        LuaUtil.LuaCall(FIGHT_FUN, "updateBattleUI", (int)status, special);
    }

    public void ShowBattleStart()
    {
        LuaUtil.LuaCall(FIGHT_FUN, "ShowBattleStart");
    }

    public void Victory(string msg)
    {
        LuaUtil.LuaCall(FIGHT_FUN, "Victory", msg);
    }

    public void Victory(UIDropGoods goods)
    {
        LuaUtil.LuaCall(FIGHT_FUN, "Victory", goods.Title, goods.FishFace, goods.FishName, goods.fishType, goods.rodLevel);
    }

    public void Failed(string msg)
    {
        LuaUtil.LuaCall(FIGHT_FUN, "Failed", msg);
    }
}
