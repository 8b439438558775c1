/*
 * Encrypts the named file to .enc, decrypts that back to .dec, then encrypts and decrypts the text
 * argument, printing each result. Key and salt have defaults when not given, and an
 * OpenSSLException from any step is printed and returns 1.
 */
using System;
using System.IO;
using OpenSSLManager;

namespace Examples
{
    /// <summary>
    /// openssl &lt;file&gt; &lt;text&gt; [key] [salt]: encrypts the file to &lt;file&gt;.enc and back to &lt;file&gt;.dec,
    /// then encrypts the text and decrypts it again.
    /// </summary>
    public static class OpenSSLExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Examples.exe openssl <file> <text> [key] [salt (8 characters)]");
                return 1;
            }
            // Resolved once, so the printed input, .enc and .dec paths are absolute.
            var file = Path.GetFullPath(args[0]);
            var key = args.Length > 2 ? args[2] : "central-station-key";
            var salt = args.Length > 3 ? args[3] : "Ab3dE6gH";
            try
            {
                Console.WriteLine("encrypt file: " + OpenSSL.EncryptFile(file, file + ".enc", key, salt) + " -> " + file + ".enc");
                Console.WriteLine("decrypt file: " + OpenSSL.DecryptFile(file + ".enc", file + ".dec", key, salt) + " -> " + file + ".dec");
                // Decrypting uses the same key and salt as encrypting, both taken from the same
                // variables.
                var cipher = OpenSSL.EncryptData(args[1], key, salt);
                Console.WriteLine("encrypted text: " + cipher);
                Console.WriteLine("decrypted text: " + OpenSSL.DecryptData(cipher, key, salt));
                return 0;
            }
            catch (OpenSSLException e)
            {
                Console.WriteLine("error: " + e.Message);
                return 1;
            }
        }
    }
}
