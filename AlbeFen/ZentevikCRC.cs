using System;

namespace AlbeFen
{
    /// <summary>
    /// Frame checksum of the monitor protocol: CRC-16/XMODEM (polynomial 0x1021, initial value 0,
    /// MSB first, no final XOR), as the other monitor protocol in this system uses.
    /// </summary>
    public class ZentevikCRC
    {
        /// <summary>
        /// Writes the CRC of buf[0..len-1] into buf[len] (high byte) and buf[len + 1] (low byte).
        /// </summary>
        public void ConCRC(ref byte[] buf, int len)
        {
            UInt16 crc = 0;
            for (int index = 0; index < len; index++)
            {
                crc ^= (UInt16)(buf[index] << 8);
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((crc & 0x8000) != 0)
                    {
                        crc = (UInt16)((crc << 1) ^ 0x1021);
                    }
                    else
                    {
                        crc = (UInt16)(crc << 1);
                    }
                }
            }
            buf[len] = (byte)(crc >> 8);
            buf[len + 1] = (byte)crc;
        }
    }
}
