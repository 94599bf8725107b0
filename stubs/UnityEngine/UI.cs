// Stand-in for the UnityEngine.UI namespace: LuaUtil, FairyGUI/BaseWindow and UnderWaterCaustics import it and use none of its members.
namespace UnityEngine.UI
{
    static class Namespace
    {
    }
}
