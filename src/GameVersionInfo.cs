/*
 * Fields-only record of a current version, a package URL and size, several string lists, a code
 * and an update type.
 */
using System.Collections.Generic;
 

public class GameVersionInfo
{
    public string curVersion;
    public string apkUrl;
    public string apkSize;
    public List<string> allowVersions;
    public List<string> allowhtc;
    public string yuyincode;
    public string updateType;
    public List<string> versionList;
}
