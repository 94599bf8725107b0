/*
 * Holds the fish and effect configuration lists as public fields. On Awake it indexes each list
 * into a dictionary keyed by configID for lookup. Lookups return null for an unknown ID. Entries
 * added to the lists after Awake are not indexed, because InitConfig runs only from OnAwake.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConfigSetup : SingletonBehaviour<ConfigSetup> {
    public List<FishData> fishData = new List<FishData>(); // 鱼的配置
    public Dictionary<int, FishData> fishDataConfig = new Dictionary<int, FishData>();
    public List<FxData> fxData = new List<FxData>(); // 特效配置
    public Dictionary<int, FxData> fxDataConfig = new Dictionary<int, FxData>();

    protected override void OnAwake() {
        base.OnAwake();
        InitConfig();
    }
    public FishData GetFishData(int id) {
        if (fishDataConfig == null) {
            return null;
        }
        FishData data = null;
        // TryGetValue leaves data null on a miss, so an unknown id yields null.
        fishDataConfig.TryGetValue(id, out data);
        return data;
    }
    public FxData GetFxData(int id) {
        if (fxDataConfig == null) {
            return null;
        }
        FxData data = null;
        fxDataConfig.TryGetValue(id, out data);
        return data;
    }
    protected void InitConfig() {
        if (fishData != null && fishDataConfig != null) {
            for (int i = 0; i < fishData.Count; i++) {
                FishData data = fishData[i];
                if (data != null) {
                    // On a duplicate configID the first list entry wins, and later ones are
                    // skipped rather than throwing from Add.
                    if (!fishDataConfig.ContainsKey(data.configID)) {
                        fishDataConfig.Add(data.configID, data);
                    }
                }
            }
        }

        if (fxData != null && fxDataConfig != null) {
            for (int i = 0; i < fxData.Count; i++) {
                FxData data = fxData[i];
                if (data != null) {
                    if (!fxDataConfig.ContainsKey(data.configID)) {
                        fxDataConfig.Add(data.configID, data);
                    }
                }
            }
        }
    }

}
