/*
 * Same frame-length scheme as Rs48510, but it calls headerSetting(srcBuffer, 2, 3), adds an FMIP
 * section and counts one byte less per section. Its constructor fills no table.
 */
using NLogAPP;
using System;

namespace ZenteNia
{
	public class Rs48511 : Base
	{
        public int GetFrameLength(byte[] srcBuffer)
        {
            // Sizes: FMAP 6, FMIP 4, ECG 316, Sp02 64, NIBP 7, so all five give 7 + 6 + 4 + 316 +
            // 64 + 7 = 404. On an error, the sum so far is returned.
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
                    length = length + 1 + 5 + 250 + 60;
                }
                if (this.DeviceConfig.HaveSp02)
                {
                    length = length + 1 + 3 + 60;
                }
                if (this.DeviceConfig.HaveNIBP)
                {
                    length = length + 1 + 6;
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error("1.1 GetFrameLength error:" + ex.Message);
            }
            return length;
        }

        public Rs48511()
		{
		}
	}
}
