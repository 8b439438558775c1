/*
 * Tests that GateWayCarry cuts a byte stream into packets framed by a two-byte head (0xAA 0x55)
 * and tail (0x0D 0x0A). Bytes are appended to the shared queue's CacheNetData and the carry reads
 * them from there. Carry and Split wrap that step: Split appends one "read", calls DataSplit and
 * decodes its Base64 strings back to bytes. Bytes DataSplit leaves in the queue are what the next
 * call sees. That lets the tests cover a packet that arrives over several reads and a LeastLength
 * that holds short input back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZenteNia;

namespace Tests.ZenteNia
{
    public class GateWayTests
    {
        private static readonly byte[] Head = { 0xAA, 0x55 };
        private static readonly byte[] Tail = { 0x0D, 0x0A };

        /// <summary>
        /// History is passed as null, so only DataSplit is used with this helper; the test that
        /// calls NetDataProc builds its own history.
        /// </summary>
        private static GateWayCarry Carry(out DataCarry<List<byte>> queue, int leastLength = 0)
        {
            var rule = new GateWayRule { HeadFlag = Head, TailFlag = Tail, LeastLength = leastLength };
            queue = new DataCarry<List<byte>>(47320);
            DataCarry<List<GateWayData>> history = null;
            return new GateWayCarry(rule, ref queue, "127.0.0.1", ref history);
        }

        private static List<byte[]> Split(GateWayCarry carry, DataCarry<List<byte>> queue, params byte[] read)
        {
            queue.CacheNetData.AddRange(read);
            var packets = carry.DataSplit();
            // DataSplit returns null when it cuts nothing yet; Split passes that null through
            // rather than an empty list.
            return packets == null ? null : packets.Select(Convert.FromBase64String).ToList();
        }

        [Fact]
        public void StreamIsCutIntoGateWayDataPackets()
        {
            var rule = new GateWayRule { HeadFlag = Head, TailFlag = Tail };
            var queue = new DataCarry<List<byte>>(47320);
            var history = new DataCarry<List<GateWayData>>();
            var carry = new GateWayCarry(rule, ref queue, "127.0.0.1", ref history);
            // The leading 0x01 comes before any head, so the stream holds two frames after it.
            queue.CacheNetData.AddRange(new byte[] { 0x01, 0xAA, 0x55, 0x31, 0x0D, 0x0A, 0xAA, 0x55, 0x32, 0x33, 0x0D, 0x0A });

            carry.NetDataProc();

            var data = history.Carry.Single();
            Assert.Equal(CommonEnumConst.DataStyle.GateWay, data.DataClass);
            Assert.Equal("127.0.0.1", data.DeviceIP);
            // Each frame is kept whole, head and tail included, and encoded as Base64, which is
            // why Split decodes with FromBase64String.
            Assert.Equal(new[] { "qlUxDQo=", "qlUyMw0K" }, data.DataBytes);
            // The consumed frames and the stray prefix byte are all removed from the shared queue.
            Assert.Empty(queue.CacheNetData);
        }

        [Fact]
        public void HeadAndTailOfSeveralBytesMatchWhole()
        {
            var carry = Carry(out var queue);

            // 0xAA 0x00 is only half a head, and the inner 0x0D and 0x0A are split by 0x62, so
            // only the adjacent pair at the end closes the frame.
            var packets = Split(carry, queue, 0xAA, 0x00, 0xAA, 0x55, 0x61, 0x0D, 0x62, 0x0A, 0x0D, 0x0A);

            Assert.Equal(new byte[] { 0xAA, 0x55, 0x61, 0x0D, 0x62, 0x0A, 0x0D, 0x0A }, packets.Single());
        }

        [Fact]
        public void TooShortBufferWaitsForMore()
        {
            // LeastLength 8: the first 5-byte read is under it, giving null and leaving all 5
            // bytes queued; after the second read the queue holds 10 bytes, so both frames are
            // cut.
            var carry = Carry(out var queue, 8);

            Assert.Null(Split(carry, queue, 0xAA, 0x55, 0x61, 0x0D, 0x0A));
            Assert.Equal(5, queue.CacheNetData.Count);

            var packets = Split(carry, queue, 0xAA, 0x55, 0x62, 0x0D, 0x0A);
            Assert.Equal(2, packets.Count);
            Assert.Equal(new byte[] { 0xAA, 0x55, 0x62, 0x0D, 0x0A }, packets[1]);
        }

        [Fact]
        public void PacketSplitAcrossReadsIsCutWhole()
        {
            var carry = Carry(out var queue);

            // The first read ends on half a head and the second ends on half a tail, so neither
            // yields a packet; the lone 0x0A closes it.
            var packets = Split(carry, queue, 0x01, 0xAA) ?? new List<byte[]>();
            packets.AddRange(Split(carry, queue, 0x55, 0x78, 0x0D) ?? new List<byte[]>());
            Assert.Empty(packets);
            packets.AddRange(Split(carry, queue, 0x0A));

            Assert.Equal(new byte[] { 0xAA, 0x55, 0x78, 0x0D, 0x0A }, packets.Single());
        }
    }
}
