/*
 * Collects delegate signatures for callbacks that take nothing, an int, string, bool, float,
 * DynamicObj, object, GameObject or generic value, an object array, a GameObject array, or an int
 * plus an object.
 */
using System.Reflection;
using UnityEngine;

[Obfuscation(Exclude = true)]
public class SimpleDelegate
{
    public delegate void VoidDelegate();
    public delegate void IntDelegate(int param);
    public delegate void StrDelegate(string param);
    public delegate void BoolDelegate(bool param);
    public delegate void FloatDelegate(float param);
    public delegate void DyObjDelegate(DynamicObj param);
    public delegate void TDelegate<T>(T obj);
    public delegate void ObjDelegate(object param);
    public delegate void ObjsDelegate(object[] param);
    public delegate void IntAndObjDelegate(int param1, object param2);
    public delegate void GameObjDelegate(GameObject obj);
    public delegate void GameObjsDelegate(GameObject[] objs);
}
