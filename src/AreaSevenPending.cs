// Temporary, until area 7 joins: LUACallCS (area 4) reads LSingleton<VBattle>.Instance.EffectPanel, and VBattle.cs brings
// the whole Lua-driven round with it. Delete this file when VBattle.cs joins the build.
public class VBattle : LSingleton<VBattle>
{
    public UnityEngine.GameObject EffectPanel;
}
