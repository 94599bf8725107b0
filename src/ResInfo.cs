/// <summary>
/// Fields-only record of a resource's name, path, file and type strings.
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class ResInfo
{
	public string name;
	public string path;
	public string file;
	public string type;
}
