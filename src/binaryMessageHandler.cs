/*
 * Builds binary payloads in a growable byte buffer. MyBinaryArr keeps a logical length separate
 * from the array's capacity, appends or inserts bytes with writeDatas, and copies out only the
 * written bytes through curData. The static writers encode ints and floats with BitConverter in
 * machine byte order. They prefix each array with a 4-byte count and each string with its 4-byte
 * UTF-8 byte length, and writeObj picks a writer by runtime type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

//ProtoHandler不是msg中的内置类型。所以手动添加
public class ProtoHandler
{
    public virtual void serial(){}
}

public class MyBinaryArr
{
    private byte[] _data;
    /// <summary>
    /// Count of bytes written; _data beyond it is spare capacity or stale bytes left by clear.
    /// </summary>
    private int _length;

    public MyBinaryArr()
    {
        _data = new byte[256];
    }

    public MyBinaryArr(int capcity)
    {
        _data = new byte[capcity];
    }

    public int length
    {
        get { return _length; }
    }

    /// <summary>
    /// Inserts at index when 0 &lt;= index &lt; length, and otherwise appends. Inserting X,Y at 1
    /// into A,B,C: the buffer grows to hold 5, offsetData moves C to 4 and B to 3, and X,Y then
    /// fill slots 1 and 2, giving A,X,Y,B,C.
    /// </summary>
    public void writeDatas(IList<byte> dt, int index)
    {
        int totalLen = _length + dt.Count;
        resizeData(totalLen);
        offsetData(index, dt.Count);

        int ins = _length;
        if (index < _length && index >= 0) ins = index;

        for (int i = 0; i < dt.Count; i++)
        {
            _data[ins] = dt[i];
            ins++;
            _length++;
        }
    }

    public void writeDatas(IList<byte> dt)
    {
        writeDatas(dt, int.MaxValue);
    }

    public void writeByte(byte dt)
    {
        resizeData(_length + 1);
        _length++;
        _data[_length - 1] = dt;
    }

    private void resizeData(int needLen)
    {

        // Grows to double the capacity or exactly needLen, whichever is larger. From 256, a need
        // of 300 gives 512 and a need of 600 gives 600. It also grows when needLen equals the
        // capacity.
        if (needLen >= _data.Length)
        {
            int capcity = 0;
            if (_data.Length * 2 >= needLen)
            {
                capcity = _data.Length * 2;
            }
            else
            {
                capcity = needLen;
            }
            byte[] tmp = new byte[capcity];
            Array.Copy(_data, tmp, _data.Length);
            _data = tmp;
        }
    }

    //整体的值后移index之后，增加dCount长度的空白
    private void offsetData(int index, int dCount)
    {
        if (index < _length && index >= 0)
        {
            int total = dCount + _length;
            // Copies from the end backward, so no byte is overwritten before it has moved. The gap
            // from index to index+dCount-1 keeps old bytes until writeDatas fills it.
            for (int i = total - 1, end = index + dCount; i >= end; i--)
            {
                _data[i] = _data[i - dCount];
            }
        }
    }

    public byte[] curData
    {
        get
        {
            byte[] tmp = new byte[_length];
            Array.Copy(_data, tmp, _length);
            return tmp;
        }
    }

    public void clear()
    {
        // Keeps the array and its old contents; only later writes overwrite them.
        _length = 0;
    }

    public void dispose(int capcity)
    {
        _data = new byte[capcity];
        _length = 0;
    }


    public static void writeObj(MyBinaryArr bw, object obj)
    {
        // Checks run on the runtime type. A null, or any other type such as long or double,
        // reaches the exception.
        if (obj is int)
            bw.writeDatas(BitConverter.GetBytes((int)obj));
        else if (obj is int[])
            writeIntArr(bw, obj as int[]);
        else if (obj is int[][])
            writeIntArrs(bw, obj as int[][]);
        else if (obj is float)
            bw.writeDatas(BitConverter.GetBytes((float)obj));
        else if (obj is float[])
            writeFloatArr(bw, obj as float[]);
        else if (obj is float[][])
            writeFloatArrs(bw, obj as float[][]);
        else if (obj is string)
            writeStr(bw, obj as string);
        else if (obj is string[])
            writeStrArr(bw, obj as string[]);
        else if (obj is string[][])
            writeStrArrs(bw, obj as string[][]);
        else
            throw new Exception("undied type :" + obj);
    }

    public static void writeIntArr(MyBinaryArr bw, int[] arr)
    {
        // The array [5,6] writes 12 bytes: the count 2, then 5, then 6, each as 4 bytes.
        int len = arr.Length;
        bw.writeDatas(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            bw.writeDatas(BitConverter.GetBytes(arr[i]));
        }
    }

    public static void writeIntArrs(MyBinaryArr bw, int[][] arr)
    {
        int len = arr.Length;
        bw.writeDatas(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            writeIntArr(bw, arr[i]);
        }
    }

    public static void writeStr(MyBinaryArr bw, string str)
    {
        // The prefix is the UTF-8 byte count, not the character count, so a character that encodes
        // to two bytes adds 2.
        byte[] byteArr = System.Text.Encoding.UTF8.GetBytes(str);
        bw.writeDatas(BitConverter.GetBytes(byteArr.Length));
        bw.writeDatas(byteArr);
    }

    public static void writeStrArr(MyBinaryArr bw, string[] strarr)
    {
        int len = strarr.Length;
        bw.writeDatas(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            writeStr(bw, strarr[i]);
        }
    }

    public static void writeStrArrs(MyBinaryArr bw, string[][] strarr)
    {
        int len = strarr.Length;
        bw.writeDatas(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            writeStrArr(bw, strarr[i]);
        }
    }

    public static void writeFloatArr(MyBinaryArr bw, float[] arr)
    {
        int len = arr.Length;
        bw.writeDatas(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            bw.writeDatas(BitConverter.GetBytes(arr[i]));
        }
    }

    public static void writeFloatArrs(MyBinaryArr bw, float[][] arr)
    {
        int len = arr.Length;
        bw.writeDatas(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            writeFloatArr(bw, arr[i]);
        }
    }

}
