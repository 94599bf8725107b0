/// <summary>
/// Hands out sequential IDs: Initialize starts at 1 and GenerateID returns the current value before
/// incrementing, so GetID shows the next one.
/// </summary>
public class IDGenerater 
{

    private ulong idGenerator;

    // 初始化
    public void Initialize()
    {
        // 开始的ID
        idGenerator = 1;
    }

    // 清理
    public void UnInitialize()
    {
        // 初始化为0
        idGenerator = 0;
    }

    // 生成一个新的ID
    public ulong GenerateID()
    {
        return idGenerator++;
    }

    // 取得当前的ID
    public ulong GetID()
    {
        return idGenerator;
    }
}
