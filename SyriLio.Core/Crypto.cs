using System;
using System.IO;
using System.Security.Cryptography;

namespace SyriLio.Core
{
	/// <summary>
	/// Rijndael encryption with PKCS7 padding, for byte arrays, Base64 strings and files, either
	/// from an explicit key and IV or from a password.
	/// </summary>
	public class Crypto
	{
		public Crypto()
		{
		}

		/// <summary>
		/// Encrypts a block of bytes using a Key and IV
		/// </summary>
		/// <param name="clearData">Clear plan text block in bytes</param>
		/// <param name="Key">Key to use</param>
		/// <param name="IV">Inialization vector</param>
		/// <returns></returns>
		public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV) 
		{
			// The encrypted bytes are only complete after the CryptoStream is closed, because
			// closing writes the final padded block; ToArray must come after Close.
			MemoryStream msEncrypt = new MemoryStream();
 
			// Create a RijnDael class we are going to use for Key generation and encryption
			Rijndael RijndaelAlg = Rijndael.Create();
 
			// PKCS7 pads the plain text to a whole block, so the output is always longer than the
			// input, by 1 to 16 bytes with the 16 byte default block.
			RijndaelAlg.Padding = PaddingMode.PKCS7;
			// Create Key and Iv byte arrays
			RijndaelAlg.Key = Key;
			RijndaelAlg.IV = IV;

			CryptoStream csEncrypt = new CryptoStream(msEncrypt, 
				RijndaelAlg.CreateEncryptor(), 
				CryptoStreamMode.Write);

			csEncrypt.Write(clearData, 0, clearData.Length);

			csEncrypt.Close();
			byte[] encryptedData = msEncrypt.ToArray();
			return encryptedData;
		}
		
		/// <summary>
		/// Encrypts a string using a password
		/// </summary>
		/// <param name="clearText">String to encrypt</param>
		/// <param name="Password">Password</param>
		/// <returns></returns>
		public static string Encrypt(string clearText, string Password) 
		{
			// Text is encoded as UTF-16, so Decrypt must decode with the same encoding to get the
			// string back.
			byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);

			// Key and IV come from the same PasswordDeriveBytes instance in this order: the first
			// 32 bytes are the key and the next 16 the IV. Swapping the calls, or changing the
			// salt, makes earlier output undecryptable.
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] {0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c});

			// A 32 byte key selects 256-bit Rijndael; the 16 byte IV must match the block size.
			byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));

			return Convert.ToBase64String(encryptedData);
		}

		/// <summary>
		/// Encrypts a block of bytes using a password
		/// </summary>
		/// <param name="clearData">Array of bytes to encrypt</param>
		/// <param name="Password">Password</param>
		/// <returns></returns>
		public static byte[] Encrypt(byte[] clearData, string Password) 
		{
			// Must use the same salt and the same 32 then 16 byte order as the string overload so
			// the two produce interchangeable results.
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] {0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c});

			return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
		}

		/// <summary>
		/// Encrypts a file using a password
		/// </summary>
		/// <param name="fileIn">File to encrypt</param>
		/// <param name="fileOut">Output file location</param>
		/// <param name="Password">Password</param>
		public static void Encrypt(string fileIn, string fileOut, string Password) 
		{

			// First we are going to open the file streams 
			FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
			// Create replaces an existing file, so no old tail bytes stay after the new ciphertext.
			FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
 
			// Then we are going to derive a Key and an Initialization Vector (IV) from the Password.
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] {0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c});
 
			// Create a RijnDael class we are going to use for Key generation and encryption
			Rijndael RijndaelAlg = Rijndael.Create();
 
			RijndaelAlg.Padding = PaddingMode.PKCS7;
			// Create Key and Iv byte arrays
			RijndaelAlg.Key = pdb.GetBytes(32);
			// Key and IV are derived exactly as in the byte and string overloads, so a file
			// encrypted here decrypts with any of them given the same password.
			RijndaelAlg.IV = pdb.GetBytes(16);
 
			// Create our CryptoStream
			CryptoStream csEncrypt = new CryptoStream(fsOut, RijndaelAlg.CreateEncryptor(), CryptoStreamMode.Write);
 
			// The file is streamed in 4096 byte chunks so large files are not read into memory at
			// once.
			int bufferLen = 4096;
			byte[] buffer = new byte[bufferLen];
			int bytesRead;
 
			// The final pass writes zero bytes when Read hits end of file, which is harmless; the
			// loop ends on that pass.
			do 
			{
				// read a chunk of data from the input file
				bytesRead = fsIn.Read(buffer, 0, bufferLen);

				// encrypt it
				csEncrypt.Write(buffer, 0, bytesRead);

			} while (bytesRead != 0);
 
			// close the Cryptostream
			csEncrypt.Close();

			// close the in stream
			fsIn.Close();
		}

		/// <summary>
		/// Decrypts an array of bytes using a Key and IV
		/// </summary>
		/// <param name="cipherData">Cipher byte array to decrypt</param>
		/// <param name="Key">Key to use</param>
		/// <param name="IV">Initialization vector</param>
		/// <returns></returns>
		public static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV) 
		{
			// Closing the CryptoStream flushes the final block and strips the padding; a wrong key
			// or damaged data usually surfaces there as a CryptographicException.
			MemoryStream msDecrypt = new MemoryStream();
 
			// Create a RijnDael class we are going to use for decryption
			Rijndael RijndaelAlg = Rijndael.Create();
 
			// Padding, key and IV must match those used to encrypt or the padding check fails.
			RijndaelAlg.Padding = PaddingMode.PKCS7;
			RijndaelAlg.Key = Key;
			RijndaelAlg.IV = IV;

			CryptoStream csDecrypt = new CryptoStream(msDecrypt, 
				RijndaelAlg.CreateDecryptor(), 
				CryptoStreamMode.Write);

			csDecrypt.Write(cipherData, 0, cipherData.Length);

			csDecrypt.Close();
			byte[] decryptedData = msDecrypt.ToArray();
			return decryptedData;
		}

		/// <summary>
		/// Decrypts a string using a Password
		/// </summary>
		/// <param name="cipherText">Cipher string to decrypt</param>
		/// <param name="Password">Password</param>
		/// <returns></returns>
		public static string Decrypt(string cipherText, string Password) 
		{

			// First we need to turn the input string into a byte array.
			byte[] cipherBytes = Convert.FromBase64String(cipherText);
 
			// Then, we need to turn the password into Key and IV
			// We are using salt to make it harder to guess our Key using a dictionary attack - 
			// trying to guess a password by enumerating all possible words.
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] {0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c});

			// Key and IV are derived in the same order as in Encrypt: 32 key bytes first, then 16
			// IV bytes.
			byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));

			// Must use UTF-16 to match the encoding used in Encrypt(string, string).
			return System.Text.Encoding.Unicode.GetString(decryptedData);
		}

		/// <summary>
		/// Decrypts an array of bytes using a password
		/// </summary>
		/// <param name="cipherData">Cipher bytes to decrypt_</param>
		/// <param name="Password">Password</param>
		/// <returns></returns>
		public static byte[] Decrypt(byte[] cipherData, string Password) 
		{
			// Same salt and derivation order as the other password overloads so data encrypted by
			// any of them can be decrypted here.
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] {0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c});

			byte[] decryptedData = Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));

			return decryptedData;
		}

		/// <summary>
		/// Decrypts a file using a password
		/// </summary>
		/// <param name="fileIn">File to decrypt</param>
		/// <param name="fileOut">File output location</param>
		/// <param name="Password">Password</param>
		public static void Decrypt(string fileIn, string fileOut, string Password) 
		{
			// First we are going to open the file streams 
			FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
			// Create replaces an existing target file, so no old bytes stay past the new output.
			FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
 
			// Then we are going to derive a Key and an Initialization Vector (IV) from the Password.
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] {0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c});
 
			// Create a RijnDael class we are going to use for decryption
			Rijndael RijndaelAlg = Rijndael.Create();
 
			RijndaelAlg.Padding = PaddingMode.PKCS7;
			RijndaelAlg.Key = pdb.GetBytes(32);
			// The IV is read after the key from the same deriver, mirroring the file Encrypt.
			RijndaelAlg.IV = pdb.GetBytes(16);
 
			// Create our CryptoStream
			CryptoStream csDecrypt = new CryptoStream(fsOut, RijndaelAlg.CreateDecryptor(), CryptoStreamMode.Write);
 
			// Streams in 4096 byte chunks; the padding is removed only when the CryptoStream is
			// closed.
			int bufferLen = 4096;
			byte[] buffer = new byte[bufferLen];
			int bytesRead;
 
			do 
			{
				// read a chunk of data from the input file
				bytesRead = fsIn.Read(buffer, 0, bufferLen);

				// decrypt it
				csDecrypt.Write(buffer, 0, bytesRead);

			} while (bytesRead != 0);
 
			// close the Cryptostream; a wrong password or damaged input makes this throw, and
			// both files are closed anyway
			try
			{
				csDecrypt.Close();
			}
			finally
			{
				fsOut.Close();

				// close the in stream
				fsIn.Close();
			}
		}
	}
}
