public class Singleton<T> where T : new()
{
    private static T instance = default(T);
    private static readonly object lockHelper = new object();

    public static T Instance
    {
        get
        {
            // Double-checked lock so only one instance is created even under concurrent first
            // access.
            if (null == instance)
            {
                lock (lockHelper)
                {
                    if (null == instance)
                    {
                        // default(T) is null for reference types, so a new T is created; for a
                        // value type the default itself is stored.
                        T inst = default(T);
                        instance = (null != inst) ? inst : new T();
                    }
                }
            }
            return instance;
        }
    }

    public virtual void Initialize()
    {
    }

    public virtual void UnInitialize()
    {
    }
}
