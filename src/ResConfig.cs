/*
 * Pairs a ResInfo with a BundleInfo, and offers static factories that build either one from given
 * values.
 */
using UnityEngine;

[System.Reflection.Obfuscation(Exclude = true)]
public class ResConfig
{
	
	public ResInfo rInfo;
	public BundleInfo bInfo;
	
	public ResConfig(ResInfo rInfo, BundleInfo bInfo)
	{
		this.rInfo = rInfo;
		this.bInfo = bInfo;
	}
	
	public static ResInfo createRInfo(string name, string path,string md5, string file, string type)
	{
		return new ResInfo(){name = name, path = path, file = file, type = type};
	}
	
	/// <summary>
	/// Fields not passed keep their defaults, so bNameHead is empty and md5, depend and scene are
	/// null.
	/// </summary>
	public static BundleInfo createBInfo(string name, int level, int version)
	{
		return new BundleInfo(){name = name, level = level, version = version};
	}
}
