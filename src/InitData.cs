/*
 * Holds static startup settings: the version string, the live and test server addresses, with
 * GetHostAddress choosing between them by isTest, and a hot-update switch.
 */
using UnityEngine;

public class InitData
{
    public static string version = "1.13";
    public static string hostAddress = "fish.gamesite.example";
    public static string testAddress = "203.0.113.21:8080";

    public static int hostPort = 0;

    public static int testPort = 0;

    public static bool isTest;

    public static string GetHostAddress()
    {
        if (isTest)
        {
            return testAddress;
        }
        else
        {
            return hostAddress;
        }
    }

    public enum HotUpdateControl
    {
        None = 0,
        True = 1,
        False = 2,
    }

    /// <summary>
    /// Starts as None (0) until it is set, because a static enum field starts at zero.
    /// </summary>
    public static HotUpdateControl hotUpdate;
}
