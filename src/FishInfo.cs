/*
 * Serializable fish entry: config ID, resource path and FishType.
 */
using UnityEngine;


[System.Serializable]
public class FishInfo
{
    public int configID;

    public string fishRes = string.Empty;
    public FishType fishType;
}
