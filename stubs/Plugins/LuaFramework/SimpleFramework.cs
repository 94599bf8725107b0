// Stand-in for SimpleFramework, the framework's older namespace, which FairyGUI/BaseWindow.cs still imports without using a member of it.
namespace SimpleFramework
{
}
