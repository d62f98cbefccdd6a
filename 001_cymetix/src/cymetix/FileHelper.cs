/*
 * Treats an existing file as in use when opening it for writing throws for any reason. The open
 * writes nothing, and a missing file reports false.
 */
using System.IO;

namespace cymetix
{
    internal class FileHelper
    {
        public static bool FileInUse(string fileName)
        {
            bool Result = false;
            if (File.Exists(fileName))
            {
                try
                {
                    using (FileStream fs = System.IO.File.OpenWrite(fileName))
                    {
                    }
                }
                catch
                {
                    Result = true;
                }
            }
            return Result;
        }
    }
}
