/*
 * Static file-system helpers called by class name; isExist reports whether a file exists at a path
 * via File.Exists.
 */
using UnityEngine;
using System.IO;

public class FileUtils
{

    public static bool isExist(string path)
    {
        return File.Exists(path);
    }

    public static void createFile(string path, string info)
    {
    }

    public static void deleteFile(string path)
    {
    }

    public static void creatBinaryFile(string path, byte[] info , int length = int.MaxValue)
    {
    }
}
