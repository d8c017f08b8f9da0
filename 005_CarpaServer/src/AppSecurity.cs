/*
 * Provides two-layer string encryption plus an MD5 hex digest. GetMsgCiphertext encrypts with
 * desKey1 and then desKey2, and GetMsgPlainttext undoes this in reverse order. Both layers go
 * through EncryptDES and DecryptDES. Those helpers return their input unchanged on any exception,
 * so the two wrappers detect a failed layer by comparing a result with its input. GetMD5 is
 * independent of the DES path.
 */
using System;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.IO;

namespace CarpaServer
{
    public class AppSecurity
    {
        private static string desKey1 = "KEY1_PLH";
        private static string desKey2 = "KEY2_PLH";
        /// <summary>
        /// Used as the IV by both EncryptDES and DecryptDES, so the two directions only agree while
        /// they share this array.
        /// </summary>
        private static byte[] Keys = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// 密文
        /// </summary>
        public static string GetMsgCiphertext(string encryptString)
        {
            string originEncryptString = string.Empty;
            string twiceEncryptString = string.Empty;

            // On failure EncryptDES returns its input. The comparison below therefore tells
            // success from failure, and any failed layer yields the original plaintext.
            originEncryptString = EncryptDES(encryptString, desKey1);
            if (originEncryptString != encryptString)
            {
                twiceEncryptString = EncryptDES(originEncryptString, desKey2);
                if (twiceEncryptString != originEncryptString)
                    return twiceEncryptString;
                else
                    return encryptString;
            }
            else
                return encryptString;
        }

        /// <summary>
        /// 明文
        /// </summary>
        public static string GetMsgPlainttext(string decryptString)
        {
            string originDecryptString = string.Empty;
            string twiceDecryptString = string.Empty;

            // desKey2 is removed first because it was applied last. A string that is not valid
            // Base64 fails here and comes back unchanged.
            originDecryptString = DecryptDES(decryptString, desKey2);
            if (originDecryptString != decryptString)
            {
                twiceDecryptString = DecryptDES(originDecryptString, desKey1);
                // If only this inner layer fails, the result is the once-decrypted text, which is
                // still the desKey1 Base64 ciphertext.
                if (twiceDecryptString != originDecryptString)
                    return twiceDecryptString;
                else
                    return originDecryptString;
            }
            else
                return originDecryptString;
        }

        public static string GetMD5(string str)
        {
            MD5 md5Hash = new MD5CryptoServiceProvider();
            // The bytes come from the platform default encoding, so the digest matches another
            // system only if it encodes the text the same way.
            byte[] data = Encoding.Default.GetBytes(str);
            byte[] hash = md5Hash.ComputeHash(data);
            string result = "";
            for (int i = 0; i < hash.Length; i++)
            {
                // "x2" gives two lowercase hex digits per byte, so the 16-byte digest becomes a
                // 32-character string.
                result += hash[i].ToString("x2");
            }
            return result;
        }

        /// <summary>
        /// 使用【DES】算法【加密】
        /// </summary>
        /// <param name="encryptString">加密的字符串</param>
        /// <param name="key">加密的密钥</param>
        /// <returns>加密后的字符串</returns>
        public static string EncryptDES(string encryptString, string key)
        {
            try
            {
                // A key shorter than eight characters makes Substring throw. The catch block then
                // returns the input unencrypted.
                byte[] rgbKey = Encoding.UTF8.GetBytes(key.Substring(0, 8));
                byte[] rgbIV = Keys;
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // Writes the padded final block. Without it the last partial block would be
                // missing from mStream.
                cStream.FlushFinalBlock();
                // Base64 makes the ciphertext a string, which is the form DecryptDES decodes back
                // at its start.
                return Convert.ToBase64String(mStream.ToArray());
            }
            catch
            {
                return encryptString;
            }
        }

        /// <summary>
        /// 使用【DES】算法【解密】
        /// </summary>
        /// <param name="decryptString">解密的字符串</param>
        /// <param name="key">解密的密钥</param>
        /// <returns>解密后的字符串</returns>
        public static string DecryptDES(string decryptString, string key)
        {
            try
            {
                byte[] rgbKey = Encoding.UTF8.GetBytes(key.Substring(0, 8));
                byte[] rgbIV = Keys;
                // Non-Base64 input throws here and is returned as is.
                byte[] inputByteArray = Convert.FromBase64String(decryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                // Decoded as UTF-8, mirroring the UTF-8 encoding in EncryptDES.
                return Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch
            {
                return decryptString;
            }
        }
    }
}
