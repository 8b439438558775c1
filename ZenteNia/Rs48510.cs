/*
 * Frame-length calculator derived from Base. The constructor fills Base's ConfigList table once.
 * GetFrameLength works out a frame's size by calling headerSetting on the buffer and then adding a
 * fixed size for each section that DeviceConfig reports.
 */
using NLogAPP;
using System;

namespace ZenteNia
{
	public class Rs48510 : Base
	{
		public Rs48510()
		{
			this.init10();
		}

		private void init10()
		{
			// Filled only when no table is set yet; entries not listed stay 0.
			if (this.ConfigList == null)
			{
				this.ConfigList = new byte[256];
				for (uint i = 0; i < 256; i++)
				{
					this.ConfigList[i] = 0;
				}
				this.ConfigList[1] = 1;
				this.ConfigList[2] = 1;
				this.ConfigList[3] = 9;
				this.ConfigList[4] = 9;
				this.ConfigList[5] = 25;
				this.ConfigList[6] = 25;
				this.ConfigList[7] = 5;
				this.ConfigList[8] = 5;
				this.ConfigList[9] = 13;
				this.ConfigList[10] = 13;
				this.ConfigList[11] = 29;
				this.ConfigList[12] = 29;
				this.ConfigList[21] = 1;
				this.ConfigList[22] = 1;
				this.ConfigList[23] = 3;
				this.ConfigList[24] = 1;
				this.ConfigList[25] = 3;
				this.ConfigList[41] = 1;
				this.ConfigList[42] = 29;
				this.ConfigList[43] = 1;
				this.ConfigList[44] = 29;
				this.ConfigList[45] = 1;
				this.ConfigList[46] = 29;
				this.ConfigList[61] = 1;
				this.ConfigList[71] = 1;
				this.ConfigList[72] = 1;
				this.ConfigList[73] = 1;
				this.ConfigList[74] = 1;
				this.ConfigList[75] = 1;
				this.ConfigList[76] = 1;
				this.ConfigList[77] = 1;
			}
		}
        public int GetFrameLength(byte[] srcBuffer)
        {
            // A base of 7, plus a fixed length for each section present: FMAP 6, ECG 317, Sp02 65,
            // NIBP 8. ECG and NIBP alone give 7 + 317 + 8 = 332, and all four give 403.
            int length = 7;
            try
            {
                this.headerSetting(srcBuffer, 4, -1);
                if (this.DeviceConfig.HaveFMAP)
                {
                    length = length + 2 + 4;
                }
                if (this.DeviceConfig.HaveECG)
                {
                    length = length + 2 + 5 + 250 + 60;
                }
                if (this.DeviceConfig.HaveSp02)
                {
                    length = length + 2 + 3 + 60;
                }
                if (this.DeviceConfig.HaveNIBP)
                {
                    length = length + 2 + 6;
                }
            }
            catch (Exception ex)
            {
                // On an error, the length summed so far is returned, which is at least 7.
                LogApp.Instance.logger.Error("1.0 GetFrameLength error:" + ex.Message);
            }
            return length;
        }
    }
}
