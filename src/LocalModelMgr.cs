using System.Collections.Generic;
using Protocol.Message;

/// <summary>
/// The client's local models of the player's data: items and fishing.
/// </summary>
public class LocalModelMgr
{
    public static readonly ItemModel Item = new ItemModel();
    public static readonly FishModel Fish = new FishModel();

    public class ItemModel
    {
        public readonly VipModel Vip = new VipModel();
    }

    public class VipModel
    {
        // The equipment that a cast needs, each worn or not.
        public readonly List<ItemTemplate> EquipmentItems = new List<ItemTemplate>();
    }

    public class FishModel
    {
        /// <summary>
        /// Why a fish of the type got away with this energy and bait: 2 when no energy was left, 1
        /// when it robbed the bait, 0 otherwise (the player's timing: tips tell more).
        /// </summary>
        public void GetFishing(FishType fishType, int energy, int baitrob, out int fishingResult)
        {
            if (energy <= 0)
            {
                fishingResult = 2;
            }
            else if (baitrob > 0)
            {
                fishingResult = 1;
            }
            else
            {
                fishingResult = 0;
            }
        }
    }
}
