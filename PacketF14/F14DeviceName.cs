/*
 * Fills DeviceName of a fresh ObstetricDevInfo14 from the name unit, skips other units by their
 * length, and logs any exception without passing it on.
 */
using System;
using System.Text;
using ZenteNia;
using NLogAPP;

namespace PacketF14
{
    /// <summary>
    /// Decodes the device name packet: unit 0x80 holds the name in ASCII, padded with NULs.
    /// </summary>
    public class F14DeviceName : FTSDataF14
    {
        public F14DeviceName(CommonEnumConst.CMDType cmdType)
        {
            CurrentCMDType = cmdType;
        }
        public override void InitReult(byte[] tempb_decode, int index)
        {
            try
            {
                DataF14 = new ObstetricDevInfo14(CurrentCMDType);
                // Each pass moves index by the 4 header bytes plus unitLength, so the loop always
                // advances.
                while (index < tempb_decode.Length)
                {
                    int type = getUint16(tempb_decode, index);
                    index += 2;
                    int unitLength = getUint16(tempb_decode, index);
                    index += 2;
                    if (type == 0x80)//设备名称
                    {
                        // Trailing NULs and spaces are trimmed, so padding alone yields an empty
                        // name; if 0x80 comes twice, the later unit wins.
                        DataF14.DeviceName = Encoding.ASCII.GetString(tempb_decode, index, unitLength).TrimEnd('\0', ' ');
                    }
                    else
                    {
                        LogApp.Instance.logger.Info(ClientIP + " ***  DeviceName type=unknow");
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
