using System;
using System.Collections.Generic;

/// <summary>
/// Lookup helpers that return a fallback instead of throwing KeyNotFoundException.
/// </summary>
public static class DictionaryExtensions
{
    /// <summary>
    /// Gets the value of a key or default.
    /// </summary>
    public static TValue GetValueOrDefault<TKey,TValue>(
        this IDictionary<TKey, TValue> dictionary,
        TKey key)
    {
        TValue value;
        // A key that is absent gives default(TValue), so a stored 0 or null cannot be told apart
        // from a missing key.
        dictionary.TryGetValue( key, out value );
        return value; // 如果失败时, value 被初始化为 0 / null
    }

    /// <summary>
    /// Gets the value of a key or the specified default.
    /// </summary>
    public static TValue GetValueOrDefault<TKey,TValue>(
        this IDictionary<TKey, TValue> dictionary,
        TKey key,
        TValue defaultValue)
    {
        TValue value;
        return dictionary.TryGetValue( key, out value )
            ? value : defaultValue;
    }

    /// <summary>
    /// Gets the value of a key or the specified default.
    /// </summary>
    public static TValue GetValueOrDefaultEx<TKey,TValue>(
        this IDictionary<TKey, TValue> dictionary,
        TKey key,
        Func<TValue> provider)
    {
        TValue value;
        // provider runs only on a miss, and its result is not added to the dictionary.
        return dictionary.TryGetValue( key, out value )
            ? value : provider(); // 只在需要时调用 provider
    }
}
