using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace ChivalryRCON
{
    /// <summary>
    /// Class to generate SHA1 hashed for the encrypted remote login
    /// </summary>
    public static class SHA1Util
    {
        /// <summary>
        /// Creates the hashed UTF8 String
        /// </summary>
        /// <param name="s">UTF8 String to convert to SHA1</param>
        /// <returns></returns>
        public static string SHA1HashStringForUTF8String(string s)
        {
            byte[] utf8_str = Encoding.UTF8.GetBytes(s);
            // The SHA1 instance is never disposed; each call creates a new one.
            SHA1 sha1 = SHA1.Create();
            //Create hashed UTF8 String
            byte[] hashBytes = sha1.ComputeHash(utf8_str);
            //Return the hashed UTF8 String as a HEX string instead of bytes
            return HexStringFromBytes(hashBytes);
        }
        /// <summary>
        /// Converts an array of bytes to a hexadecimal string
        /// </summary>
        /// <param name="bytes">Bytes to convert</param>
        /// <returns></returns>
        public static string HexStringFromBytes(byte[] bytes)
        {
            var sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                // "X2" gives two uppercase hex digits per byte, so a 20-byte SHA-1 hash becomes a
                // 40-character string. For example, byte 0x0A gives "0A".
                var hex = b.ToString("X2");
                sb.Append(hex);
            }
            return sb.ToString();
        }
    }
}
