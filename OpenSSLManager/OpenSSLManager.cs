/*
 * Wraps native AES-256 routines from openssl.dll for files and strings, checking arguments first.
 * Each public OpenSSL method runs a CheckParams overload, which throws OpenSSLException on bad
 * input, and then calls the matching entry point in API. The file methods return the native bool.
 * The buffer methods turn a returned ANSI string pointer into a managed string, or an empty string
 * when the pointer is zero. The file overload of CheckParams also deletes an existing output file
 * before the native call.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace OpenSSLManager
{
   sealed class API
   {
      /// <summary>
      /// I1 marshals the native result as a one-byte bool instead of the default four-byte BOOL.
      /// </summary>
      [DllImport("openssl.dll", EntryPoint = "encrypt_file_AES_256")]
      [return: MarshalAs(UnmanagedType.I1)]
      internal static extern bool encrypt_file_AES_256(String inFile, String outFile, String psw, String salt);

      [DllImport("openssl.dll", EntryPoint = "decrypt_file_AES_256")]
      [return: MarshalAs(UnmanagedType.I1)]
      internal static extern bool decrypt_file_AES_256(String inFile, String outFile, String psw, String salt);

      /// <summary>
      /// Returns a pointer to a native char string, which callers read as ANSI.
      /// </summary>
      [DllImport("openssl.dll", EntryPoint = "encrypt_buffer_AES_256")]
      internal static extern IntPtr encrypt_buffer_AES_256(String buff, String psw, String salt);

      [DllImport("openssl.dll", EntryPoint = "decrypt_buffer_AES_256")]
      internal static extern IntPtr decrypt_buffer_AES_256(String buff, String psw, String salt);
   }

   public sealed class OpenSSL
   {
      public static bool EncryptFile(String srcFilePath, String outFilePath, String key, String salt)
      {
         CheckParams(srcFilePath, outFilePath, key, salt);

         return API.encrypt_file_AES_256(srcFilePath, outFilePath, key, salt);
      }
      
      public static bool DecryptFile(String srcFilePath, String outFilePath, String key, String salt)
      {
         CheckParams(srcFilePath, outFilePath, key, salt);

         return API.decrypt_file_AES_256(srcFilePath, outFilePath, key, salt);
      }

      public static String EncryptData(String data, String key, String salt)
      {
         CheckParams(data, key, salt);

         String ciphertext = String.Empty;

         IntPtr iPtr = API.encrypt_buffer_AES_256(data, key, salt);
         // Blank input is rejected earlier, so an empty result here means the native call returned
         // a null pointer.
         if (!iPtr.Equals(IntPtr.Zero))
            ciphertext = Marshal.PtrToStringAnsi(iPtr);

         return ciphertext;
      }

      public static String DecryptData(String data, String key, String salt)
      {
         CheckParams(data, key, salt);

         String clearText = String.Empty;

         IntPtr iPtr = API.decrypt_buffer_AES_256(data, key, salt);
         if (!iPtr.Equals(IntPtr.Zero))
            clearText = Marshal.PtrToStringAnsi(iPtr);

         return clearText;
      }

      private static void CheckParams(String srcFilePath, String outFilePath, String key, String salt)
      {
         if (!File.Exists(srcFilePath))
            throw new OpenSSLException("The source file does not exist.");

         // A null or malformed path makes GetFullPath throw, which is reported as an invalid
         // directory. The directory check's own exception is rethrown unchanged.
         try
         {
            if (!Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(outFilePath))))
               throw new OpenSSLException("The destination directory does not exist.");
         }
         catch (OpenSSLException)
         {
            throw;
         }
         catch
         {
            throw new OpenSSLException("Invalid destination directory.");
         }

         if (String.IsNullOrWhiteSpace(key))
            throw new OpenSSLException("The key can not be empty.");

         // Keys of 1 to 64 characters pass, so a 65-character key is rejected.
         if (key.Length > 64)
            throw new OpenSSLException("The key cannot be more than 64 characters.");

         if (String.IsNullOrWhiteSpace(salt))
            throw new OpenSSLException("The salt can not be empty.");

         // Only an exact length passes: "abcdefgh" is accepted, "abc" is not.
         if (salt.Length != 8)
            throw new OpenSSLException("The salt must be 8 characters long.");

         // Without this case-insensitive check, "C:\a.txt" and "c:\A.TXT" would pass and the
         // delete below would remove the source.
         if (String.Equals(Path.GetFullPath(srcFilePath), Path.GetFullPath(outFilePath), StringComparison.OrdinalIgnoreCase))
            throw new OpenSSLException("The source and destination files must differ.");

         // The existing output file is deleted only once every check has passed.
         if (File.Exists(outFilePath))
         {
            try
            {
               // A locked or protected file makes the delete fail, and that failure is rethrown as
               // OpenSSLException.
               File.Delete(outFilePath);
            }
            catch
            {
               throw new OpenSSLException("The destination file already exists and cannot be overwritten.");
            }
         }
      }

      /// <summary>
      /// Applies the same key and salt rules to the buffer path, and rejects data that is only
      /// whitespace.
      /// </summary>
      private static void CheckParams(String data, String key, String salt)
      {
         if (String.IsNullOrWhiteSpace(data))
            throw new OpenSSLException("The data can not be empty.");

         if (String.IsNullOrWhiteSpace(key))
            throw new OpenSSLException("The key can not be empty.");

         if (key.Length > 64)
            throw new OpenSSLException("The key cannot be more than 64 characters.");

         if (String.IsNullOrWhiteSpace(salt))
            throw new OpenSSLException("The salt can not be empty.");

         if (salt.Length != 8)
            throw new OpenSSLException("The salt must be 8 characters long.");
      }
   }

   /// <summary>
   /// Carries every argument-check failure. Native failures come back as a false or empty return
   /// value instead.
   /// </summary>
   public sealed class OpenSSLException : Exception
   {
      public OpenSSLException(string message) : base(message)
      {
      }
   }
}
