/*
 * Sets Param.RunMode of a fresh ObstetricDevInfo14 from the run mode unit. Other units are logged
 * and skipped by their length, and an exception is logged, not passed on.
 */
using System;
using ZenteNia;
using NLogAPP;

namespace PacketF14
{
    /// <summary>
    /// Decodes a run mode report: unit 0x80 holds the 16-bit F15RunMode code, cast unchecked.
    /// </summary>
    public class F14RunMode : FTSDataF14
    {
        public F14RunMode(CommonEnumConst.CMDType cmdType)
        {
            CurrentCMDType = cmdType;
        }
        public override void InitReult(byte[] tempb_decode, int index)
        {
            try
            {
                DataF14 = new ObstetricDevInfo14(CurrentCMDType);
                while (index < tempb_decode.Length)
                {
                    int type = getUint16(tempb_decode, index);
                    index += 2;
                    int unitLength = getUint16(tempb_decode, index);
                    index += 2;
                    if (type == 0x80)//运行模式
                    {
                        // An enum cast does not check its value, so a code with no named
                        // F15RunMode member is kept as its number; if the packet lacks unit 0x80,
                        // RunMode stays at the enum default of 0.
                        DataF14.Param.RunMode = (CommonEnumConst.F15RunMode)getUint16(tempb_decode, index);
                    }
                    else
                    {
                        LogApp.Instance.logger.Info(ClientIP + " ***  RunMode type=unknow");
                    }
                    index += unitLength;	// 移动内存地址指针，跳出此数据单元
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.ToString());
            }
        }
    }
}
