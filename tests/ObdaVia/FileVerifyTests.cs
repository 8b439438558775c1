/*
 * Runs FileVerify inside a new application domain whose base directory is a temporary folder
 * holding a copy of ObdaVia.dll, so each test starts with no config file unless one is given. The
 * first Verify records the folder's files in ObdaViaConfig.xml and passes. A later run after a
 * file's content changes fails and names that file. A supplied config limits checking to the files
 * it lists.
 */
using System;
using System.IO;
using ObdaVia;
using Xunit;

namespace Tests.ObdaVia
{
    public class FileVerifyTests
    {
        /// <summary>Runs FileVerify in a domain whose base directory is the given one.</summary>
        public class Verifier : MarshalByRefObject
        {
            /// <summary>
            /// Returns "True" alone, or "False" followed by the error text, so a single string
            /// carries the whole result across the domain boundary.
            /// </summary>
            public string Verify()
            {
                var error = string.Empty;
                var ok = FileVerify.Verify(ref error);
                return $"{ok} {error}".TrimEnd();
            }
        }

        private static void InDomain(Action<string, Verifier> steps, string config = null)
        {
            var dir = Path.Combine(Path.GetTempPath(), "obdavia-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Copies the library into the folder so that the new domain can load FileVerify from
            // its own base directory.
            File.Copy(typeof(FileVerify).Assembly.Location, Path.Combine(dir, "ObdaVia.dll"));
            // The trailing separator marks ApplicationBase as a directory.
            var domain = AppDomain.CreateDomain("verify", null, new AppDomainSetup { ApplicationBase = dir + Path.DirectorySeparatorChar });
            try
            {
                if (config != null)
                {
                    File.WriteAllText(Path.Combine(dir, "ObdaViaConfig.xml"), config);
                }
                // Verifier derives from MarshalByRefObject, so this returns a proxy and each
                // Verify call runs inside the new domain.
                var verifier = (Verifier)domain.CreateInstanceFromAndUnwrap(typeof(Verifier).Assembly.Location, typeof(Verifier).FullName);
                steps(dir, verifier);
            }
            finally
            {
                // The domain stays loaded: under Mono, unloading it can abort a pool thread that
                // FileVerify's parallel hashing used, and that aborts the whole test process.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void FirstRunRecordsTheFilesAndALaterRunReportsAChangedOne()
        {
            InDomain((dir, verifier) =>
            {
                var exe = Path.Combine(dir, "Monitor.exe");
                File.WriteAllText(exe, "v1");
                Assert.Equal("True", verifier.Verify());
                Assert.Contains("Monitor.exe", File.ReadAllText(Path.Combine(dir, "ObdaViaConfig.xml")));
                Assert.Equal("True", verifier.Verify());
                File.WriteAllText(exe, "v2");
                Assert.Equal("False Monitor.exe is invalid.", verifier.Verify());
            });
        }

        [Fact]
        public void NamedFilesAreCheckedAsTheyAreSpelt()
        {
            // verify_types is empty and verify_files names one file, so only Station.Data is
            // checked, with its name kept exactly as written.
            var config = "<appSettings>\n  <add key=\"verify_types\" value=\"\" />\n  <add key=\"verify_files\" value=\"Station.Data\" />\n</appSettings>";
            InDomain((dir, verifier) =>
            {
                var data = Path.Combine(dir, "Station.Data");
                File.WriteAllText(data, "v1");
                Assert.Equal("True", verifier.Verify());
                File.WriteAllText(data, "v2");
                Assert.Equal("False Station.Data is invalid.", verifier.Verify());
            }, config);
        }
    }
}
