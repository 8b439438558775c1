using NLogAPP;
using System;

namespace ZenteNia
{
	public class Rs48511 : Base
	{
        /// <summary>
        /// Frame length for variant 1.1: a fixed 7 plus a block per module, each block being 1 plus
        /// its payload. It also counts FMIP, which 1.0 does not. With every module present it is 7
        /// + 6 + 4 + 316 + 64 + 7 = 404.
        /// </summary>
        public int GetFrameLength(byte[] srcBuffer)
        {
            int num = 7;
            try
            {
                // DeviceConfig is refreshed from the header first, so the flags below match this
                // frame.
                this.headerSetting(srcBuffer, 2, 3);
                if (this.DeviceConfig.HaveFMAP)
                {
                    num = num + 1 + 5;
                }
                if (this.DeviceConfig.HaveFMIP)
                {
                    num = num + 1 + 3;
                }
                if (this.DeviceConfig.HaveECG)
                {
                    num = num + 1 + 5 + 250 + 60;
                }
                if (this.DeviceConfig.HaveSp02)
                {
                    num = num + 1 + 3 + 60;
                }
                if (this.DeviceConfig.HaveNIBP)
                {
                    num = num + 1 + 6;
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error("1.1 GetFrameLength error:" + ex.Message);
            }
            return num;
        }

        public Rs48511()
		{
		}
	}
}
