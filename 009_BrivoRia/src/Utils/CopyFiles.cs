/*
 * Copies a fixed set of project, dictionary and domain-list files from the common data folder into
 * the user data folder, but only when a file's copy is missing or differs. Copy runs each transfer
 * in turn, and a failure on one file does not stop the rest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BrivoRia.Core;

namespace BrivoRia.Utils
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

		static private bool copyFile(string subDir, string name)
		{
			bool copiedFile = false;
			string srcFileName = Paths.GetFullFileName(Paths.CommonDataPath, subDir, name);
			string dstFileName = Paths.GetFullFileName(Paths.DataPath, subDir, name);

			FileInfo fiSrc = new FileInfo(srcFileName);
			FileInfo fiDst = new FileInfo(dstFileName);

			// If the source is missing, nothing is copied, and if the destination is missing, the
			// file is copied. When both exist, a copy happens only if the creation time or the
			// length differs.
			bool copy = fiSrc.Exists;
			if (fiSrc.Exists && fiDst.Exists)
				copy = fiSrc.CreationTime != fiDst.CreationTime
					|| (fiSrc.Length != fiDst.Length);

			if (copy)
			{
				try
				{
					fiSrc.CopyTo(dstFileName, true);
					// Giving the destination the source's creation time makes the next run's
					// comparison find them equal, so the file is skipped while the source is
					// unchanged.
					fiDst.CreationTime = fiSrc.CreationTime;
					copiedFile = true;
				}
				catch { }   // Это не очень критично.
			}

			return copiedFile;
		}

		static public bool Copy()
		{
			bool ok = true;

			copyFile(Paths.Projects, DemoProject);
			copyFile(Paths.Projects, TaxonomyDemoProject);
			copyFile(Paths.Dictionaries, "address.xml");
			copyFile(Paths.Dictionaries, "company.xml");
			copyFile(Paths.Dictionaries, "companyAbbreviations.cvs");
			copyFile(Paths.EmailCleaner, "ccTLDs.xml");
			copyFile(Paths.EmailCleaner, "gTLDs.xml");

			return ok;
		}
	}
}
