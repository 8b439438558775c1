/*
 * Tests host-facing tools: NetOperate's network card listing and gateway routing,
 * CharMatricCenter's glyph bitmaps and CertificateManage's store handling. They depend on the
 * machine they run on. The cards test needs real IPv4 interfaces, the gateway test swaps PATH for
 * a fake shell, and the certificate test calls Mono's cert-sync and writes to the machine and user
 * root stores. Each test that changes machine state puts it back in a finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using Xunit;
using ZenteNia;

namespace Tests.ZenteNia
{
    public class ToolTests
    {
        [Fact]
        public void NetInterfacesListThisMachinesIPv4Cards()
        {
            var cards = NetOperate.GetNetInterface();

            Assert.NotEmpty(cards);
            var entries = cards.SelectMany(c => c.Value).ToList();
            // Sequence numbers over all cards together must be exactly 1 to n, with no gap or
            // repeat.
            Assert.Equal(Enumerable.Range(1, entries.Count), entries.Select(e => e.SequenceNumber).OrderBy(n => n));
            foreach (var card in cards)
            {
                // Each key is a MAC written as uppercase hex pairs joined by hyphens, and every
                // entry under it carries that same MAC.
                Assert.Matches("^[0-9A-F]{2}(-[0-9A-F]{2})*$", card.Key);
                foreach (var entry in card.Value)
                {
                    Assert.Equal(card.Key, entry.Mac);
                    // Binding a listener to the address shows it belongs to this machine.
                    var listener = new TcpListener(IPAddress.Parse(entry.IP), 0);
                    listener.Start();
                    listener.Stop();
                }
            }
        }

        [Fact]
        public void GatewayRoutesReturnOnceTheShellHasRunThem()
        {
            // cmd.exe stands in as a shell that echoes each line until its input ends.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // Prepending the temporary directory to PATH makes this script the cmd.exe that gets
            // run.
            File.WriteAllText(Path.Combine(dir, "cmd.exe"), "#!/bin/sh\nwhile read line; do echo \"$line\"; done\n");
            Process.Start("chmod", "+x " + Path.Combine(dir, "cmd.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                // An empty parameter list; running it on a task with a 15-second wait turns a hang
                // into a failed assertion.
                var run = System.Threading.Tasks.Task.Run(() => NetOperate.CreateGatawayByParas("192.168.1.1", new System.Collections.Generic.List<NetOperate.NetworkPara>()));
                Assert.True(run.Wait(15000));
            }
            finally
            {
                // Restoring PATH before deleting the directory keeps later tests from resolving
                // cmd.exe to a removed file.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void GlyphBitmapReadsAllSixteenRows()
        {
            var underscore = new CharMatricCenter().getMatricBytes("DejaVu Sans", "_");
            var letter = new CharMatricCenter().getMatricBytes("DejaVu Sans", "A");

            Assert.Equal(16, underscore.Length);
            // An underscore draws near the bottom of a glyph, so a nonzero byte in it shows the
            // lower rows are read.
            Assert.Contains(underscore, b => b != 0);
            // The 16 bytes form two bands of 8 column bytes, where bit r%8 of a byte is row r
            // within its band. For row 10 it reads bytes 8 to 15 and takes bit 2 of each as
            // columns 0 to 7.
            Func<int, int> row = r => Enumerable.Range(0, 8).Sum(c => ((letter[r / 8 * 8 + c] >> (r % 8)) & 1) << c);
            // If only eight rows were read and each one doubled, every pair of rows 2k and 2k+1
            // would match; one differing pair rules that out.
            Assert.Contains(Enumerable.Range(0, 8), k => row(2 * k) != row(2 * k + 1));
        }

        /// <summary>
        /// Searches the machine-wide root store by serial with validOnly false, so trust does not
        /// affect the result.
        /// </summary>
        private static bool InMachineRoot(string serial)
        {
            using (var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadOnly);
                return store.Certificates.Find(X509FindType.FindBySerialNumber, serial, false).Count > 0;
            }
        }

        [Fact]
        public void CertificateIsInstalledQueriedAndRemoved()
        {
            string pfx = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZenteNia", "ZenteNiaTest.pfx");
            var manage = CertificateManage.Instance;
            string serial = manage.GetSerialNumber(pfx, "secret");
            var cert = new X509Certificate2(pfx, "secret");
            // The certificate body is Base64 with line breaks, ready for the PEM file handed to
            // cert-sync.
            string body = Convert.ToBase64String(cert.RawData, Base64FormattingOptions.InsertLineBreaks);
            // Mono finds only certificates it trusts when asked for valid ones: trust the test root for this user.
            string pem = Path.GetTempFileName();
            File.WriteAllText(pem, "-----BEGIN CERTIFICATE-----\n" + body + "\n-----END CERTIFICATE-----\n");
            using (var sync = Process.Start(new ProcessStartInfo("cert-sync", "--quiet --user " + pem) { UseShellExecute = false }))
            {
                Assert.True(sync.WaitForExit(30000));
            }
            try
            {
                var found = manage.InstallOrQueryCertificate(pfx, "secret", NetOperate.CertificatesType.Client);
                Assert.Equal(serial, found?.GetSerialNumberString());
                // Installing as a Client certificate is expected to place it in the machine-wide
                // root store.
                Assert.True(InMachineRoot(serial));

                Assert.True(manage.RemoveCertificatesBySerialNumber(serial, NetOperate.CertificatesType.Client));
                Assert.False(InMachineRoot(serial));
            }
            finally
            {
                // Removes the certificate again in case an assertion above failed, then clears the
                // user-store copy added by cert-sync.
                manage.RemoveCertificatesBySerialNumber(serial, NetOperate.CertificatesType.Client);
                using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
                {
                    store.Open(OpenFlags.ReadWrite);
                    store.Remove(cert);
                }
                string trust = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "new-certs", "Trust");
                foreach (var file in Directory.Exists(trust) ? Directory.GetFiles(trust) : new string[0])
                {
                    // Mono's trust files are matched by the first 200 Base64 characters of the
                    // body with line breaks removed, since the file's line breaks may differ.
                    if (File.ReadAllText(file).Replace("\r", "").Replace("\n", "").Contains(body.Replace("\r", "").Replace("\n", "").Substring(0, 200)))
                    {
                        File.Delete(file);
                    }
                }
                File.Delete(pem);
            }
        }
    }
}
