/*
 * Encrypts strings with AES under a key derived from a fixed passphrase and returns Base64, and
 * Decrypt reverses this. Encrypt writes a random IV in front of the ciphertext, and Decrypt reads
 * it back from there. Both methods must derive the key and block size the same way for the round
 * trip to work.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Galbenia.Web.Safe
{
	internal class SecurityUtils
	{
		private static string key = "<ENCRYPTION_PASSPHRASE>";

		public static string Encrypt(string input)
		{
			var stringToEncrypt = input;
			var inputBytes = Encoding.UTF8.GetBytes(stringToEncrypt);
			var salt = Encoding.UTF8.GetBytes(key);

			// Generate some pasword bytes from the secret phrase
			var aes = new AesManaged();
			var rfc = new Rfc2898DeriveBytes(key, salt);

			// Setup Cypher object to AES and given password
			// Make some assumptions
			aes.BlockSize = aes.LegalBlockSizes[0].MaxSize;
			aes.KeySize = aes.LegalKeySizes[0].MaxSize;
			// The same passphrase and salt always yield the same key bytes; a 256-bit key size
			// takes 32 of them.
			aes.Key = rfc.GetBytes(aes.KeySize / 8);
			aes.GenerateIV();

			// A fresh IV for each text, written ahead of the ciphertext for Decrypt
			var encryptor = aes.CreateEncryptor();
			var stream = new MemoryStream();
			stream.Write(aes.IV, 0, aes.IV.Length);
			var crypto = new CryptoStream(stream, encryptor, CryptoStreamMode.Write);

			// Encrypt my data
			crypto.Write(inputBytes, 0, inputBytes.Length);
			crypto.Flush();
			// Closing writes the final padded block, and ToArray below still works on the closed
			// MemoryStream.
			crypto.Close();

			var encryptedBytes = stream.ToArray();
			var b64encryptedStr = Convert.ToBase64String(encryptedBytes);
			return b64encryptedStr;
		}

		public static string Decrypt(string base64Input)
		{
			try
			{
				var converted = Convert.FromBase64String(base64Input);

				var salt = Encoding.UTF8.GetBytes(key);
				var aes = new AesManaged();
				var rfc = new Rfc2898DeriveBytes(key, salt);

				// Setup AES object for decryption
				aes.BlockSize = aes.LegalBlockSizes[0].MaxSize;
				aes.KeySize = aes.LegalKeySizes[0].MaxSize;
				aes.Key = rfc.GetBytes(aes.KeySize / 8);
				// The IV length must match the block size used in Encrypt; for example, 128 bits
				// means the first 16 bytes.
				var iv = new byte[aes.BlockSize / 8];
				Array.Copy(converted, iv, iv.Length);
				aes.IV = iv;

				//Decrypt step
				var decryptor = aes.CreateDecryptor();
				var stream = new MemoryStream();
				var crypto = new CryptoStream(stream, decryptor, CryptoStreamMode.Write);

				// The ciphertext starts right after the IV.
				crypto.Write(converted, iv.Length, converted.Length - iv.Length);
				crypto.Flush();
				crypto.Close();

				var decryptedBytes = stream.ToArray();
				var utfD1 = Encoding.UTF8.GetString(decryptedBytes, 0, decryptedBytes.Length);

				return utfD1;
			}
			catch (FormatException)
			{
				// Input that is not Base64 is returned unchanged, so plain text passes through,
				// while other exceptions still propagate.
				return base64Input;
			}
		}
	}
}
