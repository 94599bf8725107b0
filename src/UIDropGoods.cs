/// <summary>
/// What the win screen shows of a caught fish as a drop.
/// </summary>
public class UIDropGoods
{
    public string Title;
    public string FishFace;
    public string FishName;
    public int fishType;
    public int rodLevel;
}
