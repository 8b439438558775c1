/*
 * Exercises the OpenSSL wrapper's file and string encryption using a fixed key and an 8-character
 * salt. Each test instance gets its own temporary folder, which the constructor creates and
 * Dispose deletes along with the encrypted file written to the current folder. Round trips must
 * give the original back, and the wrong key must not. Bad arguments must raise OpenSSLException
 * with a set message and leave any existing output file unchanged.
 */
using System;
using System.IO;
using System.Linq;
using OpenSSLManager;
using Xunit;

namespace Tests.OpenSSLManager
{
    public class OpenSSLTests : IDisposable
    {
        private const string Key = "central-station-key";
        private const string Salt = "Ab3dE6gH";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "openssl-tests-" + Guid.NewGuid().ToString("N"));

        public OpenSSLTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
            // Removes the file that the round-trip test writes by bare name into the working
            // directory; File.Delete does nothing if it is absent.
            File.Delete(Path.GetFileName(dir) + ".enc");
        }

        [Fact]
        public void EncryptFile_ThenDecryptFile_GivesTheOriginalBack()
        {
            // 10000 bytes cycling through i × 7 mod 256, so the plain text is varied rather than
            // one repeated value.
            var original = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7)).ToArray();
            // A bare file name as destination lands in the current folder.
            string src = Path.Combine(dir, "data.bin"), enc = Path.GetFileName(dir) + ".enc", dec = Path.Combine(dir, "data.dec");
            File.WriteAllBytes(src, original);

            Assert.True(OpenSSL.EncryptFile(src, enc, Key, Salt));
            // Only the first 10000 bytes are compared, because the encrypted file's length can
            // differ from the input's.
            Assert.NotEqual(original, File.ReadAllBytes(enc).Take(original.Length).ToArray());
            Assert.True(OpenSSL.DecryptFile(enc, dec, Key, Salt));
            Assert.Equal(original, File.ReadAllBytes(dec));
        }

        [Fact]
        public void EncryptData_ThenDecryptData_GivesTheTextBack_OnlyWithTheKey()
        {
            const string text = "Bed 12: FHR 140 bpm";
            var cipher = OpenSSL.EncryptData(text, Key, Salt);

            Assert.False(string.IsNullOrEmpty(cipher));
            Assert.DoesNotContain("FHR", cipher);
            Assert.Equal(text, OpenSSL.DecryptData(cipher, Key, Salt));
            // The wrong key must not restore the text. A different result passes, so decryption
            // with that key is expected to return rather than throw.
            Assert.NotEqual(text, OpenSSL.DecryptData(cipher, "another-key", Salt));
        }

        [Theory]
        [InlineData("no source", Key, Salt, "The source file does not exist.")]
        [InlineData("no folder", Key, Salt, "The destination directory does not exist.")]
        [InlineData("", " ", Salt, "The key can not be empty.")]
        [InlineData("", "k", "abc", "The salt must be 8 characters long.")]
        [InlineData("same", Key, Salt, "The source and destination files must differ.")]
        public void FileParams_AreRefused(string fault, string key, string salt, string message)
        {
            // Per the inline data, a key of one space counts as empty and the salt must be exactly
            // 8 characters. out.enc is pre-filled with "old" so the final assertion can show that
            // a refused call left it unchanged, even when the destination was pointed elsewhere.
            string src = Path.Combine(dir, "in.txt"), output = Path.Combine(dir, "out.enc");
            File.WriteAllText(src, "text");
            File.WriteAllText(output, "old");
            if (fault == "no source")
                src = Path.Combine(dir, "missing.txt");
            if (fault == "no folder")
                output = Path.Combine(dir, "missing", "out.enc");
            if (fault == "same")
                output = src;

            var e = Assert.Throws<OpenSSLException>(() => OpenSSL.EncryptFile(src, output, key, salt));
            Assert.Equal(message, e.Message);
            Assert.Equal("old", File.ReadAllText(Path.Combine(dir, "out.enc")));
        }

        [Theory]
        [InlineData(" ", Key, Salt, "The data can not be empty.")]
        [InlineData("text", "", Salt, "The key can not be empty.")]
        [InlineData("text", null, Salt, "The key cannot be more than 64 characters.")]
        [InlineData("text", Key, "abcdefghi", "The salt must be 8 characters long.")]
        public void DataParams_AreRefused(string data, string key, string salt, string message)
        {
            // A null key in the inline data is replaced by 65 characters, one past the
            // 64-character limit.
            key = key ?? new string('k', 65);

            // Encryption and decryption must apply the same argument checks and give the same
            // messages.
            Assert.Equal(message, Assert.Throws<OpenSSLException>(() => OpenSSL.EncryptData(data, key, salt)).Message);
            Assert.Equal(message, Assert.Throws<OpenSSLException>(() => OpenSSL.DecryptData(data, key, salt)).Message);
        }
    }
}
