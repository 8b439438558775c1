/*
 * Reads the reload refusal into a fresh ObstetricDevInfo14. Each unit is a 16-bit type and a
 * 16-bit length followed by that many data bytes. Only type 0x80 is used, and its first four bytes
 * give the serial number.
 */
using System;
using ZenteNia;
using NLogAPP;

namespace PacketF14
{
    /// <summary>
    /// Decodes a reload refusal: unit 0x80 holds the 32-bit serial number of the real-time data
    /// that the device could not send again.
    /// </summary>
    public class F14DataReloadError : FTSDataF14
    {
        public F14DataReloadError(CommonEnumConst.CMDType cmdType)
        {
            CurrentCMDType = cmdType;
        }
        public override void InitReult(byte[] tempb_decode, int index)
        {
            try
            {
                // A new object on every call, so no value from an earlier packet survives.
                DataF14 = new ObstetricDevInfo14(CurrentCMDType);
                // Each pass moves index by the 4 header bytes plus unitLength, so the loop always
                // advances; e.g. a unit at 10 with length 4 puts the next one at 18.
                while (index < tempb_decode.Length)
                {
                    int type = getUint16(tempb_decode, index);
                    index += 2;
                    int unitLength = getUint16(tempb_decode, index);
                    index += 2;
                    if (type == 0x80)//数据序号
                    {
                        DataF14.Param.DataSearilID = getUint32(tempb_decode, index);
                    }
                    else
                    {
                        LogApp.Instance.logger.Info(ClientIP + " ***  DataReloadError type=unknow");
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
