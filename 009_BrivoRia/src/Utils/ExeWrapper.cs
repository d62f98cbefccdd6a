/*
 * Holds settings for a wrapped executable in a StringList of name=value lines; the Hash and
 * DownloadLink properties read and write entries named by the private key properties. Another
 * method copies Mapping.txt from the folder two levels above the executable's directory into a
 * subfolder named after the static VersionHash, creating that subfolder when needed.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using BrivoRia.Core;
using Application = System.Windows.Forms.Application;

namespace BrivoRia.Utils
{
	class ExeWrapper
	{
		private StringList storageList = new StringList();
		private string execucatblePath;
		private string destinationSubDir;
		private string downloadLink;
		private static string versionHash;

		static private string HashValue
		{
			get { return "Hash"; }
		}

		static private string DownloadLinkValue
		{
			get { return "DownloadLink"; }
		}

		static private string SomethingElseValue
		{
			get { return "SomethingElse"; }
		}

		static public string VersionHashDescription
		{
			get { return "signature: "; }
		}

		static public string MappingFileName
		{
			get { return "Mapping.txt"; }
		}

		public ExeWrapper()
		{
		}

		public ExeWrapper(string execucatblePath, string destinationSubDir, string downloadLink)
		{
			this.execucatblePath = execucatblePath;
			this.destinationSubDir = destinationSubDir;
			this.downloadLink = downloadLink;
		}

		public StringList StorageList
		{
			get { return storageList; }
			set { storageList = value; }
		}

		/// <summary>
		/// Reads and writes the "Hash" line in the storage list. A missing line reads as an empty
		/// string, and setting the property adds the line.
		/// </summary>
		public string Hash
		{
			get { return storageList[HashValue]; }
			set { storageList[HashValue] = value; }
		}

		public string DownloadLink
		{
			get { return storageList[DownloadLinkValue]; }
			set { storageList[DownloadLinkValue] = value; }
		}

		static public string VersionHash
		{
			get { return versionHash; }
		}

		/// <summary>
		/// Копирует файл с мапами обфускатора из каталога на два уровня выше оборачиваемого exe
		/// в его подкаталог defuscator maps\\signature (signature это сигнатура версии).
		/// </summary>
		/// <param name="wrappedExePath">Путь к оборачиваемому exe.</param>
		public void WriteObfuscatorMapper(string wrappedExePath)
		{
			string defuscatorMapsDir = "defuscator maps";
			string wrapperExeDir = Path.GetDirectoryName(wrappedExePath);
			int count = 0;
			// Scans backwards and counts backslashes; the third one from the end (count 2) marks
			// the folder two levels above the executable's directory. For C:\a\b\c\d\app.exe the
			// base folder is C:\a\b. A path with fewer than three backslashes, or one using
			// forward slashes, copies nothing.
			for (int i = wrappedExePath.Length - 1; i >= 0; i--)
			{
				if (wrappedExePath[i] == '\\')
				{
					if (count == 2)
					{
						string foundDir = wrappedExePath.Substring(0, i);
						string sourcePath = Path.Combine(foundDir, MappingFileName);
						string destPath = Path.Combine(foundDir, defuscatorMapsDir);
						destPath = Path.Combine(destPath, VersionHash);
						if (!Directory.Exists(destPath))
						{
							Directory.CreateDirectory(destPath);
						}
						destPath = Path.Combine(destPath, MappingFileName);
						// Without the overwrite flag, File.Copy throws if Mapping.txt already
						// exists in the target folder, and it also throws when the source file is
						// missing.
						File.Copy(sourcePath, destPath);
					}
					count++;
				}
			}
		}
	}
}
