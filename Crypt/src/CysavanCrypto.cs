/*
 * Turns strings into other strings in three ways. DesCrypto encrypts UTF-16 text with DES under a
 * fixed key and vector and carries the result as Base64. Md5Crypto hashes text to a lowercase hex
 * MD5 digest. CysavanCrypto XORs each character with a rolling value and writes it as two hex
 * digits. Each Decode undoes only output from the matching Encode in its class.
 */
using System;
using System.Globalization;
using System.Text;
namespace Crypt
{
    public class DesCrypto
    {
        /// <summary>
        /// Key and Vector are shared by both DES methods and must each stay 8 bytes; Decode can
        /// only read text encrypted with this same pair.
        /// </summary>
        private static byte[] Key = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        private static byte[] Vector = new byte[] { 0x08, 0x07, 0x06, 0x05, 0x04, 0x03, 0x02, 0x01 };
        public static string Decode(string dataString)
        {
            string s = string.Empty;
            // Only the empty string skips the work and yields an empty result.
            if (dataString != string.Empty)
            {
                UnicodeEncoding encoding = new UnicodeEncoding();
                byte[] buffer = Convert.FromBase64String(dataString);
                System.Security.Cryptography.DES des = new System.Security.Cryptography.DESCryptoServiceProvider();
                // TransformFinalBlock strips the padding Encode added; the bytes are then read as
                // UTF-16 to match Encode.
                byte[] bytes = des.CreateDecryptor(Key, Vector).TransformFinalBlock(buffer, 0, buffer.Length);
                s = encoding.GetString(bytes, 0, bytes.Length);
            }
            return s;
        }
        public static string Encode(string dataString)
        {
            string s = string.Empty;
            if (dataString != string.Empty)
            {
                UnicodeEncoding encoding = new UnicodeEncoding();
                // UTF-16 gives two bytes per character, so "ab" becomes 4 bytes, padded to one
                // 8-byte block before Base64.
                byte[] bytes = encoding.GetBytes(dataString);
                System.Security.Cryptography.DES des = new System.Security.Cryptography.DESCryptoServiceProvider();
                byte[] inArray = des.CreateEncryptor(Key, Vector).TransformFinalBlock(bytes, 0, bytes.Length);
                s = Convert.ToBase64String(inArray);
            }
            return s;
        }
    }
    public class Md5Crypto
    {
        public static string Encode(string source)
        {
            // With ASCII as the default, characters outside ASCII hash as '?' unless another
            // encoding is passed.
            return Encode(source, new ASCIIEncoding());
        }
        public static string Encode(string source, Encoding encoding)
        {
            System.Security.Cryptography.MD5 md = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] buffer = md.ComputeHash(encoding.GetBytes(source));
            StringBuilder builder = new StringBuilder();
            // Each of the 16 digest bytes becomes two lowercase hex digits, giving 32 characters.
            for (int i = 0; i < buffer.Length; i++)
            {
                builder.AppendFormat("{0:x02}", buffer[i]);
            }
            return builder.ToString();
        }
    }
    public class CysavanCrypto  
    {
        public static string Decode(string s)
        {
            StringBuilder builder = new StringBuilder();
            // Lowercasing and CRLF removal let upper-case or line-wrapped hex parse; the loop then
            // reads two digits per character.
            s = s.ToLower();
            s = s.Replace("\r\n", "");
            int startIndex = 0;
            // ^ 是按位异或
            int code = 0x11;
            while (startIndex < s.Length)
            {
                code++;
                int charCode = int.Parse(s.Substring(startIndex, 2), NumberStyles.HexNumber);
                // The mask starts at 0x12 and rises to 0xff. It then wraps to 0x11 for one
                // character, and resetting to 0x12 makes the next mask 0x13. This sequence must
                // mirror Encode exactly.
                if (code > 0xff)
                {
                    code = 0x11;
                }
                charCode = (charCode ^ code);
                // Chr 返回与指定的字符代码对应的字符
                if (0x11 == code)
                {
                    code = 0x12;
                }
                builder.Append(Microsoft.VisualBasic.Strings.Chr(charCode));
                startIndex += 2;
            }
            return builder.ToString();
        }

        public static string Encode(string s)
        {
            StringBuilder builder = new StringBuilder();
            int code = 0x11;
            for (int i = 0; i < s.Length; i++)
            {
                code++;
                if (code > 0xff)
                {
                    code = 0x11;
                }
                // Asc 返回字符串中第一个字母的字符代码
                int charCode = Microsoft.VisualBasic.Strings.Asc(s[i]);
                // For example, a first character 'A' (0x41) XOR 0x12 gives 0x53, written as "53".
                int encodedCode = charCode ^ code;
                string str = encodedCode.ToString("x");
                // Padding to two digits keeps Decode's fixed-width reads aligned, so 0x0a is
                // written as "0a".
                if (str.Length == 1)
                {
                    builder.Append("0");
                }
                builder.Append(str);
                if (0x11 == code)
                {
                    code = 0x12;
                }
            }
            return builder.ToString();
        }

        public static string Encode(object s)
        {
            // Encodes the text returned by the object's ToString.
            return Encode(s.ToString());
        }
    }
}
