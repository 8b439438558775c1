/*
 * Abstract base for frame decoders. Subclasses turn a buffer into an FTSNewData through InitReult
 * and use the helpers here to read big-endian integers, six-byte MAC strings and status bytes
 * 0x80–0x85. The base also keeps the client's IP, port and MAC.
 */
using System;
using System.Linq;
using System.Text;

namespace ZenteNia
{
    public abstract class FTSData
    {
        public enum LeadSignal
        {
            Good_Full = 0,      //Full high power
            Disturb_Half = 1,   //Medium high power
            Feebleness_Half = 2,//Medium low power
            Little_Half = 3,    //Low power
            FallOff = 4,     //Drop Fetal Mark
            HR_Overstep = 5,
            UnKnown = 6
        };

        public string ClientIP = "";
        public string ClientPort = "";
        public string MACAddress = "";//仅对于UDP分机包有效

        protected CommonEnumConst.DataType CurrentDataType { get; set; }

        /// <summary>
        /// Reads bytes index to index+5 as upper-case hex joined by dashes, so 01 02 03 04 05 06
        /// gives "01-02-03-04-05-06". The buffer must hold six bytes from index.
        /// </summary>
        protected string getMacString(byte[] messageBuffer, int index)
        {
            StringBuilder HexStr = new StringBuilder();

            for (int i = index; i <= index + 5; i++)
            {
                HexStr.Append(messageBuffer[i].ToString("X2"));
                if (i != index + 5)
                {
                    HexStr.Append("-");
                }
            }
            return HexStr.ToString();
        }

        /// <summary>
        /// Big-endian: the bytes 0x01, 0x02 give 1*256 + 2 = 258.
        /// </summary>
        protected ushort getUint16(byte[] tempb_decode, int index)
        {
            return (ushort)((tempb_decode[index] * 256) + tempb_decode[index + 1]);
        }

        /// <summary>
        /// Maps 0x80–0x84 to 0–4. Any other value also gives 0, so it cannot be told apart from
        /// 0x80.
        /// </summary>
        protected int getPowerOrSignal(int value)
        {
            if (value == 0x80)
                return 0;
            else if (value == 0x81)
                return 1;
            else if (value == 0x82)
                return 2;
            else if (value == 0x83)
                return 3;
            else if (value == 0x84)
                return 4;
            return 0;
        }

        /// <summary>
        /// Uses the same codes as getPowerOrSignal plus 0x85. Anything outside 0x80–0x85 gives
        /// UnKnown.
        /// </summary>
        public static LeadSignal getLeadState(int state)
        {
            if (state == 0x80)
                return LeadSignal.Good_Full;
            else if (state == 0x81)
                return LeadSignal.Disturb_Half;
            else if (state == 0x82)
                return LeadSignal.Feebleness_Half;
            else if (state == 0x83)
                return LeadSignal.Little_Half;
            else if (state == 0x84)
                return LeadSignal.FallOff;
            else if (state == 0x85)
                return LeadSignal.HR_Overstep;
            return LeadSignal.UnKnown;
        }

        /// <summary>
        /// Clears the top bit, so 0x85 gives 5 and 0x05 stays 5.
        /// </summary>
        protected int getValidDataFor0x0a(byte data)
        {
            data = (byte)(data & 0x7F);
            return data;
        }

        public int[] FHR_Waves=null;

        /// <summary>
        /// ultrasonicID
        /// </summary>
        public int US_ID = 0;
        public abstract FTSNewData InitReult(byte[] tempb_decode, int index);

        /// <summary>
        /// Big-endian signed 32-bit read. The four bytes are reversed before BitConverter, which
        /// reads in machine order, so on a little-endian machine 00 00 01 00 gives 256. A first
        /// byte of 0x80 or more gives a negative value.
        /// </summary>
        protected int U32(byte[] buffer,int index)
        {
            byte[] data_cache = new byte[4];
            Buffer.BlockCopy(buffer, index, data_cache, 0, 4);
            data_cache = data_cache.Reverse().ToArray();
            return BitConverter.ToInt32(data_cache, 0);
        }
    }
}
