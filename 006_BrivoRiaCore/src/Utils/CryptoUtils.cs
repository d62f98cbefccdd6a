using System.Security.Cryptography;
using System.Text;

namespace BrivoRia.Core.Utils
{
    public static class CryptoUtils
    {
        /// <summary>
        /// MD5 of the UTF-8 text as 32 lower-case hex digits.
        /// </summary>
        public static string GetMd5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                var sb = new StringBuilder();
                foreach (var b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// Encrypts the text for the current user of this machine.
        /// </summary>
        public static byte[] ProtectASCIIString(string text)
        {
            return ProtectedData.Protect(Encoding.ASCII.GetBytes(text), null, DataProtectionScope.CurrentUser);
        }

        public static string UnprotectASCIIString(byte[] data)
        {
            return Encoding.ASCII.GetString(ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser));
        }
    }
}
