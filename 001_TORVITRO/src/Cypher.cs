/*
 * Encrypts a string as UTF-8 bytes with DES and returns Base64, and DecodeDES reverses this;
 * decoding needs the same key and vector used to encode.
 */
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace TORVITRO
{
	public class Cypher
	{
		public static string EncodeDES(byte[] key, byte[] vector, string value)
		{
			DES des = new DESCryptoServiceProvider();
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cs = new CryptoStream(memoryStream, des.CreateEncryptor(key, vector), CryptoStreamMode.Write);

			byte[] data = new UTF8Encoding().GetBytes(value);
			cs.Write(data, 0, data.Length);
			// FlushFinalBlock writes the padded last block; without it the final bytes would never
			// reach memoryStream.
			cs.FlushFinalBlock();

			cs.Close();
			return System.Convert.ToBase64String(memoryStream.ToArray());
		}

		public static string DecodeDES(byte[] key, byte[] vector, string value)
		{
			DES des = new DESCryptoServiceProvider();
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cs = new CryptoStream(memoryStream, des.CreateDecryptor(key, vector), CryptoStreamMode.Write);

			byte[] data = System.Convert.FromBase64String(value);
			cs.Write(data, 0, data.Length);
			cs.FlushFinalBlock();

			cs.Close();
			return new UTF8Encoding().GetString(memoryStream.ToArray());
		}
	}
}
