/// <summary>
/// The shared instance of a plain class, created on first use; Singleton's shape without its lock.
/// </summary>
public class LSingleton<T> where T : new()
{
    private static T instance = default(T);

    public static T Instance
    {
        get
        {
            if (null == instance)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
