/*
 * Resolves the application's folders and keeps a key=value settings file for the user-chosen
 * folders and for the last folder visited per kind and source type. Every folder getter passes its
 * path through ensure, which creates the directory when it is missing and ignores IO and access
 * errors, so a returned path may still not exist. The settings dictionary is loaded from the file
 * on first use and held for the process, and every change rewrites the whole file from the
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BrivoRia.Core.Entities.Data;

namespace gardelio
{
    /// <summary>
    /// The application's settings that live outside a project.
    /// </summary>
    public static class App
    {
        /// <summary>
        /// Folders of the application. Temp, Projects and Export can be changed by the user; an empty
        /// value means the default folder under DataPath. The user's choices and the last folder
        /// visited per kind and source type are kept in paths.txt in DataPath.
        /// </summary>
        public static class Paths
        {
            public enum VisitedPathKind
            {
                Data,
                Export,
                Projects,
                Temp
            }

            public static class SubDirs
            {
                public const string Projects = BrivoRia.Core.Paths.Projects;
                public const string Dictionaries = BrivoRia.Core.Paths.Dictionaries;
                public const string EmailCleaner = BrivoRia.Core.Paths.EmailCleaner;
            }

            private const string settingsFileName = "paths.txt";
            /// <summary>
            /// Null until loadSettings first runs. After that the in-memory copy is the source of
            /// truth and the file is not read again.
            /// </summary>
            private static Dictionary<string, string> settings;

            public static string DataPath
            {
                // DataPath is ensured on each read, which also makes the folder for the settings
                // file exist before it is read or written.
                get { return ensure(BrivoRia.Core.Paths.DataPath); }
            }

            public static string CommonDataPath
            {
                get { return BrivoRia.Core.Paths.CommonDataPath; }
            }

            /// <summary>
            /// Files that ship with the program (empty databases, name lists).
            /// </summary>
            public static string Internal
            {
                get { return BrivoRia.Core.Paths.Internal; }
            }

            public static string Temp
            {
                // A missing or empty Temp setting falls back to DataPath\Temp; TempDB follows
                // whichever folder results.
                get { return ensure(getSetting("Temp", Path.Combine(DataPath, "Temp"))); }
                set { setSetting("Temp", value); }
            }

            public static string Projects
            {
                get { return ensure(getSetting("Projects", Path.Combine(DataPath, SubDirs.Projects))); }
                set { setSetting("Projects", value); }
            }

            public static string Export
            {
                get { return ensure(getSetting("Export", Path.Combine(DataPath, "Export"))); }
                set { setSetting("Export", value); }
            }

            public static string TempDB
            {
                get { return ensure(Path.Combine(Temp, "DB")); }
            }

            /// <summary>
            /// Ends with a separator, since callers append the file name to it.
            /// </summary>
            public static string NonMeasurables
            {
                get { return ensure(Path.Combine(DataPath, "NonMeasurables")) + Path.DirectorySeparatorChar; }
            }

            public static string MySqlScripts
            {
                get { return ensure(Path.Combine(Path.Combine(DataPath, "Scripts"), "MySql")); }
            }

            public static string SqlServerScripts
            {
                get { return ensure(Path.Combine(Path.Combine(DataPath, "Scripts"), "SqlServer")); }
            }

            public static string ExcelScripts
            {
                get { return ensure(Path.Combine(Path.Combine(DataPath, "Scripts"), "Excel")); }
            }

            public static string GetLastVisitedPath(VisitedPathKind pathKind, SourceDb sourceDb)
            {
                // Data has no setting of its own, so it falls back to DataPath; the other kinds
                // fall back to their ensured folders.
                string fallback = pathKind == VisitedPathKind.Export ? Export
                    : pathKind == VisitedPathKind.Projects ? Projects
                    : pathKind == VisitedPathKind.Temp ? Temp
                    : DataPath;
                // The stored last-visited path itself is not passed through ensure, so it may name
                // a folder that no longer exists.
                return getSetting(visitedKey(pathKind, sourceDb), fallback);
            }

            public static void SetLastVisitedPath(string path, VisitedPathKind pathKind, SourceDb sourceDb)
            {
                setSetting(visitedKey(pathKind, sourceDb), path);
            }

            private static string visitedKey(VisitedPathKind pathKind, SourceDb sourceDb)
            {
                // Example: kind Export gives "Visited.Export." followed by the source type's text,
                // so each kind and source type keeps its own entry.
                return "Visited." + pathKind + "." + sourceDb;
            }

            private static string ensure(string path)
            {
                try
                {
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
                return path;
            }

            private static string settingsFile
            {
                get { return Path.Combine(DataPath, settingsFileName); }
            }

            private static string getSetting(string key, string defaultValue)
            {
                loadSettings();
                string value;
                if (!settings.TryGetValue(key, out value) || string.IsNullOrEmpty(value))
                {
                    value = defaultValue;
                }
                return value;
            }

            private static void setSetting(string key, string value)
            {
                loadSettings();
                // Null is stored as empty, which getSetting treats as unset, so assigning null or
                // "" to Temp, Projects or Export returns them to their default folders.
                settings[key] = value ?? "";
                List<string> lines = new List<string>();
                foreach (KeyValuePair<string, string> pair in settings)
                {
                    lines.Add(pair.Key + "=" + pair.Value);
                }
                // The value is already in the dictionary when the file is written, so a write
                // failure throws to the caller while the new value stays in effect for this
                // process.
                File.WriteAllLines(settingsFile, lines.ToArray());
            }

            private static void loadSettings()
            {
                if (settings == null)
                {
                    settings = new Dictionary<string, string>();
                    if (File.Exists(settingsFile))
                    {
                        foreach (string line in File.ReadAllLines(settingsFile))
                        {
                            // Splitting at the first '=' lets values contain '='. Lines with no
                            // '=' or starting with it are skipped, and a repeated key keeps its
                            // last value.
                            int index = line.IndexOf('=');
                            if (index > 0)
                            {
                                settings[line.Substring(0, index)] = line.Substring(index + 1);
                            }
                        }
                    }
                }
            }
        }
    }
}
