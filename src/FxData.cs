/*
 * Serializable effect config row, indexed by configID in ConfigSetup for GetFxData lookups.
 */
using UnityEngine;

[System.Serializable]
public class FxData {
    public int configID;
    public int fxType;
    public int self;
    public string point;
    public string targetPoint;
    public string resPath;
    public float delayTime;
    public float lifeTime; 

    
}
