/*
 * Fills SYS, DIA and MAP in the Param of a fresh ObstetricDevInfo14 from the pressure units. Other
 * units are logged and skipped by their length. An exception ends decoding, is logged, and leaves
 * the pressures read so far.
 */
using System;
using ZenteNia;
using NLogAPP;

namespace PacketF14
{
    /// <summary>
    /// Decodes a blood pressure result: units 0x80, 0x81 and 0x82 hold SYS, DIA and MAP as 16-bit
    /// values; a pressure the packet lacks stays NoValue.
    /// </summary>
    public class F14NIBP : FTSDataF14
    {
        public F14NIBP(CommonEnumConst.CMDType cmdType)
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
                    if (type == 0x80)//收缩压
                    {
                        // The 16-bit value is cast to short, so in the default unchecked context a
                        // value above 32767 turns negative, e.g. 65535 becomes -1; a device value
                        // of 255 cannot be told apart from NoValue.
                        DataF14.Param.SYS = (short)getUint16(tempb_decode, index);
                    }
                    else if (type == 0x81)//舒张压
                    {
                        DataF14.Param.DIA = (short)getUint16(tempb_decode, index);
                    }
                    else if (type == 0x82)//平均压
                    {
                        DataF14.Param.MAP = (short)getUint16(tempb_decode, index);
                    }
                    else
                    {
                        LogApp.Instance.logger.Info(ClientIP + " ***  NIBP type=unknow");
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
