/*
 * Converts between text and Base64. The text is first turned into bytes with the given encoding,
 * or with Encoding.Unicode (UTF-16 little-endian) when none is given.
 */
using System;
using System.Text;

namespace Common
{
    public class Base64
    {
        // エンコードスタティック
        public static string EncodeBase64( string strInput ) {
            return EncodeBase64( Encoding.Unicode , strInput );
        }
        public static string EncodeBase64( Encoding aEncoding , string strInput )
        {
            var EncodeBytes = aEncoding.GetBytes( strInput );

            return Convert.ToBase64String( EncodeBytes );
        }

        // デコードスタティック
        public static string DecodeBase64( string  strInput ){
            return DecodeBase64( Encoding.Unicode , strInput );
        }
        /// <summary>
        /// Decoding must use the encoding that was used to encode. Input that is not valid Base64
        /// makes Convert.FromBase64String throw FormatException.
        /// </summary>
        public static string DecodeBase64( Encoding aEncoding , string strInput ) {
            // Base64 バイトシーケンスから文字列へのエンコーディング
            return aEncoding.GetString( Convert.FromBase64String( strInput ) );
        }
    }
}
