/*
 * Holds C# script text either in memory or in an external file. The constructor fills memory with
 * a template. Embeded starts false and the path starts empty, so Code returns an empty string
 * until Embeded is set or an existing file is named. The setter writes only the in-memory copy.
 */
using System;
using System.Text;

namespace cymetix.CSharp
{
    public class SourceCode
    {
        private bool embeded;
        private string code;
        /// <summary>
        /// The template defines a static Script.example in namespace Gardelio, whose sample body
        /// trims and lowercases its input the same way Transform does.
        /// </summary>
        private string defaultCode
        {
            get
            {
                return
            @"using System;
using System.Collections.Generic;
using System.Text;

namespace Gardelio
{
    /// <summary>
    /// Default entry point
    /// </summary>
    /// <param name=""input"">input string</param>
    /// <returns>transformed input string</returns>
    public class Script
    {
        public static string example(string input)
        {
              // your code goes here instead of this sample
              string result = ""Results will be immediately displayed HERE: "" + input.Trim().ToLower();
              return result;
        }
    }
}
";
            }
        }
        private string externalFileFullName = "";

        public SourceCode()
        {
            code = defaultCode;
        }

        /// <summary>
        /// Trims and then lowercases, so "  Ab " becomes "ab". A null input throws.
        /// </summary>
        public string Transform(string input)
        {
            return input.Trim().ToLower();
        }

        public bool Embeded
        {
            get
            {
                return embeded;
            }
            set
            {
                embeded = value;
            }
        }

        public string ExternalFileFullName
        {
            get
            {
                return externalFileFullName;
            }
            set
            {
                externalFileFullName = value;
            }
        }

        public string Code
        {
            get
            {
                // Embeded takes priority over the file. In file mode, every get reads the file
                // again with the system default encoding and does no caching.
                if (Embeded)
                    return code;
                else if (System.IO.File.Exists(ExternalFileFullName))
                    return System.IO.File.ReadAllText(ExternalFileFullName, Encoding.Default);
                else
                    return "";
            }
            // The value is never written to the external file. It only shows through the getter
            // while Embeded is true.
            set
            {
                code = value;
            }
        }
    }
}
