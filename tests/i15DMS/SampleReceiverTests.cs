/*
 * Tests the i15DMS sample receiver end to end. A client sends the payload length as ASCII text,
 * waits for START, sends the payload and reads until the reply holds SUCCESS. The payload is gzip
 * over a tar whose entries are each gzipped XML. MainDA.DealMsg writes each observation to a text
 * file in the POCT folder named after the patient id and time, one "id:value:unit" line each.
 * Tests share that folder, so each deletes its own target file first.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using i15DMS;
using Xunit;

namespace Tests.i15DMS
{
    public class SampleReceiverTests
    {
        private static readonly string PoctDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "POCT");

        /// <summary>
        /// Each observation is given as "id|value|unit"; a null patient id is written as the text
        /// NUL.
        /// </summary>
        private static string Sample(string patientId, string time, params string[] observations)
        {
            var obs = new StringBuilder();
            foreach (var o in observations)
            {
                var p = o.Split('|');
                obs.AppendFormat("<OBS><OBS.observation_id DN=\"{0}\"/><OBS.value V=\"{1}\" U=\"{2}\"/></OBS>", p[0], p[1], p[2]);
            }
            var pt = "<PT.patient_id V=\"" + (patientId ?? "NUL") + "\"/>";
            return "<OBS.R01><HDR><HDR.control_id V=\"M1\"/><HDR.creation_dttm V=\"" + time + "\"/></HDR>"
                + "<SVC><SVC.observation_dttm V=\"" + time + "\"/><PT>" + pt + obs + "</PT>"
                + "<SPC><SPC.specimen_id V=\"S1\"/></SPC></SVC></OBS.R01>";
        }

        private static byte[] Gzip(byte[] data)
        {
            var ms = new MemoryStream();
            using (var gz = new GZipOutputStream(ms))
            {
                gz.Write(data, 0, data.Length);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// Each document is gzipped on its own and stored as a tar entry, then the whole tar is
        /// gzipped again.
        /// </summary>
        private static byte[] TarGz(params string[] documents)
        {
            var tarBytes = new MemoryStream();
            using (var tar = new TarOutputStream(tarBytes, Encoding.UTF8))
            {
                for (int i = 0; i < documents.Length; i++)
                {
                    var entryData = Gzip(Encoding.UTF8.GetBytes(documents[i]));
                    var entry = TarEntry.CreateTarEntry("sample" + i + ".xml.gz");
                    entry.Size = entryData.Length;
                    tar.PutNextEntry(entry);
                    tar.Write(entryData, 0, entryData.Length);
                    tar.CloseEntry();
                }
            }
            return Gzip(tarBytes.ToArray());
        }

        /// <summary>
        /// Polls every 100 ms for up to 300 tries, about 30 seconds, until the file has at least
        /// count lines; it then returns whatever exists.
        /// </summary>
        private static string[] WaitForLines(string path, int count)
        {
            for (int i = 0; i < 300; i++)
            {
                if (File.Exists(path))
                {
                    var lines = File.ReadAllLines(path);
                    if (lines.Length >= count) return lines;
                }
                Thread.Sleep(100);
            }
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }

        private static string Receive(Socket client)
        {
            // One Receive of up to 256 bytes may hold only part of a reply, so callers that need a
            // whole reply keep reading.
            var buffer = new byte[256];
            int read = client.Receive(buffer);
            return Encoding.ASCII.GetString(buffer, 0, read);
        }

        [Fact]
        public void ListenerReceivesSampleAndWritesObservations()
        {
            // The listener runs on a background thread on fixed port 8000; the retry loop below
            // absorbs connection refusals while it starts.
            var listener = new Thread(() => AsynchronousSocketListener.StartListening()) { IsBackground = true };
            listener.Start();

            File.Delete(Path.Combine(PoctDir, "P100-20261214083015.txt"));
            // The timestamp's digits form the file name P100-20261214083015.txt.
            var payload = TarGz(Sample("P100", "2026-12-14T08:30:15", "pH|7.41|", "PO2|NUL|mmHg"));

            string reply = "";
            for (int attempt = 0; attempt < 50; attempt++)
            {
                try
                {
                    using (var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                    {
                        client.Connect("127.0.0.1", 8000);
                        client.Send(Encoding.ASCII.GetBytes(payload.Length.ToString()));
                        Assert.Equal("START", Receive(client));
                        client.Send(payload);
                        // Replies are gathered until SUCCESS appears; CONTINUE must also be among
                        // them.
                        while (!reply.Contains("SUCCESS"))
                        {
                            reply += Receive(client);
                        }
                    }
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }

            Assert.Contains("CONTINUE", reply);
            var lines = WaitForLines(Path.Combine(PoctDir, "P100-20261214083015.txt"), 2);
            // The empty pH unit comes out as a single space, and the NUL PO2 value comes out
            // empty.
            Assert.Equal(new[] { "pH:7.41: ", "PO2::mmHg" }, lines);
        }

        [Fact]
        public void FiltersTurnNulAndPlaceholdersIntoEmptyValues()
        {
            File.Delete(Path.Combine(PoctDir, "P200-20261214090000.txt"));
            MainDA.DealMsg(Sample("P200", "2026-12-14T09:00:00", "Na|NUL|x.xx", "K|4.1|NUL", "Ca||"), Enum_Source.i15);

            var lines = File.ReadAllLines(Path.Combine(PoctDir, "P200-20261214090000.txt"));
            // NUL values become empty. A NUL, "x.xx" or empty unit becomes a single space, while
            // the real value 4.1 is kept.
            Assert.Equal(new[] { "Na:: ", "K:4.1: ", "Ca:: " }, lines);
        }

        [Fact]
        public void SampleWithoutPatientIsNamedByTimeAndNeverWrittenTwice()
        {
            var path = Path.Combine(PoctDir, "20261214100001.txt");
            File.Delete(path);

            // Without a patient id the file is named by time alone; the second message with the
            // same time neither overwrites nor appends.
            MainDA.DealMsg(Sample(null, "2026-12-14T10:00:01", "Hb|12.5|g/dL"), Enum_Source.i15);
            MainDA.DealMsg(Sample(null, "2026-12-14T10:00:01", "Hb|99|g/dL"), Enum_Source.i15);

            Assert.Equal(new[] { "Hb:12.5:g/dL" }, File.ReadAllLines(path));
        }

        [Fact]
        public void UnitFormulaSubtractsAndDividesLeftToRight()
        {
            // Left to right: 10-3 is 7, minus 2 is 5, not 10-(3-2) which is 9; 8/4 is 2, divided
            // by 2 is 1, not 4.
            Assert.Equal(5m, CommonFun.UnitCompute("10-3-2"));
            Assert.Equal(1m, CommonFun.UnitCompute("8/4/2"));
        }

        [Fact]
        public void UnitFormulaAppliesTheOperatorAfterAGroup()
        {
            // The group gives 3, times 3 is 9, plus 4 is 13.
            Assert.Equal(13m, CommonFun.UnitCompute("(1+2)*3+4"));
        }
    }
}
