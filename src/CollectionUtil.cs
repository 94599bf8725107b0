using System;
using System.Collections.Generic;

/// <summary>
/// Array and list helpers shared by the network and UI code.
/// </summary>
public class CollectionUtil
{
    /// <summary>
    /// Reverses the array in place.
    /// </summary>
    public static void reverseArr<T>(T[] arr)
    {
        Array.Reverse(arr);
    }

    /// <summary>
    /// A new array holding a's items followed by b's.
    /// </summary>
    public static T[] mergeArr<T>(T[] a, T[] b)
    {
        T[] ret = new T[a.Length + b.Length];
        Array.Copy(a, ret, a.Length);
        Array.Copy(b, 0, ret, a.Length, b.Length);
        return ret;
    }

    /// <summary>
    /// The item at idx, or default when idx is outside the list (-1 included).
    /// </summary>
    public static T tryGetItemAt<T>(IList<T> list, int idx)
    {
        if (list == null || idx < 0 || idx >= list.Count)
        {
            return default(T);
        }
        return list[idx];
    }

    /// <summary>
    /// Bubble sort in place; equal items keep their order.
    /// </summary>
    public static void PaoSort<T>(T[] arr, Comparison<T> compare)
    {
        for (int i = 0; i < arr.Length - 1; i++)
        {
            for (int j = 0; j < arr.Length - 1 - i; j++)
            {
                if (compare(arr[j], arr[j + 1]) > 0)
                {
                    T tmp = arr[j];
                    arr[j] = arr[j + 1];
                    arr[j + 1] = tmp;
                }
            }
        }
    }
}
