/// <summary>
/// Fields-only record of two version numbers, three URL strings, a version string and options.
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class GameInfo 
{
	public int infoVersion;
	public int resVersion;
	public string resUrl;
	public string svrUrl;
	public string noticeUrl;
	public int showFSP;
	public string gVertion;
	public string[] option;
}
