/*
 * Serializable fish config row, indexed by configID in ConfigSetup.
 */
using UnityEngine;

[System.Serializable]
public class FishData {
    public int configID;
    public FishType fishType;
    public string fishRes = string.Empty;

}
