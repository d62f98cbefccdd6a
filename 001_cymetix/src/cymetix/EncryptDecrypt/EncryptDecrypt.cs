using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace cymetix.EncryptDecrypt
{
	/// <summary>
	/// Wraps all the exceptions thrown by the cryptography framework as this
	/// class's exceptions
	/// </summary>
	public class CryptoWrapperException : ApplicationException
	{
		/// <summary>
		/// In this file it is thrown only by DecryptStream, when the password check tag read back
		/// does not match FC_TAG.
		/// </summary>
		public CryptoWrapperException (string msg):
		base (msg)
		{
		}
	}
	/// <summary>
	/// Implements a simple helper class to do AES encryption easily using C#.
	/// We present to the user a stream interface that they can write data to, and push it
	/// out to the output stream (which typically will be a file).
	/// 
	/// To use this, you will need to import the following namespaces:
	/// using System.IO;
	/// using System.Text;
	/// using System.Security.Cryptography;
	/// 
	/// Basically all the encrypt and decrypt functions are all static functions.
	/// To encrypt a file:
	///	CryptoWrapper.EncryptFile (sourceFile, destFile, password, progressCallback)
	/// To decrypt:
	///	CryptoWrapper.DecryptFile (sourceFile, destFile, password, progressCallback)
	/// 
	/// See the function declarations to see what types are used for what parameters
	/// </summary>
	public class CryptoWrapper
	{
		//Used to check whether the provided password is valid
		private const ulong
		FC_TAG = 18158797384510146255;
		//Used to control read, encrypting size from the source
		private const int
		BUFFER_SIZE = 128 * 1024;	//128kb

		/// <summary>
		/// Compares two byte arrays if they are equal. Returns false if they aren't,
		/// returns true if they are equal
		/// </summary>
		/// <param name="b1">First byte array</param>
		/// <param name="b2">Second byte array</param>
		/// <returns></returns>
		private static bool
		CheckByteArrays (byte[] b1, byte[] b2)
		{
			if (b1.Length == b2.Length)
			{
				for (int x=0; x<b1.Length; x++)
				{
					if (b1[x] != b2[x])
					{
						return false;
					}
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Creates a symmetric encryption object.
		/// You must use the same salt for both encryption and decryption
		/// operations.
		/// </summary>
		/// <param name="password">Password to use for key</param>
		/// <param name="salt">Salt to use for initialization</param>
		/// <returns></returns>
		private static SymmetricAlgorithm
		CreateRijndael (string password, byte[] salt)
		{
			// The key comes from the password and the 16-byte salt stored in the file header,
			// using SHA256 and 1000 iterations. Changing the hash name or the iteration count
			// gives a different key, and files that already exist can no longer be decrypted.
			PasswordDeriveBytes
			pdb = new PasswordDeriveBytes (password, salt, "SHA256", 1000);
			Rijndael
			sma = Rijndael.Create ();
			// KeySize is set before Key, and 256 bits matches the 32 bytes taken from pdb. The
			// block size stays at the Rijndael default of 128 bits, which is why the IV is 16
			// bytes.
			sma.KeySize = 256;
			sma.Key = pdb.GetBytes (32);
			// With PKCS7 the ciphertext is always a whole number of 16-byte blocks. Decryption
			// removes the padding again.
			sma.Padding = PaddingMode.PKCS7;
			return sma;
		}

		/// <summary>
		/// Generates a random byte sequence that never repeats. This is used to generate
		/// a secure initialization vector.
		/// </summary>
		/// <param name="count">Number of bytes</param>
		/// <returns></returns>
		private static RandomNumberGenerator
		rand = new RNGCryptoServiceProvider ();

		/// <summary>
		/// Each call fills a new array of 'count' bytes from the shared generator. Here it is used
		/// for the 16-byte IV and the 16-byte salt.
		/// </summary>
		private static byte[]
		GenerateRandomBytes (int count)
		{
			//Declare a byte array of size 'count'
			byte[]
			bytes = new byte[count];
			//Ask the random gen to 
			//fill the bytes array with random data
			rand.GetBytes (bytes);
			//Return data
			return bytes;
		}

		/// <summary>
		/// This function will be used as a dummy function to avoiding checking
		/// for NULL callback parameters in all the encryption and decryption functions
		/// </summary>
		/// <param name="min">Minimum</param>
		/// <param name="max">Maximum</param>
		/// <param name="value">Value</param>
		private static void
		progressCallbackDummy (int min, int max, int value)
		{}

		#region Programmer Callable Functions
		public static string
		Password = "<password>";
		/// <summary>
		/// This file will open the source file and pass
		/// it to the main encryption function to do the actual
		/// encryption (so if it returns you an error, don't be confused
		/// that the file might have been created. It is actually created
		/// by this function, stuff is written to it by the main encryption function.)
		/// </summary>
		/// <param name="inputFileName">Path to the source file to encrypt</param>
		/// <param name="outputFileName">Path to the file for the encrypted data. (File should not already exist)</param>
		/// <param name="password">Password to use</param>
		/// <param name="callback">Object to report progress to, or null if nothing to report to (Your object must implement the CryptoProgressCallBack interface)</param>
		public static void
		EncryptFile (string inputFileName,
		             string outputFileName, string password,
		             CryptoProgressCallBack callback)
		{
			//"outputFileName" file is created here, and written to by the 
			//EncryptStream function
			MemoryStream
			ms;
			using (FileStream ifs = new FileStream (inputFileName, FileMode.Open))
			{
				ms = EncryptStream (ifs, password, callback);
			}
			// CreateNew throws IOException if the output file already exists, so an existing file
			// is never overwritten. EncryptStream has already run by this point, so if encryption
			// throws, no output file is created.
			FileStream
			fs = new FileStream (outputFileName, FileMode.CreateNew);
			// WriteTo copies the whole buffer whatever Position is set to.
			ms.WriteTo (fs);
			fs.Close ();

			ms.Close ();
		}

		/// <summary>
		/// This file will open the source file and pass
		/// it to the main encryption function to do the actual
		/// decryption.(so if it returns you an error, don't be confused
		/// that the file might have been created. It is actually created
		/// by this function, stuff is written to it by the main decryption
		/// function.)
		/// </summary>
		/// <param name="inputFileName">Path to source encrypted file</param>
		/// <param name="outputFileName">Path to output, decrypted file (File should not already exist)</param>
		/// <param name="password">Password</param>
		/// <param name="callback">Object to report progress to, or null if nothing to report to (Your object must implement the CryptoProgressCallBack interface)</param>
		public static void
		DecryptFile (string inputFileName, string
		             outputFileName, string password,
		             CryptoProgressCallBack callback)
		{
			//"outputFileName" file is created here, and written to by the 
			//DecryptStream function
			MemoryStream
			ms;
			using (FileStream ifs = new FileStream (inputFileName, FileMode.Open))
			{
				ms = DecryptStream (ifs, password, callback);
			}
			// CreateNew refuses to overwrite an existing file. DecryptStream runs before the file
			// is created, so a wrong password throws before any output file exists.
			FileStream
			fs = new FileStream (outputFileName, FileMode.CreateNew);
			ms.WriteTo (fs);
			fs.Close ();

			ms.Close ();
		}


		/// <summary>
		/// This function does the actual encryption. It actually returns a memory 
		/// stream object which you can directly use
		/// </summary>
		/// <param name="inputStream">The stream containing source data(unencrypted)</param>
		/// <param name="password">The password to use</param>
		/// <param name="callback">An object to report progress to, or null. Your object must implement CryptoProgressCallBack interface</param>
		/// <returns>A memory stream containing encrypted data</returns>
		public static MemoryStream
		EncryptStream (Stream inputStream, string password, CryptoProgressCallBack callback)
		{
			//The MemoryStream we'll use to write encrypted data to
			MemoryStream
			outputStream = new MemoryStream ();
			//Bring the 'cursor' of the source file
			//to the beginning, should be at the beginning
			//already.
			inputStream.Position = 0;
			//If a callback was not given, initialize
			//with dummy function
			if (callback == null)
			{
				// The dummy delegate lets the read loop call Invoke without checking for null.
				callback = new CryptoProgressCallBack
				(progressCallbackDummy);
			}			
			//Get length of source
			long
			streamSize = inputStream.Length;
			//Make size an int

			int
			lSize = (int) streamSize;
			//Buffer to store data at a time
			byte[]
			buffer = new byte[BUFFER_SIZE];
			//Number of bytes really read
			int
			reallyRead = -1;
			//Total bytes processed
			int
			totalRead = 0;

			//1 'init vector' and 1 'salt'
			byte[]
			inputiv = GenerateRandomBytes(16);
			// This is the salt. The output starts with the IV and then the salt, 32 plain bytes in
			// total. DecryptStream reads them back in this same order. After them, inside the
			// encrypted part, come the original length as Int64, FC_TAG, the data and a 32-byte
			// SHA256 hash.
			byte[]
			vb = GenerateRandomBytes(16);
			//Create the encryption object
			SymmetricAlgorithm
			sma = CreateRijndael (password, vb);
			//Assign the initialization vector
			sma.IV = inputiv;

			//Write the initializatio vector out to the 
			//encrypted file first
			outputStream.Write (inputiv, 0, inputiv.Length);
			//Write the salt used for key initialization to
			//the begining of the encrypted file.
			//This salt is used so the key generate can be
			//reproduced, for re-encryption
			outputStream.Write (vb, 0, vb.Length);

			//SHA256 hash function for creating a hash of the
			//source stream
			HashAlgorithm
			hashAlgm = SHA256.Create ();

			//CryptoStream that writes data to the memory
			//stream, encrypting it
			CryptoStream
			sfs = new CryptoStream (outputStream, sma.CreateEncryptor (), CryptoStreamMode.Write);
			//We'll use this CryptoStream to calculate the Hash
			//using the SHA256 algorithm
			CryptoStream
			csHash = new CryptoStream (Stream.Null, hashAlgm,
			                           CryptoStreamMode.Write);

			//Now we'll begin the operation so that
			//the caller can start getting progress
			//Info
			BinaryWriter
			bw = new BinaryWriter (sfs);
			//Write the size of the file to encrypted file
			bw.Write ((long) streamSize);
			//Write the Universal Constant, used to test for 
			//valid password
			bw.Write (FC_TAG);

			//keep reading until EOF
			while ((reallyRead = inputStream.Read (buffer, 0,
			    buffer.Length)) != 0)
			{
				//write encrypted data out
				sfs.Write (buffer, 0, reallyRead);
				//wrote encrypted data out to 'hashing'
				//CryptoStream, to calculate hash
				csHash.Write (buffer, 0, reallyRead);

				// Progress is reported after every chunk, measured against the input length. For a
				// 307200-byte input the values are 131072, 262144 and 307200.
				totalRead += reallyRead;
				callback.Invoke (0, lSize, totalRead);
			}
			//Close the 'hashing' CryptoStream
			csHash.Flush ();
			// Closing the hashing stream finalizes the hash, so hashAlgm.Hash can only be read
			// after this. Stream.Null throws away the pass-through bytes, so only the hash is
			// kept.
			csHash.Close ();
			//The hash is ready, now get it
			byte[] hashData = hashAlgm.Hash;
			//write out the hash data to the encrypted
			//stream. This will be 32 bytes long
			sfs.Write (hashData, 0, hashData.Length);

			//Make sure everything has been written out
			//before returning
			sfs.Flush ();
			//the memory stream's current position is typically
			//the end of the stream, we need it to be at the
			//beginning so that the caller can just start reading
			//from it
			outputStream.Position = 0;
			//Return stream containing encrypted data
			return outputStream;

		}

		/// <summary>
		/// This function does the decryption. Just pass it a stream containing the
		/// encrypted data (along with the metadata tags) and it will return you
		/// a stream containing the decrypted data.
		/// </summary>
		/// <param name="inputStream">The stream containing source data (encrypted)</param>
		/// <param name="password">The password to use</param>
		/// <param name="callback">An interface to report progress to, or null. Your object must implement CryptoProgressCallBack interface</param>
		/// <returns>A memory stream containing decrypted data</returns>
		public static MemoryStream
		DecryptStream (Stream inputStream, string password,
		               CryptoProgressCallBack callback)
		{

			//This is the memory stream, containing
			//decrypted data, that we need to return to the caller
			MemoryStream
			outputStream = new MemoryStream ();
			//Bring the stream to the beginning
			//this is probably already there.
			inputStream.Position = 0;

			//If callback is null, initialize with
			//a dummy function.
			if (callback == null)
			{
				callback = new CryptoProgressCallBack
				(progressCallbackDummy);
			}			
			//Get length of stream
			int
			lSize = (int) inputStream.Length;
			//Create a buffer to store chunks of decrypted data
			byte[]
			buffer = new byte[BUFFER_SIZE];
			//Number of bytes really decrypted at a time
			int
			reallyRead = -1;
			//Number of bytes really decrypted
			int
			totalRead = 0;
			//total bytes read from source
			int
			totalProcessed = 0;
			//Read the initialization vector from the stream
			byte[]
			inputiv = new byte[16];
			// The IV and salt must be read in the order EncryptStream wrote them. Swapping them
			// derives a different key and the tag check fails.
			inputStream.Read (inputiv, 0, 16);
			//Read the salt used for generating the key from the stream
			byte[]
			vb = new byte[16];
			inputStream.Read (vb, 0, 16);

			//Create the decryptor object
			SymmetricAlgorithm
			sma = CreateRijndael (password, vb);
			//Assign the initialization vector
			sma.IV = inputiv;
			//Assign this to start of algorithm metadata,
			//we'll use this to decrypt the chunks from
			//the stream
			totalProcessed = 32;
			//This will contain the file size, when we read it

			long
			oSize = -1;
			//SHA256 is the Hash algorithm we'll use
			HashAlgorithm
			hashAlgm = SHA256.Create ();
			//CryptoStream used to decrypt data from the source stream
			CryptoStream
			css = new CryptoStream (inputStream, sma.CreateDecryptor (),
			                        CryptoStreamMode.Read);
			//CryptoStream used for generating hash
			CryptoStream
			csHash = new CryptoStream (Stream.Null, hashAlgm,
			                           CryptoStreamMode.Write);
			//Reader for decrypted data
			BinaryReader
			br = new BinaryReader (css);
			//First read the original source stream size
			oSize = br.ReadInt64 ();
			//Next, the Universal Constant, to check if the password
			//is correct
			ulong
			fcTAG = br.ReadUInt64 ();
			//Well, the Tag is wrong,
			//throw exception
			if (FC_TAG != fcTAG)
			{
				// A wrong password gives a different key, so the tag decrypts to a different value
				// and this throws before any data is written to the output.
				throw new
				CryptoWrapperException ("Stream Corrupted!");
			}
			//Is the file original size greater than BUFFER_SIZE?
			//Since we process in chunks
			long
			numChunks = oSize / (long) BUFFER_SIZE;
			//Is there still some left?
			long
			remainder = oSize % (long) BUFFER_SIZE;
			//Process all 'full' chunks
			for (int x=0; x<numChunks; x++)
			{
				// The stored original length decides how many bytes are copied, so the padding and
				// the trailing hash are never written to the output. For oSize 300000 there are 2
				// full chunks of 131072 and a remainder of 37856.
				reallyRead = css.Read (buffer, 0, buffer.Length);
				//Write data to output
				outputStream.Write (buffer, 0, reallyRead);
				//Write data to hash generator
				csHash.Write (buffer, 0, reallyRead);
				//Update total got so far
				totalRead += reallyRead;
				//update total processed
				totalProcessed += reallyRead;
				//Update progress to caller
				callback.Invoke (0, lSize, totalProcessed);
			}
			//Processed remainder bytes
			if (remainder > 0)
			{
				//Read file data into chunks
				reallyRead = css.Read (buffer, 0, (int) remainder);
				//Write data to output
				outputStream.Write (buffer, 0, reallyRead);
				//Write data to hash generator
				csHash.Write (buffer, 0, reallyRead);
				// totalProcessed started at 32 to count the IV and salt, so progress is measured
				// against the full encrypted stream length in lSize.
				totalRead += reallyRead;
				totalProcessed += reallyRead;
				//Update progress to caller
				callback.Invoke (0, lSize, totalProcessed);
			}

			//Move back to the beginning of the output data (memory) stream
			//so that the caller can start processing it as soon
			//as we return it.
			outputStream.Position = 0;
			//Return stream containing decrypted data to the caller
			return outputStream;

		}
		#endregion
	}
}
