using LuaInterface;

/// <summary>
/// The game's texts by numeric id. The text table is a data table, unpacked with the others into
/// the Lua search path (data/tables/LanguageTemplate.lua returns { [id] = text }), and read through
/// the program's LuaState; an id without a text gives null.
/// </summary>
public class LanguageTemplateMgr
{
    public const string TABLE = "data.tables.LanguageTemplate";

    public static string GetText(int id)
    {
        using (LuaTable table = LuaUtil.LuaCallback("require", TABLE) as LuaTable)
        {
            return table[id] as string;
        }
    }
}
