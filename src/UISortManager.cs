/*
 * Assigns NGUI panel depths from an ordered registry. Panels sit in numbered layers, each an
 * ordered list, and every registered panel carries the UIPanels nested under it. addPanelToLayer,
 * removePanel and freshPanle edit the registry, and the first and last of these mark it dirty.
 * update() rewrites all depths in one pass, and only when the registry is dirty, so it has to be
 * called regularly for changes to take effect.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UISortManager{
    private static UISortManager _instance;

    public static UISortManager instance{
        get{
            if (_instance == null){
                _instance = new UISortManager();
            }

            return _instance;
        }
    }

    //layers
    public const int LayerBackground = 0;
    /// <summary>
    /// Layers count up from the bottom, and depths are numbered across layers, so every panel in a
    /// higher layer gets a larger depth than any panel in a lower one.
    /// </summary>
    public const int LayerMainUI = LayerBackground + 1;
    public const int LayerUIBottom = LayerMainUI + 1;
    public const int LayerUI = LayerUIBottom + 1;
    public const int LayerUITop = LayerUI + 1;
    public const int LayerGainBox = LayerUITop + 1;
    public const int LayerTip = LayerGainBox + 1;
    public const int LayerLoading = LayerTip + 1;
    public const int LayerAlert = LayerLoading + 1;

    //one layer has some panels
    private List<List<PanelMes>> _sortList;
    /// <summary>
    /// Set by registry changes and cleared after a full depth pass.
    /// </summary>
    private bool _shouldSort = false;

    public UISortManager(){
        _sortList = new List<List<PanelMes>>();
    }

    public void update(){
        sortPanels();
    }

    /// <summary>
    /// Depths run from 0 upward through the layers in order, each main panel followed by its
    /// sub-panels. Example: layer 0 holding A with sub-panels a1 and a2, and layer 3 holding B,
    /// gives A 0, a1 1, a2 2 and B 3. Empty padding layers add nothing.
    /// </summary>
    private void sortPanels(){
        if (!_shouldSort){
            return;
        }
        int depth = 0;
        int layerCnt = _sortList.Count;
        int panelCnt = 0;

        PanelMes mes;
        for (int i = 0; i < layerCnt; i++){
            List<PanelMes> layer = _sortList[i];
            if (layer == null){
                continue;
            }

            panelCnt = layer.Count;
            for (int j = 0; j < panelCnt; j++){
                mes = layer[j];
                mes.mainPanel.depth = depth;
                depth += 1;
                if (mes.subPanels != null){
                    foreach (UIPanel subP in mes.subPanels){
                        subP.depth = depth;
                        depth += 1;
                    }
                }
            }
        }
        _shouldSort = false;
    }

    /// <summary>
    /// Places a panel at idx within a layer, or at its end for int.MaxValue. A panel is kept in one
    /// place only: any earlier entry is removed first, and missing layers up to the target are
    /// created empty.
    /// </summary>
    public void addPanelToLayer(UIPanel panel, int layer, int idx = int.MaxValue){
        if (panel == null){
            return;
        }
        List<PanelMes> panelToSort = CollectionUtil.tryGetItemAt(_sortList, layer);
        if (panelToSort != null){
            // If the panel already holds the requested slot, or is already last when appending,
            // nothing changes and no re-sort is requested.
            PanelMes mes = CollectionUtil.tryGetItemAt(panelToSort, idx == int.MaxValue ? panelToSort.Count - 1 : idx);
            if (mes != null && mes.mainPanel == panel){
                return;
            }
        }

        int[] beforeIdx = removePanel(panel);
        while (_sortList.Count <= layer){
            _sortList.Add(new List<PanelMes>());
        }
        List<PanelMes> l = _sortList[layer]; 
        //the same layer and before idx < dest idx, so it removed, change the idx
        if (layer == beforeIdx[0] && beforeIdx[1] < idx && idx != int.MaxValue){
            // Example: in [X, P, Y, Z], moving P to idx 3 removes it from index 1, lowers idx to 2
            // and gives [X, Y, P, Z], so P lands just before the panel that held idx 3.
            idx--;
        }

        if (idx == int.MaxValue || idx >= l.Count){
            l.Add(new PanelMes(panel));
        }
        else{
            // Negative indexes clamp to 0 and insert at the bottom of the layer.
            int dstIdx = Mathf.Clamp(idx, 0, l.Count - 1);
            l.Insert(dstIdx, new PanelMes(panel));
        }

        _shouldSort = true;
    }

    /// <summary>
    /// Searches from the top layer down, removes the first match and returns its layer and index,
    /// or -1, -1 when the panel is absent. It does not mark the registry dirty.
    /// </summary>
    public int[] removePanel(UIPanel panel){
        for (int i = _sortList.Count - 1; i >= 0; i--){
            List<PanelMes> layer = _sortList[i];
            if (layer != null){
                for (int j = layer.Count - 1; j >= 0; j--){
                    if (panel == layer[j].mainPanel){
                        layer.RemoveAt(j);
                        return new int[] {i, j};
                    }
                }
            }
        }
        return new [] {-1, -1};
    }

    /// <summary>
    /// Rebuilds the sub-panel list of a registered panel, so changed child panels are picked up,
    /// and requests a re-sort.
    /// </summary>
    public int[] freshPanle(UIPanel panel){
        for (int i = _sortList.Count - 1; i >= 0; i--){
            List<PanelMes> layer = _sortList[i];
            if (layer != null){
                for (int j = layer.Count - 1; j >= 0; j--){
                    if (panel == layer[j].mainPanel){
                        layer[j].initSubPanels();
                        _shouldSort = true;

                        return new int[] {i, j};
                    }
                }
            }
        }
        return new [] {-1, -1};
    }

    /// <summary>
    /// Same search as removePanel, without changing anything.
    /// </summary>
    public int[] getPanelLayerAndIdx(UIPanel panel){
        for (int i = _sortList.Count - 1; i >= 0; i--){
            List<PanelMes> layer = _sortList[i];
            if (layer != null){
                for (int j = layer.Count - 1; j >= 0; j--){
                    if (panel == layer[j].mainPanel){
                        return new int[] {i, j};
                    }
                }
            }
        }
        return new [] {-1, -1};
    }

    /// <summary>
    /// One registry entry: a main panel and the panels nested under it, which sortPanels numbers
    /// right after it.
    /// </summary>
    private class PanelMes{
        public UIPanel mainPanel;
        public UIPanel[] subPanels;

        public PanelMes(UIPanel pMain){
            mainPanel = pMain;
            initSubPanels();
        }

        /// <summary>
        /// Collects every UIPanel below the main panel, inactive ones included, and orders them by
        /// their current depth, so their relative stacking survives renumbering. The list is null
        /// when there are none.
        /// </summary>
        public void initSubPanels(){
            List<UIPanel> panels = new List<UIPanel>();
            // The search includes the main panel, as GetComponentsInChildren also returns
            // components on the object itself.
            subPanels = mainPanel.GetComponentsInChildren<UIPanel>(true);
            panels.AddRange(subPanels);

            for (int i = 0; i < subPanels.Length; i++){
                // Nested searches add entries already found; the duplicates are dropped below.
                UIPanel[] subPanels2 = subPanels[i].GetComponentsInChildren<UIPanel>(true);
                panels.AddRange(subPanels2);
            }

            // Each sub-panel once, and not the main panel, which gets its own depth first.
            subPanels = panels.Distinct().Where(p => p != mainPanel).ToArray();
            if (subPanels.Length == 0){
                subPanels = null;
            }
            else if (subPanels.Length > 1){
                CollectionUtil.PaoSort(subPanels, panelDepthCompare);
            }
        }

        /// <summary>
        /// Ascending depth order.
        /// </summary>
        private int panelDepthCompare(UIPanel p1, UIPanel p2){
            return p1.depth - p2.depth;
        }
    }
}
