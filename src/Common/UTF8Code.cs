/*
 * Re-encodes each UTF-16 char as its UTF-8 byte values, one byte per output char. Chars below 0x80
 * pass through unchanged and others become two or three chars.
 */
using System.Text;

namespace Common
{
    public class UTF8Code
    {

        public static string UTF8String(string unicodeString)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < unicodeString.Length; i++)
            {
                int temp = (int)unicodeString[i];
                int insertAt = result.Length;
                if (temp >= 0x80)
                {
                    int lead = 0xC0;
                    int leadLimit = 0x1F;
                    while (true)
                    {
                        byte utf8 = (byte)(temp & 0x3F);
                        utf8 |= 0x80;
                        // Each continuation byte goes in at insertAt, ahead of those already
                        // written for this char, so the bytes end up in order. For 0xE9: 0x29|0x80
                        // gives 0xA9, temp becomes 3, which fits 0x1F, and the lead is 0xC3,
                        // giving C3 A9.
                        result.Insert(insertAt, (char)utf8);
                        temp >>= 6;
                        if (temp <= leadLimit)
                        {
                            break;
                        }
                        lead = (lead >> 1) | 0x80;
                        leadLimit >>= 1;
                    }
                    temp |= lead;
                }
                result.Insert(insertAt, (char)temp);
            }
            return result.ToString();
        }

    }
}
