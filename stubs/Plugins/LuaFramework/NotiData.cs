// Stand-in for LuaFramework's NotiData (global namespace): the payload type of its Action<NotiData> notifications.
public class NotiData
{
}
