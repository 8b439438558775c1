/*
 * Decodes a fixed-offset monitor status block into MonitorData with basicData. MakeBraletiaData
 * then serializes those values into BRALETIAData, where virtual hooks let subclasses insert
 * blocks, and AddHeader finally wraps the list in a six-byte header. basicData must run first,
 * since MakeBraletiaData reads monitorData without a null check. SetNewPatient edits a packet that
 * has already been built, while getDestNote builds a separate note packet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NLogAPP;

namespace AlbeFen
{
    /// <summary>
    /// Decodes one monitor status block into MonitorData and builds the outgoing station packet in
    /// BRALETIAData.
    /// </summary>
    public class BasicData : DataBase
    {
        /// <summary>
        /// Values that basicData extracts: heart rates are already divided by four, signals are
        /// signalQ results, and the three Mode fields are 3-bit values taken from one status word.
        /// </summary>
        public class MonitorData
        {
            public int HR1;
            public int HR1Movement;
            public int HR1Signal;

            public int HR2;
            public int HR2Movement;
            public int HR2Signal;

            public int SPO2;
            public int MHR;
            public int MHRSignal;

            public int HRCountByte;
            public int Toco;
            public int TocoMode;

            public uint MHRmode;
            public uint HR2Mode;
            public uint HR1Mode;
        }
        public BasicData dalvibexData = null;

        public List<BasicData> HistoryData;
        public bool is07d3Decode = false;
        public bool DecodeResult;
        public int deviceID;

        public BasicData.MonitorData monitorData;

        public void initListForHistory()
        {
            HistoryData = new List<BasicData>();
        }

        public string patientID = "";
        public string Mac = "";
        public string DataID = "";

        public string DataIdHistory = "";

        /// <summary>
        /// MakeBraletiaData appends to this list, so anything already in it ends up inside the new
        /// header.
        /// </summary>
        public List<byte> BRALETIAData = new List<byte>();

        public BasicData()
        {
        }
        public virtual void AddNIBP()
        {

        }
        public virtual void SetNoteCanUse()
        { 
        
        }
        public virtual void SetPrintState()
        { 
        
        }
        public void SetNewPatient()
        {
            // Drops the six header bytes added by MakeBraletiaData, so the packet must already have
            // been built, and re-adds a fresh header after setting the flag.
            BRALETIAData.RemoveRange(0, 6);
            // After the strip, index 6 is the preamble byte written as 0x00, and OR-ing 0x01 keeps
            // its other bits. The header is rebuilt because its checksum covers this byte.
            BRALETIAData[6] = (byte)(BRALETIAData[6] |0x01);//Set PatientCanUse1
            byte[] packet = BRALETIAData.ToArray();
            BRALETIAData.Clear();
            BRALETIAData.AddRange( AddHeader(packet, deviceID, packet.Length, 200));
        }

        public BasicData(string hisID)
        {
            DataIdHistory = hisID;
        }

        public override void MakeBraletiaData()
        {
            BRALETIAData.Add((byte)deviceID);
            BRALETIAData.Add(0x13);
            BRALETIAData.Add(0x50);
            BRALETIAData.Add(0x1B);
            BRALETIAData.Add((byte)deviceID);
            BRALETIAData.Add(0x00);
            BRALETIAData.Add(0x00);
            BRALETIAData.Add(0x01);


            BRALETIAData.Add((byte)monitorData.HR1);
            BRALETIAData.Add((byte)monitorData.HR2);
            BRALETIAData.Add((byte)monitorData.Toco);
            BRALETIAData.Add((byte)monitorData.HR1Movement);
            // HR1Signal fills bits 0-1, HR2Signal bits 2-3, any nonzero TocoMode sets bit 6, and
            // three HRCountByte values set bits 4-5. Example: signals 2 and 1, TocoMode 4 and
            // HRCountByte 0x12 give 0x02|0x04|0x40|0x30 = 0x76.
            Int32 flags = 0xff & monitorData.HR1Signal;
            flags = (0xff & (monitorData.HR2Signal << 2)) | flags;
            if(monitorData.TocoMode!=0)
                flags = (0x40 )| flags;
            if (monitorData.HRCountByte == 0x10)
                flags = (0x10)| flags;
            if (monitorData.HRCountByte == 0x02)
                flags = (0x20) | flags;
            if (monitorData.HRCountByte == 0x12)
                flags = (0x30) | flags;

            BRALETIAData.Add((byte)flags);
            AddSPO2MHR((byte)monitorData.SPO2, (byte)monitorData.MHR);
            // These hooks do nothing here; subclass overrides append their blocks at these points,
            // so this call order fixes the packet layout.
            AddNIBP();
            SetPrintState();
            if(monitorData.TocoMode==0x04)
                AddTocoIup((byte)monitorData.Toco,0x08);
            if(monitorData.TocoMode==0x05)
                AddTocoIup((byte)monitorData.Toco,0x88);
            SetNoteCanUse();
            byte[] packet = BRALETIAData.ToArray();
            BRALETIAData.Clear();
            BRALETIAData.AddRange(AddHeader(packet, deviceID, packet.Length, 200));
        }

        public byte[] getDestNote(int devid, string notestr)
        {
            // This local list shadows the field, so the status packet is left untouched.
            List<byte> BRALETIAData = new List<byte>();
            // Encoding is UTF-16 little-endian, two bytes per character: "AB" gives 4 payload
            // bytes and a 10-byte packet whose length field is 8.
            byte[] b=Encoding.Unicode.GetBytes(notestr);
            BRALETIAData.AddRange(b);

            byte[] packet = BRALETIAData.ToArray();
            return AddHeader(packet, devid, packet.Length, 202);
        }

        /// <summary>
        /// Returns the low eight bits of the inclusive sum: 0xF0 plus 0x20 is 0x110, returned as
        /// 0x10. An empty range gives 0.
        /// </summary>
        private byte CheckSum(byte[] Buf, long nFrom, long nTo)
        {
            long sum = 0;
            for (int i = (int)nFrom; i <= nTo; i++)
            {
                sum += Buf[i];
            }

            return (byte)(sum & 0xFF);
        }
        /// <summary>
        /// Bytes 0-1 hold recvLen + 4 with the low byte first, followed by device number, packet
        /// type, payload checksum and a zero byte. Example: 300 payload bytes give 304 = 0x130,
        /// stored as 0x30, 0x01.
        /// </summary>
        private byte[] AddHeader(byte[] recvBuf, int DevNo, int recvLen, byte Packettype)
        {
            byte[] packet = new byte[recvLen + 6];
            packet[0] = (byte)((recvLen + 0x04) & 0xFF);
            packet[1] = (byte)(((recvLen + 0x04) / 256) & 0xFF);
            packet[2] = (byte)(DevNo);
            packet[3] = Packettype;
            packet[4] = CheckSum(recvBuf, 0, recvBuf.Length - 1);
            packet[5] = 0x00;
            Array.Copy(recvBuf, 0, packet, 6, recvLen);

            return packet;
        }

        /// <summary>
        /// Appends a 35-byte block: marker 0x03, 31 bytes of 0xFF, SPO2, MHR, and a final byte that
        /// is 0 only when both values are zero.
        /// </summary>
        private void AddSPO2MHR(byte spo2, byte MHR)
        {
            BRALETIAData.Add(0x03);

            byte[] content = new byte[31];
            for (int i = 0; i < 31; i++)
            {
                content[i] = 0xff;
            }
            BRALETIAData.AddRange(content);
            BRALETIAData.Add(spo2);
            BRALETIAData.Add(MHR);
            if (MHR == 0 && spo2 == 0)
                BRALETIAData.Add(0x00);
            else
                BRALETIAData.Add(0x01);
        }

        private void AddTocoIup(byte tocoIUP, byte state)
        {
            BRALETIAData.Add(0x05);
            BRALETIAData.Add(0xFF);
            BRALETIAData.Add(tocoIUP);
            BRALETIAData.Add(state);

        }

        /// <summary>
        /// Big-endian fields sit at fixed offsets: HR1 at 2, HR2 at 10, MHR at 18, Toco at 26, the
        /// mode word at 30, TocoMode at 32 and HRCountByte at 42, so at least 43 bytes are needed.
        /// A shorter buffer throws and is logged, leaving monitorData partly filled and
        /// DecodeResult unchanged.
        /// </summary>
        public void basicData(byte[] messageBuffer)
        {
            try
            {
                int index = 0;
                monitorData = new MonitorData();

                index += 2;//pass datatype==0x0201、length==0x4f
                UInt16 num16 = (UInt16)U16(messageBuffer, index);
                // The low 11 bits are divided by four, bit 11 gives movement and bits 13-14 give
                // quality. Example: 0x2A30 gives 560 / 4 = 140, movement 1 and signalQ 2.
                monitorData.HR1 = (num16 & 0x7ff) / 4;
                monitorData.HR1Movement = (num16 & 0x800) >> 11;
                monitorData.HR1Signal = signalQ(num16);
                index += 2;

                index += 6;//pass TOCO_DATA==0x2000、Fuzzy==0x2004、 ECG2 HR==0x1000、ECG2 Movement==0x8000
                num16 = (UInt16)U16(messageBuffer, index);
                monitorData.HR2 = (num16 & 0x7ff) / 4;
                monitorData.HR2Movement = (num16 & 0x800) >> 11;
                monitorData.HR2Signal = signalQ(num16);
                index += 2;

                index += 6;//pass NIBP==0x4d57、Module Invalid==0x3000、CO2!=0x5fe0、 Respiration Rate==0x5fd6、Agent index==0x5fda、ECG1==0x800d、HEMO SpO2==0x480D、HEMO Pulse Rate==0x480F
                num16 = (UInt16)U16(messageBuffer, index);
                monitorData.MHR = (num16 & 0x7ff) / 4;
                monitorData.MHRSignal = signalQ(num16);
                index += 2;

                index += 6;//pass ECG1 ST
                monitorData.Toco = messageBuffer[index] / 2;
                index += 1;

                index += 3;//pass IUP==0x2002、Unit Symbol==0x2003
                num16 = (UInt16)U16(messageBuffer, index);

                // Three 3-bit fields taken from bits 5-7, 9-11 and 13-15.
                monitorData.MHRmode = (uint)(num16 & 0xe0) >> 5;
                monitorData.HR2Mode = (uint)(num16 & 0xe00) >> 9;
                monitorData.HR1Mode = (uint)(num16 & 0xe000) >> 13;

                index += 2;

                // Uses bits 1-3 of this byte: 0x08 gives 4, which makes MakeBraletiaData add the
                // Toco/IUP block.
                monitorData.TocoMode = (messageBuffer[index] & 0x0e) >> 1;
                index += 1;//pass CHANNELS

                index += 8;//pass NIBP Sys==0x4d61、NIBP Dia==0x4d63、NIBP MAP==0x4d65、MHR 0x4817、SpO2、fSPO2
                index += 1;//pass DELIVER TYPE
                monitorData.HRCountByte = messageBuffer[index];
                index += 1;
                index += 2;//pass SpO2%unit
                DecodeResult = true;

                return;
            }
            catch (Exception o)
            {
                LogApp.Instance.logger.Error(o.ToString());
                return;
            }
        }

    }
}
