/*
 * Encrypts strings with AES into Base64 and back. The key and IV come from a passphrase through
 * PBKDF2 with 1000 iterations and a fixed salt, and a built-in default passphrase is used when it
 * is null. As a result, the same text and passphrase always give the same output.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace VitalEncryption
{
	public static class Encrypt
	{
		private const string DefaultKey = "PhotoFileOrganizer.vital";
		private static readonly byte[] Salt = Encoding.UTF8.GetBytes("VitalEncryption");

		public static string EncryptString(string text, string key)
		{
			using (var aes = CreateAes(key))
			using (var encryptor = aes.CreateEncryptor())
			{
				var bytes = Encoding.UTF8.GetBytes(text);
				return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
			}
		}

		public static string DecryptString(string text, string key)
		{
			using (var aes = CreateAes(key))
			using (var decryptor = aes.CreateDecryptor())
			{
				var bytes = Convert.FromBase64String(text);
				return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
			}
		}

		private static Aes CreateAes(string key)
		{
			var aes = Aes.Create();
			using (var deriveBytes = new Rfc2898DeriveBytes(key ?? DefaultKey, Salt, 1000))
			{
				aes.Key = deriveBytes.GetBytes(32);
				// The IV is the 16 bytes that follow the 32 key bytes in one derived stream, so
				// both directions get the same pair.
				aes.IV = deriveBytes.GetBytes(16);
			}
			return aes;
		}
	}
}
