/*
 * Holds the description of one loadable resource: name, path, type, and the version and level of
 * its bundle. The JSON constructor reads name, path and type from a config node and copies version
 * and level from the given BundleInfo; the second constructor sets fields directly and leaves
 * level at 0 and bundleInfo null. bounlderPath and filePath tell callers where the resource comes
 * from.
 */
using UnityEngine;
using LitJson;

public class ResConfigData
{
    private string _resName;
    private string _path;
    private string _bounlderPath;
    private string _type;
    private string _filePath;
    private int _version;
    private int _level;
    private BundleInfo _bundleInfo;

    public ResConfigData(JsonData node, BundleInfo bundleInfo)
    {
        _resName = node["name"].ToString();
        _path = node["path"].ToString();
        // The bundle path defaults to the resource name.
        _bounlderPath = _resName;
        _type = node["type"].ToString();
        // bundleInfo must not be null here, or this line throws.
        _level = bundleInfo.level;
        _version = bundleInfo.version;
        _bundleInfo = bundleInfo;
        // In the Windows editor with loadResFromBundle off, the resource is read from the node's
        // file entry instead and the bundle path is cleared to null.
        if (!ResSetting.instance.loadResFromBundle && Application.platform == RuntimePlatform.WindowsEditor)
        {
            _filePath = node["file"].ToString();
            _bounlderPath = null;
        }
    }

    public ResConfigData(string resName, string path, string bp, string type, int version, string filePath)
    {
        _resName = resName;
        _path = path;
        _bounlderPath = bp;
        _type = type;
        _version = version;
        _filePath = filePath;
    }

    public string resName
    {
        get
        {
            return _resName;
        }
    }
    public string path
    {
        get
        {
            return _path;
        }
    }
    public string type
    {
        get
        {
            return _type;
        }
    }
    public int version
    {
        get
        {
            return _version;
        }
    }
    public int level
    {
        get
        {
            return _level;
        }
    }
    public string bounlderPath
    {
        get
        {
            return _bounlderPath;
        }
    }

    public BundleInfo bundleInfo
    {
        get
        {
            return _bundleInfo;
        }
    }

    public string filePath
    {
        get
        {
            return _filePath;
        }
    }

}
