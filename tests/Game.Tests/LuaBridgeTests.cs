/*
 * Runs Lua snippets through Lua and reads globals back to check the C# helpers that Lua reaches:
 * Common.Base64, Common.UTF8Code, Common.JSONTokener and LuaUtil's call-by-name. It also checks
 * that wrong arguments raise errors pcall can catch. Lua numbers come back as doubles, while
 * tokener results come back as C# values.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using LuaFramework;
using LuaInterface;
using Xunit;

namespace Game.Tests
{
    public class LuaBridgeTests : EngineTest
    {
        [Fact]
        public void Base64AndUTF8CodeFromLua()
        {
            LuaState lua = Lua(@"
                enc = Common.Base64.EncodeBase64('h\u{E9}llo')
                dec = Common.Base64.DecodeBase64(enc)
                utf = Common.UTF8Code.UTF8String('\u{E9}')");
            // EncodeBase64 works on UTF-16 bytes (Encoding.Unicode), so the expected string is
            // built from the same bytes.
            Assert.Equal(System.Convert.ToBase64String(Encoding.Unicode.GetBytes("h\u00e9llo")), lua["enc"]);
            Assert.Equal("h\u00e9llo", lua["dec"]);
            // UTF8String turns each UTF-8 byte into one char: é is bytes C3 A9, giving "Ã©".
            Assert.Equal("\u00c3\u00a9", lua["utf"]);
        }

        [Fact]
        public void JSONTokenerParsesValuesFromLua()
        {
            LuaState lua = Lua(@"
                v = Common.JSONTokener.New([[{""a"": [1, -2.5e1, ""x\""\n\u0041""], ""t"": true, ""f"": false, ""n"": null}]]):nextValue()
                s = Common.JSONTokener.New([[it\'s'rest]]):nextString(39)");
            Hashtable v = (Hashtable)lua["v"];
            Assert.Equal(new ArrayList { 1L, -25.0, "x\"\nA" }, (ArrayList)v["a"]);
            Assert.Equal(true, v["t"]);
            Assert.Equal(false, v["f"]);
            // JSON null becomes a key that is present with a null value, not a missing key.
            Assert.True(v.ContainsKey("n") && v["n"] == null);
            // nextString(39) reads up to an unescaped ' (char 39) and unescapes \' along the way,
            // so it returns "it's" and leaves "rest" unread.
            Assert.Equal("it's", lua["s"]);
        }

        [Fact]
        public void LuaUtilCallsFunctionsOfAFileInTheUnpackedLuaFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lua-bridge-test");
            // DoFile("mlua/M.lua") is resolved under
            // UNITY_PERSISTENT_DATA_PATH/WindowsPlayer/myLua/lua, so the file is written there.
            Directory.CreateDirectory(dir + "/WindowsPlayer/myLua/lua/mlua");
            File.WriteAllText(dir + "/WindowsPlayer/myLua/lua/mlua/M.lua", "M = {} function M.Keep(a, b) M.kept = a .. b end function M.Add(a, b) return a + b end");
            string before = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
            try
            {
                LuaState lua = Lua("");
                lua.DoFile("mlua/M.lua");
                // The number 1 is joined by Lua's .. as "1", giving "x1".
                LuaUtil.LuaCall("M.Keep", "x", 1);
                Assert.Equal("x1", lua["M.kept"]);
                // LuaCallback hands back the Lua function's result as a double.
                Assert.Equal(5.0, LuaUtil.LuaCallback("M.Add", 2, 3));
            }
            finally
            {
                // The variable is restored and the folder deleted even when an assertion fails.
                Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", before);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void WrongArgumentsRaiseALuaErrorThatPcallCatches()
        {
            // The call after the two failed pcalls shows the state still works once the errors are
            // caught.
            LuaState lua = Lua(@"
                ok, err = pcall(Common.UTF8Code.UTF8String, {})
                ok2, err2 = pcall(Common.Base64.EncodeBase64)
                after = Common.UTF8Code.UTF8String('a')");
            Assert.Equal(false, lua["ok"]);
            Assert.Contains("string expected", (string)lua["err"]);
            Assert.Equal(false, lua["ok2"]);
            // The error for the missing argument names the function that was called.
            Assert.Contains("Common.Base64.EncodeBase64", (string)lua["err2"]);
            Assert.Equal("a", lua["after"]);
        }
    }
}
