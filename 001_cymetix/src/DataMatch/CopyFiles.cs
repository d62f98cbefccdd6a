/*
 * Copies a fixed set of project, dictionary and email-cleaner files from the common data path into
 * the data path, skipping any file whose copy already matches.
 */
using static gardelio.App;
using System;
using System.Collections.Generic;
using System.IO;

namespace DataMatch
{
    public class CopyFiles
    {
        public static string DemoProject
        {
            get { return "demo.dmproj"; }
        }
        public static string TaxonomyDemoProject
        {
            get { return "TaxonomyDemo.dmproj"; }
        }
       
        public static string GetFullFileName(string mainDir, string subDir, string fileName)
        {
            return Path.Combine(Path.Combine(mainDir, subDir), fileName);
        }
        /// <summary>
        /// Returns true only when a copy was made, and false when the source is missing, the files
        /// match, or the copy throws.
        /// </summary>
        private static bool copyFile(string subDir, string name)
        {
            bool result = false;

            string fromFile = GetFullFileName(Paths.CommonDataPath, subDir, name);
            string toFile = GetFullFileName(Paths.DataPath, subDir, name);

            FileInfo fiFrom = new FileInfo(fromFile);
            FileInfo fiTo = new FileInfo(toFile);

            bool copy = fiFrom.Exists;



            if (fiFrom.Exists && fiTo.Exists)
            {
                // An existing target is replaced only if its creation time or length differs from
                // the source's.
                copy = (fiFrom.CreationTime != fiTo.CreationTime) || (fiFrom.Length != fiTo.Length);
            }

            if (copy)
            {
                try
                {
                    fiFrom.CopyTo(toFile, true);
                    // The target gets the source's creation time, so the next run sees a match and
                    // skips it.
                    fiTo.CreationTime = fiFrom.CreationTime;
                    result = true;
                }
                catch
                {
                }

            }

            return result;
           
        }
        /// <summary>
        /// Each file is tried on its own, so one failure does not stop the rest, and the result is
        /// true either way.
        /// </summary>
        public static bool Copy()
        {
            bool result = true;

         
            copyFile(gardelio.App.Paths.SubDirs.Projects, DemoProject);

            copyFile(Paths.SubDirs.Projects, TaxonomyDemoProject);
            copyFile(Paths.SubDirs.Dictionaries, "address.xml");
            copyFile(Paths.SubDirs.Dictionaries, "company.xml");
            copyFile(Paths.SubDirs.Dictionaries, "companyAbbreviations.cvs");
            copyFile(Paths.SubDirs.EmailCleaner, "ccTLDs.xml");
            copyFile(Paths.SubDirs.EmailCleaner, "gTLDs.xml");

            return result;
        }

    }
}
