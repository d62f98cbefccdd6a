/*
 * Round-trips text through CryptoWrapper with its Password. Encrypt takes the text's UTF-8 bytes
 * and returns the encrypted bytes as Base64; Decrypt decodes the Base64, decrypts the bytes and
 * reads the result as UTF-8.
 */
using System;
using System.IO;
using System.Text;
using cymetix.EncryptDecrypt;

namespace gardelio.EncryptDecrypt
{
    /// <summary>
    /// Encrypts a string with CryptoWrapper and the application password and returns it as Base64;
    /// Decrypt reverses it.
    /// </summary>
    public static class EncryptDecryptString
    {
        public static string Encrypt(string text)
        {
            using (MemoryStream input = new MemoryStream(Encoding.UTF8.GetBytes(text)))
            {
                MemoryStream output = CryptoWrapper.EncryptStream(input, CryptoWrapper.Password, null);
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string Decrypt(string text)
        {
            // Input that is not valid Base64 throws FormatException here, before any decryption.
            using (MemoryStream input = new MemoryStream(Convert.FromBase64String(text)))
            {
                MemoryStream output = CryptoWrapper.DecryptStream(input, CryptoWrapper.Password, null);
                return Encoding.UTF8.GetString(output.ToArray());
            }
        }
    }
}
