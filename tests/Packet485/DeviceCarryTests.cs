/*
 * Drives the frame decoder the way a connected monitor feeds it. The Monitor helper appends raw
 * bytes to a shared byte cache, runs DecodeRun once, and drains the shared result queue. Frame
 * builders create each frame kind. The tests check the decoded readings, wave samples, patient
 * data and notes, plus the stream rules: checksums, the acceptPID switch, an odd frame length,
 * resynchronising after junk, and a single Disconnect after silence. Each Monitor owns its own
 * carriers, so state such as a partly joined M9 set carries over only between that Monitor's Send
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;
using ZenteNia;
using Style = ZenteNia.CommonEnumConst.FrameStyle;

namespace Tests.Packet485
{
    /// <summary>
    /// One monitor connection as the host runs it: bytes appended to the queue, DecodeRun, items
    /// taken from the shared result queue.
    /// </summary>
    internal class Monitor
    {
        /// <summary>
        /// Not readonly because both carriers go to the DeviceCarry constructor by ref. Each is
        /// guarded by its own carrier lock.
        /// </summary>
        private DataCarry<Queue<PatientData>> results = new DataCarry<Queue<PatientData>>();
        private DataCarry<List<byte>> bytes = new DataCarry<List<byte>>(47400);
        private readonly global::Packet485.DeviceCarry device;

        public Monitor(string acceptPID = "true")
        {
            // The fifth option is the acceptPID text. The test that passes "false" shows that
            // patient frames are then dropped.
            device = new global::Packet485.DeviceCarry(ref results, ref bytes, new string[] { "127.0.0.1:47401", "60", "60", "125", acceptPID });
        }

        public List<ObstetricDevInfo> Send(params byte[][] frames)
        {
            lock (bytes.GetLock())
            {
                // All frames are joined into one run of bytes, as they would arrive on a socket,
                // so the decoder has to find frame boundaries itself.
                bytes.CacheNetData.AddRange(frames.SelectMany(f => f));
            }
            device.DecodeRun();
            lock (results.GetLock())
            {
                // Items are copied out and the queue is cleared under its lock, so each Send
                // returns only what this DecodeRun added.
                var items = results.Carry.Cast<ObstetricDevInfo>().ToList();
                results.Carry.Clear();
                return items;
            }
        }

        /// <summary>
        /// Calls DecodeRun every 100 ms, as the host does while connected, until an item matches.
        /// </summary>
        public List<ObstetricDevInfo> RunUntil(Func<ObstetricDevInfo, bool> match, int seconds)
        {
            var seen = new List<ObstetricDevInfo>();
            var clock = Stopwatch.StartNew();
            // A Send with no frames only runs DecodeRun, which gives time-based rules a chance to
            // fire. Every item seen is returned, not just the match, and the loop also ends on
            // timeout.
            while (clock.Elapsed.TotalSeconds < seconds && !seen.Any(match))
            {
                Thread.Sleep(100);
                seen.AddRange(Send());
            }
            return seen;
        }

        /// <summary>
        /// An F frame: length (what follows it) low byte first, device, style, checksum of the body,
        /// a spare byte, then the body.
        /// </summary>
        public static byte[] Frame(byte device, Style style, IEnumerable<byte> body, int checksumError = 0)
        {
            var b = body.ToArray();
            // The length counts the four header bytes after the length field plus the body. For a
            // 3-byte body it is 7, written as 7, 0.
            int length = b.Length + 4;
            // The checksum is the low byte of the body's sum. Adding checksumError makes a bad
            // frame on purpose.
            var head = new[] { (byte)length, (byte)(length >> 8), device, (byte)style, (byte)(b.Sum(x => x) + checksumError), (byte)0 };
            return head.Concat(b).ToArray();
        }

        /// <summary>
        /// A revision 0x13 real-time frame laid out as 010's gateway builds it: FMAP block, then the
        /// SpO2 block with 31 filler bytes.
        /// </summary>
        public static byte[] RealTime13(byte us1, int checksumError = 0)
        {
            // us1 follows the first eight bytes, followed by the values the test reads as US2,
            // TOCO and AFM. After the 31 filler bytes come the values it reads as SpO2 and PR.
            var body = new List<byte> { 1, 0x13, 0x50, 0x1B, 1, 0, 0, 0x01, us1, 135, 20, 3, 0x05, 0x03 };
            body.AddRange(Enumerable.Repeat((byte)0xFF, 31));
            body.AddRange(new byte[] { 98, 80, 0x01 });
            return Frame(1, Style.FM485, body, checksumError);
        }

        public static byte[] Utf16(string text, int size)
        {
            var b = Encoding.Unicode.GetBytes(text);
            // Pads with zero bytes, or cuts, to the fixed field size.
            Array.Resize(ref b, size);
            return b;
        }

        public static byte[] FMPatient()
        {
            // Body layout: one leading byte, a 20-byte UTF-16 id, a 60-byte UTF-16 name, then the
            // three bytes the test reads as gestation week, day and age.
            return Frame(3, Style.FMPatientInfo, new byte[] { 0 }.Concat(Utf16("P001", 20)).Concat(Utf16("Li Na", 60)).Concat(new byte[] { 38, 3, 29 }));
        }

        public static byte[] M9Patient()
        {
            // A 242-byte frame whose length byte is 240 (242 − 2, matching Frame's rule) and whose
            // device byte is 7. The name, id and birth date are ASCII at fixed offsets, and the
            // sex value is at 117.
            var f = new byte[242];
            f[0] = 240;
            f[2] = 7;
            f[3] = (byte)Style.CMS_M9PatientInfo;
            Encoding.ASCII.GetBytes("WANG FEI").CopyTo(f, 37);
            Encoding.ASCII.GetBytes("M9-042").CopyTo(f, 55);
            Encoding.ASCII.GetBytes("19950312").CopyTo(f, 122);
            f[117] = 2;
            f[118] = 165;
            f[119] = 5;
            f[237] = 17;
            f[239] = 7;
            return f;
        }
    }

    public class FrameKindTests
    {
        [Fact]
        public void RealTime13FromTheGatewayGivesReadingsThenConfigChangeAndOnline()
        {
            // One real-time frame gives three items in order: the readings, a config change and an
            // online notice, with DataUploadIndex 1, 2 and 3.
            var items = new Monitor().Send(Monitor.RealTime13(140));

            Assert.Equal(new[] { Style.PacketPatientWaveInfo, Style.ConfigChange, Style.Online }, items.Select(i => i.frameStyle).ToArray());
            var wave = items[0];
            Assert.Equal(new short[] { 140, 135, 20, 3, 98, 80 }, new[] { wave.Param.US1, wave.Param.US2, wave.Param.TOCO, wave.Param.AFM, wave.Param.SpO2, wave.Param.PR });
            Assert.Equal(CommonEnumConst.SignalQuantity.GoodSignal, wave.Param.US1Quality);
            Assert.Equal(60, wave.WaveData[CommonEnumConst.ms_WAVE_PLETH].Count);
            Assert.Equal("127.0.0.1:1", wave.DeviceKey);
            Assert.Equal(CommonEnumConst.DataStyle.Obstetrics, wave.DataClass);
            Assert.Equal("+FM(AP)+FM(IP)+BrilaLinO2+NIBP", items[1].ModelConfig.sConfig);
            Assert.Equal(new ulong[] { 1, 2, 3 }, items.Select(i => i.DataUploadIndex));
        }

        [Theory]
        [InlineData(0x10)]
        [InlineData(0x11)]
        public void EcgWaveKeepsOneSamplePerBytePair(int revision)
        {
            // 250 ECG bytes valued 1 to 200. Only even positions are kept, which gives 125
            // samples.
            var ecg = Enumerable.Range(0, 250).Select(i => (byte)(i % 200 + 1)).ToList();
            // A revision 0x10 block starts with 0x03 and a spare 0. A revision 0x11 block starts
            // with 0x02, and its head carries five more bytes.
            var block = new List<byte> { (byte)(revision == 0x10 ? 0x03 : 0x02) };
            if (revision == 0x10)
            {
                block.Add(0);
            }
            block.AddRange(ecg);
            block.AddRange(Enumerable.Repeat((byte)50, 60));
            block.AddRange(new byte[] { 72, 18, 170, 255, 0x01 });
            var head = revision == 0x10 ? new byte[] { 1, 0x10 } : new byte[] { 1, 0x11, 0x50, 0x04, 1, 0, 0 };

            var wave = new Monitor().Send(Monitor.Frame(1, Style.FM485, head.Concat(block)))[0];

            Assert.Equal(ecg.Where((b, i) => i % 2 == 0), wave.WaveData[CommonEnumConst.ms_WAVE_ECG_I]);
            Assert.Equal(60, wave.WaveData[CommonEnumConst.ms_WAVE_RESP].Count);
            Assert.Equal(72, wave.Param.ECGHR);
            Assert.Equal(37.0m, wave.Param.Temp1);
        }

        [Fact]
        public void FMPatientInfoGivesIdNameAndGestation()
        {
            var item = new Monitor().Send(Monitor.FMPatient())[0];

            Assert.Equal(Style.PatientInfo, item.frameStyle);
            Assert.Equal(3, item.DeviceID);
            Assert.Equal("P001", item.patientInfo.PatID);
            Assert.Equal("Li Na", item.patientInfo.PatName);
            Assert.Equal(new[] { 38, 3, 29 }, new[] { item.patientInfo.GesWeek, item.patientInfo.GesDay, item.patientInfo.Age });
        }

        [Fact]
        public void FMNoteGivesItsText()
        {
            var item = new Monitor().Send(Monitor.Frame(1, Style.FMNote, Monitor.Utf16("fetal movement", 32)))[0];

            Assert.Equal(Style.Notes, item.frameStyle);
            Assert.Equal("fetal movement", item.NoteString);
        }

        [Fact]
        public void M9AllDataIsDecodedOnceItsPartRepeats()
        {
            // NIBP part (byte 4 = 0x0C): MAP, SYS, DIA, then upper, lower and level of each.
            var part = Monitor.Frame(2, Style.CMS_M9AllData, new byte[] { 90, 0, 120, 0, 80, 0, 110, 0, 60, 0, 1, 0, 160, 0, 90, 0, 2, 0, 100, 0, 50, 0, 3, 0 });
            // Byte 4 holds the checksum in Frame's layout but is overwritten here with the part
            // number. The test expects these frames to decode anyway.
            part[4] = 0x0C;
            var monitor = new Monitor();

            // The first part alone gives no AllData item. The set is emitted when the same part
            // number comes round again.
            Assert.Empty(monitor.Send(part).Where(i => i.frameStyle == Style.AllData));
            var items = monitor.Send(part);

            var all = items.Single(i => i.frameStyle == Style.AllData);
            Assert.Equal(new short[] { 90, 120, 80 }, new[] { all.Param.MAP, all.Param.SYS, all.Param.DIA });
            Assert.Equal(3u, all.Alarm.MAPAlarmLevel);
            Assert.Equal("+MECG+BrilaLinO2+NIBP", items.Single(i => i.frameStyle == Style.ConfigChange).ModelConfig.sConfig);
        }

        private static byte[] M9Part(byte number, byte[] body)
        {
            var part = Monitor.Frame(2, Style.CMS_M9AllData, body);
            part[4] = number;
            return part;
        }

        [Fact]
        public void M9PartsAreJoinedRoundByRoundAfterALostPart()
        {
            // An NIBP part carries MAP in its first byte, and a TEMP part carries the temperature
            // as a 4-byte float. Both are padded with zeros.
            Func<byte, byte[]> nibp = map => M9Part(0x0C, new byte[] { map, 0 }.Concat(new byte[22]).ToArray());
            Func<float, byte[]> temp = t => M9Part(0x0E, BitConverter.GetBytes(t).Concat(new byte[26]).ToArray());

            // Each round sends NIBP then TEMP; the second round loses its NIBP part.
            var all = new Monitor().Send(nibp(91), temp(36.1f), temp(36.2f), nibp(93), temp(36.3f), nibp(94)).Where(i => i.frameStyle == Style.AllData);

            // Three sets come out: 91 with 36.1, then the lone 36.2 with MAP left as NoValue, then
            // 93 with 36.3. The final NIBP 94 opens a set that is not emitted in this call.
            Assert.Equal(new[] { 91, DecodeParam.NoValue, 93 }, all.Select(i => (int)i.Param.MAP));
            Assert.Equal(new[] { 36.1m, 36.2m, 36.3m }, all.Select(i => i.Param.Temp1));
        }

        [Fact]
        public void M9PatientInfoTakesItsDeviceIdFromTheFrame()
        {
            var item = new Monitor().Send(Monitor.M9Patient())[0];

            Assert.Equal(Style.PatientInfo, item.frameStyle);
            Assert.Equal(7, item.DeviceID);
            Assert.Equal("WANG FEI", item.patientInfo.PatName);
            Assert.Equal("M9-042", item.patientInfo.PatID);
            Assert.Equal(new DateTime(1995, 3, 12), item.patientInfo.PatBirthday);
            Assert.Equal(2, item.patientInfo.PatSex);
        }
    }

    public class StreamRuleTests
    {
        [Fact]
        public void WrongChecksumGivesNothing()
        {
            // A checksum that is off by one drops the frame entirely, and not even an online
            // notice is produced.
            Assert.Empty(new Monitor().Send(Monitor.RealTime13(150, checksumError: 1)));
        }

        [Fact]
        public void AcceptPIDFalseDropsPatientFrames()
        {
            var items = new Monitor("false").Send(Monitor.FMPatient(), Monitor.M9Patient());

            // Both patient frames are dropped, but receiving bytes still produces the online
            // notice.
            Assert.Equal(new[] { Style.Online }, items.Select(i => i.frameStyle).ToArray());
        }

        [Fact]
        public void M9PatientFrameOf235BytesLeavesTheNextFrameWhole()
        {
            // The patient frame is cut to 235 bytes and its length byte set to 233 (235 − 2), so
            // the decoder must end it there and start the real-time frame straight after it.
            var patient = Monitor.M9Patient().Take(235).ToArray();
            patient[0] = 233;

            var items = new Monitor().Send(patient, Monitor.RealTime13(140));

            Assert.Equal("WANG FEI", items.Single(i => i.frameStyle == Style.PatientInfo).patientInfo.PatName);
            Assert.Equal(140, items.Single(i => i.frameStyle == Style.PacketPatientWaveInfo).Param.US1);
        }
    }

    public class ResyncTests
    {
        [Fact]
        public void GoodFrameAfterJunkDecodesOnceTheFalseLengthTimesOut()
        {
            var monitor = new Monitor();
            monitor.Send(Monitor.RealTime13(140));

            // The junk bytes 0x07, 0x33 read as a length of 0x3307 that never arrives, so the good
            // frame behind them is held back until that wait times out. RunUntil then polls for up
            // to 7 s.
            Assert.Empty(monitor.Send(new byte[] { 0x07, 0x33, 0xA5 }, Monitor.RealTime13(151)));
            var items = monitor.RunUntil(i => i.frameStyle != Style.Online, 7);

            // Exactly one item arrives in total: the later frame's readings, with no online
            // notice.
            Assert.Equal(151, items.Single().Param.US1);
        }
    }

    public class SilenceTests
    {
        [Fact]
        public void SilenceAfterFramesGivesOneOfflineNotice()
        {
            var monitor = new Monitor();
            // One frame opens the connection. No more bytes arrive while DecodeRun is polled for
            // up to 9 s.
            monitor.Send(Monitor.RealTime13(140));

            var items = monitor.RunUntil(i => i.frameStyle == Style.Disconnect, 9);

            Assert.Equal(new[] { Style.Disconnect }, items.Select(i => i.frameStyle).ToArray());
            // Once the Disconnect has been given, a further frame yields no items in this Send.
            Assert.Empty(monitor.Send(Monitor.RealTime13(140)));
        }
    }
}
