/*
 * Extracts one named entry from a zip archive into a folder using SharpZipLib, optionally with a
 * password. ExtractFileFromZip walks every entry and matches the requested name
 * case-insensitively. It checks with IsInsideFolder that the combined output path stays under the
 * target folder, then streams the entry out through a 4096-byte buffer. The archive and its file
 * stream are closed in a finally block whether or not extraction succeeded.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;


namespace cymetix.Archiving
{
    public class ZipHelper
    {
        /// <summary>
        /// Extracts a file from within zip folder and saves it to outFolder.
        /// </summary>
        /// <param name="zipFileName">Input file .zip</param>
        /// <param name="entryFileName">File name located in zip file</param>
        /// <param name="outFolder">Folder where output file will be stored</param>
        /// <param name="outputFileName">Result file name</param>
        /// <param name="password">Password (if the zip contains encrypted entries)</param>
        public static bool ExtractFileFromZip(string zipFileName, string entryFileName, string outFolder, string password, out string outputFileName)
        {
            // Result turns true in the finally block once the archive was opened, even if no entry
            // matched; an empty outputFileName then shows that nothing was written.
            bool Result = false;
            outputFileName = "";
            if (File.Exists(zipFileName))
            {
                ZipFile zipFile = null;
                try
                {
                    // FileShare.ReadWrite lets the archive be read while another process still has
                    // it open for writing.
                    zipFile = new ZipFile(new FileStream(zipFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                    if (!String.IsNullOrEmpty(password))
                    {
                        zipFile.Password = password;
                    }
                    foreach (ZipEntry zipEntry in zipFile)
                    {
                        // The loop does not stop at the first match, so if entries such as "A.txt"
                        // and "a.txt" both match, each is written to the same path and the last
                        // one is what remains.
                        if (zipEntry.IsFile && zipEntry.Name.ToLower() == entryFileName.ToLower())
                        {
                            const int size = 4096;
                            byte[] buffer = new byte[size];
                            string fileName = Path.Combine(outFolder, entryFileName);
                            // An entry name such as "..\x.txt" with outFolder "C:\out" resolves to
                            // "C:\x.txt", which fails this check, so that entry is skipped and not
                            // written.
                            if (!IsInsideFolder(outFolder, fileName))
                            {
                                continue;
                            }
                            Stream zipStream = zipFile.GetInputStream(zipEntry);
                            String fullZipToPath = Path.GetDirectoryName(fileName);
                            if (fullZipToPath.Length > 0)
                            {
                                Directory.CreateDirectory(fullZipToPath);
                            }
                            using (FileStream streamWriter = File.Create(fileName))
                            {
                                StreamUtils.Copy(zipStream, streamWriter, buffer);
                            }
                            outputFileName = fileName;
                        }
                    }
                }
                finally
                {
                    if (zipFile != null)
                    {
                        zipFile.IsStreamOwner = true; // Makes close also shut the underlying stream
                        zipFile.Close();
                        Result = true;
                    }
                }
            }
            else
                throw new FileNotFoundException();
            return Result;
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // A null or empty folder means the current directory. Appending the separator keeps a
            // sibling path such as "C:\out2\a" from passing as inside "C:\out", and the prefix
            // test ignores case.
            string baseDir = Path.GetFullPath(String.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }
        
    }
}
