/// <summary>
/// One bundle's description. scene lists the scenes it holds, matched by scene name.
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class BundleInfo
{
	public string name;
	public string bNameHead = string.Empty;
	public int level;
	public int version;
	public string md5;
    public int buidlLevel;
    public int loadall;
    public int unload;
    public string[] depend;
    public string[] scene;
}
