using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Common.Logging;

namespace Common.Util
{
	/// <summary>
	/// Helper class to do encryption/decryption
	/// </summary>
	public class EncryptionHelper : HelperClassBase
	{
		/// <summary>
		/// The buffer size to use for reading/writing data
		/// </summary>
		private const int BUFFER_LENGTH = 4096;

		/// <summary>
		/// The salt value to use when encrypting and decrypting
		/// </summary>
		private static byte[] SALT_KEY = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

		/// <summary>
		/// Method used to encrypt byte arrays
		/// </summary>
		/// <param name="unencryptedData">The data to encrypt</param>
		/// <param name="key">The key to use for encryption</param>
		/// <param name="iv">The IV to use for encryption</param>
		/// <returns>The encrypted version of the provided data</returns>
		public static byte[] Encrypt( byte[] unencryptedData, byte[] key, byte[] iv )
		{
			// Key must be a valid Rijndael key length (16, 24 or 32 bytes) and IV must match the
			// block size, 16 bytes by default; otherwise setting them throws.
			MemoryStream memoryStream = new MemoryStream();
			Rijndael rijndael = Rijndael.Create();
			rijndael.Key = key;
			rijndael.IV = iv;
			CryptoStream cryptoStream = new CryptoStream( memoryStream, rijndael.CreateEncryptor(), CryptoStreamMode.Write );
			cryptoStream.Write( unencryptedData, 0, unencryptedData.Length );
			// Close must come before ToArray because it flushes the final padded block. ToArray
			// still works on a closed MemoryStream.
			cryptoStream.Close();
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Method used to encrypt strings
		/// </summary>
		/// <param name="unencryptedString">The data to encrypt</param>
		/// <param name="password">The password to use for encryption</param>
		/// <returns>The encrypted version of the provided data</returns>
		public static string Encrypt( string unencryptedString, string password )
		{
			// Encoding.Unicode is UTF-16 little-endian, two bytes per char; Decrypt(string,
			// string) decodes with the same encoding, and the two must stay paired.
			byte[] unencryptedData = Encoding.Unicode.GetBytes( unencryptedString );
			PasswordDeriveBytes GenKey = new PasswordDeriveBytes( password, SALT_KEY );
			// Both values come from one PasswordDeriveBytes instance in argument order: the first
			// 32 bytes become the key and the next 16 the IV. Every decrypt path draws them the
			// same way, so changing either size or the order breaks existing ciphertext.
			byte[] encryptedData = Encrypt(unencryptedData, GenKey.GetBytes(32), GenKey.GetBytes(16));
			// Base64 lets the ciphertext travel as text; Decrypt(string, string) expects exactly
			// this form.
			return Convert.ToBase64String(encryptedData);
		}

		/// <summary>
		/// Method used to encrypt byte arrays
		/// </summary>
		/// <param name="unencryptedData">The data to encrypt</param>
		/// <param name="password">The password to use for encryption</param>
		/// <returns>The encrypted version of the provided data</returns>
		public static byte[] Encrypt( byte[] unencryptedData, string password )
		{
			PasswordDeriveBytes GenKey = new PasswordDeriveBytes( password, SALT_KEY );
			return Encrypt( unencryptedData, GenKey.GetBytes( 32 ), GenKey.GetBytes( 16 ) );
		}

		/// <summary>
		/// Method used to encrypt files
		/// </summary>
		/// <param name="inputFilePath">The file to encrypt</param>
		/// <param name="outputFilePath">The file to encrypt to</param>
		/// <param name="password">The password to use for encryption</param>
		public static void Encrypt( string inputFilePath, string outputFilePath, string password )
		{
			// Create the streams used for Encryption
			FileStream fileStream = new FileStream(inputFilePath, FileMode.Open, FileAccess.Read);
			// FileMode.Create truncates an existing output file before anything is written.
			FileStream outFileStream = new FileStream(outputFilePath, FileMode.Create, FileAccess.Write);
			PasswordDeriveBytes GenKey = new PasswordDeriveBytes(password, SALT_KEY);
			Rijndael Rijndael = Rijndael.Create();
			Rijndael.Key = GenKey.GetBytes(32);
			Rijndael.IV = GenKey.GetBytes(16);
			CryptoStream cryptoStream = new CryptoStream(outFileStream, Rijndael.CreateEncryptor(), CryptoStreamMode.Write);

			// Read from the input and write to the crypto stream
			byte[] I = new byte[BUFFER_LENGTH];
			int readCount = 0;
			// The last pass reads 0 bytes and writes nothing; the loop ends after that empty read.
			do
			{
				readCount = fileStream.Read( I, 0, BUFFER_LENGTH );
				cryptoStream.Write( I, 0, readCount );
			}
			while ( readCount != 0 );

			// Close the pipes we're using
			cryptoStream.Close();
			// Closing the CryptoStream flushes the final block and also closes outFileStream, so
			// only the input stream is closed here.
			fileStream.Close();
		}

		/// <summary>
		/// Method used to decrypt byte arrays
		/// </summary>
		/// <param name="encryptedData">The data to decrypt</param>
		/// <param name="key">The key</param>
		/// <param name="iv">The IV</param>
		/// <returns>The decrypted version of the provided data</returns>
		public static byte[] Decrypt(byte[] encryptedData, byte[] key, byte[] iv)
		{
			MemoryStream memoryStream = new MemoryStream();
			Rijndael Rijndael = Rijndael.Create();
			Rijndael.Key = key;
			Rijndael.IV = iv;
			CryptoStream cryptoStream = new CryptoStream(memoryStream, Rijndael.CreateDecryptor(), CryptoStreamMode.Write);
			cryptoStream.Write(encryptedData, 0, encryptedData.Length);
			// Close strips the padding; a wrong key, IV or password usually shows up here as a
			// CryptographicException.
			cryptoStream.Close();
			return memoryStream.ToArray();
		}
		
		/// <summary>
		/// Method used to decrypt strings
		/// </summary>
		/// <param name="encryptedString">The data to decrypt</param>
		/// <param name="password">The password to use for decryption</param>
		/// <returns>The decrypted version of the provided data</returns>
		public static string Decrypt(string encryptedString, string password)
		{
			// Throws FormatException when the input is not valid Base64.
			byte[] encryptedData = Convert.FromBase64String(encryptedString);
			PasswordDeriveBytes GenKey = new PasswordDeriveBytes(password, SALT_KEY);
			byte[] unencryptedData = Decrypt(encryptedData, GenKey.GetBytes(32), GenKey.GetBytes(16));
			return Encoding.Unicode.GetString(unencryptedData);
		}
			
		/// <summary>
		/// Method used to decrypt byte arrays
		/// </summary>
		/// <param name="encryptedData">The data to decrypt</param>
		/// <param name="password">The password to use for decryption</param>
		/// <returns>The decrypted version of the provided data</returns>
		public static byte[] Decrypt(byte[] encryptedData, string password)
		{
			PasswordDeriveBytes GenKey = new PasswordDeriveBytes(password, SALT_KEY);
			return Decrypt(encryptedData, GenKey.GetBytes(32), GenKey.GetBytes(16));
		}

		/// <summary>
		/// Method used to decrypt files
		/// </summary>
		/// <param name="inputFilePath">The file to decrypt</param>
		/// <param name="outputFilePath">The file to decrypt to</param>
		/// <param name="Password">The password to use for decryption</param>
		public static void Decrypt(string inputFilePath, string outputFilePath, string Password)
		{
			// Create the streams used for Decryption.
			FileStream fileStream = new FileStream(inputFilePath, FileMode.Open, FileAccess.Read);
			FileStream outFileStream = new FileStream(outputFilePath, FileMode.Create, FileAccess.Write);
			PasswordDeriveBytes GenKey = new PasswordDeriveBytes(Password, SALT_KEY);
			Rijndael Rijndael = Rijndael.Create();
			Rijndael.Key = GenKey.GetBytes(32);
			Rijndael.IV = GenKey.GetBytes(16);
			CryptoStream cryptoStream = new CryptoStream(outFileStream, Rijndael.CreateDecryptor(), CryptoStreamMode.Write);

			// Read from the input and write to the crypto stream.
			byte[] I = new byte[BUFFER_LENGTH];
			int readCount = 0;
			// If Close throws on bad padding, the finally block still closes both files, leaving
			// whatever was written so far in the output file.
			try
			{
				do
				{
					readCount = fileStream.Read(I, 0, BUFFER_LENGTH);
					cryptoStream.Write(I, 0, readCount);
				}
				while (readCount != 0);
				cryptoStream.Close();
			}
			finally
			{
				fileStream.Close();
				outFileStream.Close();
			}
		}

		/// <summary>
		/// Method used to read a file (previously encrypted) to a <see cref="String"/>
		/// </summary>
		/// <param name="fullPath">The path to the file to read</param>
		/// <returns>The read <see cref="String"/></returns>
		public static string ReadEncryptedFile( Uri fullPath, string password )
		{
			string text = null;
			// Returns null when the path is null, the password is empty, or no bytes come back.
			if (fullPath != null )
			{
				if ( !EmptyObject( password ) )
				{
					byte[] bytes = ReadEncryptedFileBytes( fullPath, password );
					if ( bytes != null )
					{
						// The string file methods convert through CharHelper, not
						// Encoding.Unicode, and the file holds raw ciphertext rather than the
						// Base64 text that Encrypt(string, string) returns.
						char[] chars = CharHelper.FromBytes( bytes );
						text = new string( chars );
					}
				}
				else
				{
					Logs.Dbg.Log( "EncryptionHelper", "ReadEncryptedFile", "No password provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "EncryptionHelper", "ReadEncryptedFile", "No file/path provided" );
			}
			return text;
		}

		/// <summary>
		/// Method used to write the specified <see cref="String"/> to file using the specified path as 
		/// an encrypted file.
		/// </summary>
		/// <param name="fullPath">The path and file name</param>
		/// <param name="bytesToWrite">The <see cref="String"/> to write to the file</param>
		/// <param name="password">The password to use to encrypt the file</param>
		public static void WriteEncryptedFile( Uri fullPath, string bytesToWrite, string password )
		{
			if ( fullPath != null )
			{
				// Empty text is not encrypted: nothing is written and the call only logs.
				if ( !EmptyObject( bytesToWrite ) )
				{
					if ( !EmptyObject( password ) )
					{
						char[] chars = bytesToWrite.ToCharArray();
						byte[] bytes = CharHelper.ToBytes( chars );
						WriteEncryptedFile( fullPath, bytes, password );
					}
					else
					{
						Logs.Dbg.Log( "EncryptionHelper", "WriteEncryptedFile", "No password provided" );
					}
				}
				else
				{
					Logs.Dbg.Log( "EncryptionHelper", "WriteEncryptedFile", "No bytes to write provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "EncryptionHelper", "WriteEncryptedFile", "No file/path provided" );
			}
		}

		/// <summary>
		/// Method used to read a file (previously encrypted) using the provided path 
		/// as an array of bytes
		/// </summary>
		/// <param name="fullPath">The path to the file to read</param>
		/// <param name="password">The password for the file to read</param>
		/// <returns>The read byte array</returns>
		public static byte[] ReadEncryptedFileBytes( Uri fullPath, string password )
		{
			byte[] decrypted = null;
			if ( fullPath != null )
			{
				if ( !EmptyObject( password ) )
				{
					byte[] encrypted = FileHelper.ReadBinaryFile( fullPath );
					decrypted = Decrypt( encrypted, password );
				}
				else
				{
					Logs.Dbg.Log( "EncryptionHelper", "ReadEncryptedFileBytes", "No password provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "EncryptionHelper", "ReadEncryptedFileBytes", "No file/path provided" );
			}
			return decrypted;
		}

		/// <summary>
		/// Method used to write the specified array of <see cref="byte"/>s to the file specified by the 
		/// provided path as an encrypted file
		/// </summary>
		/// <param name="fullPath">The path and file name to write to</param>
		/// <param name="bytesToWrite">The bytes to write to the file</param>
		/// <param name="password">The password for the file</param>
		public static void WriteEncryptedFile( Uri fullPath, byte[] bytesToWrite, string password )
		{
			if ( fullPath != null )
			{
				if ( !EmptyObject( bytesToWrite ) )
				{
					if ( !EmptyObject( password ) )
					{
						// The file holds raw ciphertext bytes, so it is read back with
						// ReadEncryptedFileBytes, not Decrypt(string, string).
						byte[] encrypted = Encrypt( bytesToWrite, password );
						FileHelper.WriteBinaryFile( fullPath, encrypted );
					}
					else
					{
						Logs.Dbg.Log( "EncryptionHelper", "WriteEncryptedFile", "No password provided" );
					}
				}
				else
				{
					Logs.Dbg.Log( "EncryptionHelper", "WriteEncryptedFile", "No bytes to write provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "EncryptionHelper", "WriteEncryptedFile", "No file/path provided" );
			}
		}
	}
}
