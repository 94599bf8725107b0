/*
 * Packs and unpacks big-endian packet headers and signs bodies. Outgoing headers are 6 bytes
 * holding length, uuid and command as 16-bit values, where the length counts everything after the
 * length field itself. createHeaderBytes2 returns the last 4 bytes and writes the length into a
 * separate 2-byte buffer. Incoming headers are 8 bytes of length, sequence number, command and
 * state. getSignedMD5 hashes the UTF-8 secret merged with the body and returns lowercase hex.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;

public class NetDataUtil {

    public static int currentSN = 1;
    public  static int SEND_HEADER_LENGTH = 6; 
    public  static int HEADER_LENGTH = 8; 
    private static string secret = "REPLACE_WITH_SIGNING_SECRET"; 
    private static int MAGIC_NUM = 2037952207; 
   public static byte[] createHeaderBytes(int cmdCode , int bodyLen , int uuid )
    {
        // For example, bodyLen 10 gives 6 - 2 + 10 = 14, written as 0x00 0x0E. Values are cast to
        // short, so only the low 16 bits of each field are kept.
        int packet_len = SEND_HEADER_LENGTH - 2 + bodyLen;
          
        byte[] headerBytes = new byte[SEND_HEADER_LENGTH];
        byte[] lenBytes = short2bytes((short)packet_len);
        headerBytes[0] = lenBytes[0];
        headerBytes[1] = lenBytes[1];
        byte[] uuidBytes = short2bytes((short)uuid);
        headerBytes[2] = uuidBytes[0];
        headerBytes[3] = uuidBytes[1];
        byte[] cmdBytes = short2bytes((short)cmdCode);
        headerBytes[4] = cmdBytes[0];
        headerBytes[5] = cmdBytes[1];
        return headerBytes;
    }

    /// <summary>
    /// packLenData must hold at least two bytes; it receives the same length that createHeaderBytes
    /// puts at offsets 0-1.
    /// </summary>
    public static byte[] createHeaderBytes2(int cmdCode, int bodyLen, int uuid, ref byte[] packLenData)
    {
        int packet_len = SEND_HEADER_LENGTH - 2 + bodyLen;
        byte[] headerBytes = new byte[SEND_HEADER_LENGTH - 2];
         
        byte[] uuidBytes = short2bytes((short)uuid);
        headerBytes[0] = uuidBytes[0];
        headerBytes[1] = uuidBytes[1];
        byte[] cmdBytes = short2bytes((short)cmdCode);
        headerBytes[2] = cmdBytes[0];
        headerBytes[3] = cmdBytes[1];


        byte[] lenBytes = short2bytes((short)packet_len);
        packLenData[0]  = lenBytes[0];
        packLenData[1]  = lenBytes[1];

        return headerBytes;
    }


    public static byte[] encodeValueToBytes(object value)
    {
        byte[] toBytes = null;

        // Only a boxed short or int is encoded; any other type, including long or byte, returns
        // null.
        if(value is short)
        {
            toBytes = BitConverter.GetBytes((short)value);
        }

        if (value is int)
        {
            toBytes = BitConverter.GetBytes((int)value);
        }
        if (toBytes != null) CollectionUtil.reverseArr(toBytes);
        return toBytes;
    }

    /// <summary>
    /// Returns null for any length other than 8. The ushort casts turn the signed 16-bit reads back
    /// into 0-65535, so 0xFF 0xFF reads as -1 and becomes 65535.
    /// </summary>
    public static  ProtoHeader decodeHeader(byte[] data)
    {
        Debug.Log("qqqqqqqqqqqqqqqqqqqqq");
        if(data.Length != HEADER_LENGTH)
        {
            Debug.Log("rrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrr");
            MyLog.LogError(string.Format("header length is wrong ,the correct length is {0}, but data here length is {1}",HEADER_LENGTH,data.Length));
            return null;
        }
        Debug.Log("eeeeeeeeeeeeeeeeeeeeeeeee");
        ProtoHeader header = new ProtoHeader();

        header.packet_len = (ushort)bytes2short(data, 0);
        header.sn = (ushort)bytes2short(data, 2);
        header.cmd = (ushort)bytes2short(data, 4);
        header.state = (ushort)bytes2short(data, 6);

        Debug.Log(header.ToString());

        return header;
    }

    public static int decodeBytesToInt32(byte[] data)
    {
        CollectionUtil.reverseArr(data);
        return BitConverter.ToInt32(data,0);
    }

    public static short decodeBytesToInt16(byte[] data)
    {
        CollectionUtil.reverseArr(data);
        return BitConverter.ToInt16(data, 0);
    }

    public static string getSignedMD5(byte[] body)
    {

        byte[] signBytes = CollectionUtil.mergeArr(Encoding.UTF8.GetBytes(secret), body);
        MD5 tool = new MD5CryptoServiceProvider();
        byte[] hash = tool.ComputeHash(signBytes);
        return convertToBytesStringWithoutBar(hash);
    }


    /// <summary>
    /// Each byte is formatted as uppercase hex, padded to two digits (0x0A gives "0A") and
    /// lowercased at the end, so a 16-byte MD5 yields 32 characters.
    /// </summary>
    private static string convertToBytesStringWithoutBar(byte[] datas)
    {
        string ret = string.Empty;
        for (int i = 0; i < datas.Length; i++)
        {
             ret += datas[i].ToString("X").PadLeft(2, '0');
        }
        return (ret.ToLower());
    }

    /// <summary>
    /// Fills the array from the end, so the high byte comes first: 0x1234 gives {0x12, 0x34}.
    /// </summary>
    private static byte[] short2bytes(short x)
    {
        byte[] b = new byte[2];
        for (int i = b.Length; i > 0; i--)
        {
            b[i - 1] = (byte)x;
            x >>= 8;
        }
        return b;
    }

    /// <summary>
    /// Reads two bytes, high byte first: {0x01, 0x02} gives 1, then 1&lt;&lt;8 | 2 = 258.
    /// </summary>
    private static short bytes2short(byte[] b,int startIndex)
    {
        short s = 0;
        for (int i = startIndex; i < startIndex+2; i++)
        {
            s <<= 8;
            s |= (short)b[i];
        }
        return s;
    }


}
