// Stand-in for ToLua's LuaInterface.Debugger: log lines through UnityEngine.Debug.
namespace LuaInterface
{
    public static class Debugger
    {
        public static void Log(string str, params object[] args)
        {
            // This stub always logs, while ToLua's Debugger skips Log when useLog is false.
            UnityEngine.Debug.Log(Format(str, args));
        }

        public static void LogError(string str, params object[] args)
        {
            UnityEngine.Debug.LogError(Format(str, args));
        }

        static string Format(string str, object[] args)
        {
            return args != null && args.Length > 0 ? string.Format(str, args) : str;
        }
    }
}
