/*
 * Converts between hex text and bytes. Reading takes two characters per byte and drops an odd last
 * one, and text that is not hex throws FormatException. Writing gives uppercase pairs with no
 * separators, as in 0A1B.
 */
using System;

namespace galmeRo.mBackup.Utilities
{
    class DataConversion
    {
        //Bytes of hex text; null or empty text reads as no bytes
        public static byte[] ReadHexData(string hexString)
        {
            if (string.IsNullOrEmpty(hexString))
                return new byte[0];

            byte[] data = new byte[hexString.Length / 2];
            for (int index = 0; index < data.Length; index++)
            {
                data[index] = Convert.ToByte(hexString.Substring(index * 2, 2), 16);
            }
            return data;
        }

        public static string HexDataToString(byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", "");
        }
    }
}
