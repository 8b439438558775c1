/*
 * Abstract base for F14 packet decoders that holds the decoded result, protocol byte and client
 * details, and gives subclasses readers for big-endian integers and one-byte flags.
 */
using System;
using System.Linq;
using ZenteNia;
using NLogAPP;

namespace PacketF14
{
    public abstract class FTSDataF14
    {
        public ObstetricDevInfo14 DataF14;
        public string ClientIP = "";
        protected byte ProtocolByte = 20;
        public int DeviceID;
        public CommonEnumConst.CMDType CurrentCMDType;

        public abstract void InitReult(byte[] tempb_decode, int index);

        protected UInt16 getUint16(byte[] tempb_decode, int index)
        {
            // The value is read big-endian, so bytes 01 02 give 258.
            return (ushort)(256 * tempb_decode[index] + tempb_decode[index + 1]);
        }

        protected UInt32 getUint32(byte[] tempb_decode, int index)
        {
            byte[] localByte = new byte[4];
            Buffer.BlockCopy(tempb_decode, index, localByte, 0, 4);
            // Reversing the bytes makes BitConverter read them as big-endian on a little-endian
            // machine.
            return BitConverter.ToUInt32(localByte.Reverse().ToArray(), 0);
        }

        protected bool BooleanValue(byte bValue)
        {
            // Only exactly 1 is true; values such as 2 or 255 give false.
            if (bValue == 0x01)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
