using NLogAPP;
using System;

namespace ZenteNia
{
	/// <summary>
	/// Frame length for protocol variant 1.2.
	/// </summary>
	public class Rs48512 : Base
	{
        /// <summary>
        /// Frame length for variant 1.2: a fixed 7 plus a block per module, each block being 1 plus
        /// its payload. Unlike 1.1, pleth and respiration come compressed to Rate/2+1 bytes, ECG is
        /// ECGRate raw bytes plus one spare, and the fetal extend adds a one-byte MHR block.
        /// </summary>
        public int GetFrameLength(byte[] srcBuffer)
        {
            int length = 7;
            try
            {
                this.headerSetting(srcBuffer, 2, 3);
                if (this.DeviceConfig.HaveFMAP)
                {
                    length = length + 1 + 5;
                }
                if (this.DeviceConfig.HaveFMIP)
                {
                    length = length + 1 + 3;
                }
                if (this.DeviceConfig.HaveECG)
                {
                    length = length + 1 + 5 + this.ECGRate + 1 + this.RESPRate / 2 + 1;
                }
                if (this.DeviceConfig.HaveSp02)
                {
                    length = length + 1 + 3 + this.PlethRate / 2 + 1;
                }
                if (this.DeviceConfig.HaveNIBP)
                {
                    length = length + 1 + 6;
                }
                if (this.DeviceConfig.HaveFetalExtend)
                {
                    length = length + 1 + 1;
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error("1.2 GetFrameLength error:" + ex.Message);
            }
            return length;
        }
	}
}
