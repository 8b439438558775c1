/*
 * Shared byte-level helpers for the decoders: big-endian integer reads, hex-string formatting of
 * serials, codes, MAC bytes and dates, a signal-quality mapping, BCD packing, and a list of texts
 * describing a status word. MakeBraletiaData does nothing here and is overridden by subclasses to
 * build outgoing packets.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace AlbeFen
{
    public class DataBase
    {
        public virtual void MakeBraletiaData()
        {

        }

        /// <summary>
        /// Reads big-endian: 00 00 01 02 gives 258.
        /// </summary>
        protected int U32(byte[] buff, int index)
        {
            int value = buff[index] * 256;
            value = (value + buff[index + 1]) * 256;
            value = (value + buff[index + 2]) * 256;
            value = value + buff[index + 3];
            return value;
        }

        /// <summary>
        /// Reads the big-endian 16-bit value in the two bytes just before start, so start must be
        /// at least 2.
        /// </summary>
        protected int getLengthFromBuff(int start, byte[] buff)
        {
            return buff[start - 2] * 256 + buff[start - 1];
        }

        /// <summary>
        /// Joins the low two bits of data[0] with the top six bits of data[1]: 0x02 and 0x58 give
        /// 0x80 | 0x16 = 150.
        /// </summary>
        protected int getMHRfromSPO2orNIBP(byte[] data)
        {
            byte b1=(byte)(data[0]<<6);
            byte b2 =(byte)( data[1]>>2);
            byte bd = (byte)(b1 | b2);
            return bd;
        }

        /// <summary>
        /// Maps bits 13-14 so that 0 gives 0, 1 gives 2, 2 gives 1 and 3 gives -1; the two middle
        /// values are swapped.
        /// </summary>
        protected int signalQ(uint data)
        {
            int quality = (int)(data & 0x6000) >> 13;
            if (quality == 0) return 0;
            if (quality == 1) return 2;
            if (quality == 2) return 1;
            return -1;
        }

        /// <summary>
        /// Adds one text per tested bit of the big-endian word. Bit 0x1000 adds text only when it
        /// is clear, and untested bits such as 0x04 add nothing.
        /// </summary>
        protected List<string> getState(byte[] buff, int index)
        {
            List<string> sl = new List<string>();

            uint state = (uint)U16(buff, index);

            if ((state & 0x01) != 0x01) sl.Add("FMP disabled");
            else sl.Add("FMP enabled");

            if ((state & 0x02) != 0x02) sl.Add("HR1 twin offset not active");
            else sl.Add("HR1 twin offset active (+20bpm)");

            if ((state & 0x20) != 0x20) sl.Add("DECG logic off");
            else sl.Add("DECG logic on");

            if ((state & 0x100) != 0x100) sl.Add("HR Cross Channel Verification not detected");
            else sl.Add("HR Cross Channel Verification detected");

            if ((state & 0x200) != 0x200) sl.Add("Telemetry off");
            else sl.Add("Telemetry on");

            if ((state & 0x800) != 0x800) sl.Add("FSpO2 not available (rev. A.02.00 or higher)");
            else sl.Add("FSpO2 available (rev. A.02.00 or higher)");

            if ((state & 0x1000) != 0x1000) sl.Add("Remains (zero to avoid <DLE>)");

            if ((state & 0x2000) != 0x2000) sl.Add("No CTG data deleted");
            else sl.Add("CTG data (250 msec ticks) deleted");

            if ((state & 0x4000) != 0x4000) sl.Add(" No CTG data inserted");
            else sl.Add("Default CTG data (250 msec ticks) inserted");

            if ((state & 0x8000) != 0x8000) sl.Add("Reserved (Monitor OFF)");
            else sl.Add("Reserved (Monitor ON - M135X should set it to 1)");

            return sl;
        }

        /// <summary>
        /// Packs two decimal digits into nibbles, so 45 becomes 0x45. Only 1 to 98 are encoded;
        /// anything else returns 0.
        /// </summary>
        protected byte byteTobcd(int data)
        {

            if (data > 0 && data < 99)
                return (byte)((data / 10) * 16 + (data % 10));
            else
                return 0;
        }

        /// <summary>
        /// Truncates to 16 bits and returns the high byte first: 300 gives 0x01, 0x2C, while 70000
        /// wraps to 4464.
        /// </summary>
        protected byte[] getByteHighLower(int data)
        {
            UInt16 d = (UInt16)data;

            byte[] b = { (byte)(d / 256), (byte)(d % 256) };

            return b;
        }

        protected int U16(byte[] buff, int index)
        {
            return buff[index] * 256 + buff[index + 1];
        }

        /// <summary>
        /// Writes four bytes as eight uppercase hex digits with no separator; getCodeNumber does
        /// the same for two bytes.
        /// </summary>
        protected string getSerailNumber(byte[] buff, int index)
        {
            string s = "";
            for (int i = index; i < index + 4; i++)
            {
                s = s + buff[i].ToString("X2");
            }

            return s;
        }

        protected string getCodeNumber(byte[] buff, int index)
        {
            string s = "";
            for (int i = index; i < index + 2; i++)
            {
                s = s + buff[i].ToString("X2");
            }

            return s;
        }

        /// <summary>
        /// Writes six bytes as uppercase hex pairs joined by dashes, with no dash after the last
        /// pair.
        /// </summary>
        protected string getMacString(byte[] messageBuffer, int index)
        {
            StringBuilder sb = new StringBuilder();


            for (int counter = index; counter <= index + 5; ++counter)
            {
                sb.Append(messageBuffer[counter].ToString("X2"));
                if (counter != index + 5)
                    sb.Append("-");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes seven bytes as hex digits and advances the caller's index by 7, so the next field
        /// can be read from there.
        /// </summary>
        protected string getDateString(byte[] messageBuffer, ref int index)
        {
            StringBuilder sb = new StringBuilder();

            for (int counter = index; counter < index + 7; counter++)
            {
                sb.Append(messageBuffer[counter].ToString("X2"));
            }
            index = index + 7;
            return sb.ToString();
        }
    }
}
