/*
 * Declares a progress-callback delegate that can cancel the work through its out parameter.
 * DataTableHelper fills a DataTable from an encrypted, compressed XML file.
 */
using System.Data;

namespace cymetix.Data
{
	public class DataEvents
	{
		public delegate void TableProgressDelegate(long progressCount, string message, out bool toCancel,string unit ="",string unitsPerSec="");
	}
	public class DataTableHelper
	{
        public static void LoadTableFromResources(DataTable table, string fileName)
        {
			System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			string password = EncryptDecrypt.CryptoWrapper.Password;
			// The file is decrypted with the shared password first, then decompressed, and only
			// then read as XML.
			System.IO.MemoryStream decryptedStream = cymetix.Compression.CompressWrapper.Decompress (cymetix.EncryptDecrypt.CryptoWrapper.DecryptStream (fs, password, null));
			fs.Close ();

			table.ReadXml (decryptedStream);
        }
    }
}
