/*
 * Parses a CommonSetting payload into a new ObstetricDevInfo14 as a run of type-length-value
 * units. Each unit has a 2-byte type and a 2-byte length, then a value whose first 16 bits go into
 * one of five setting fields; unknown types are logged and skipped by their length.
 */
using System;
using ZenteNia;
using NLogAPP;

namespace PacketF14
{
    public class F14CommonSetting : FTSDataF14
    {
        /// <summary>
        /// DeviceCarry registers this decoder under function code 2008.
        /// </summary>
        public F14CommonSetting(CommonEnumConst.CMDType cmdType) {
            CurrentCMDType = cmdType;
        }
        public override void InitReult(byte[] tempb_decode, int index)
        {
            try
            {
                // A new object each call, so items already queued keep their own settings.
                DataF14 = new ObstetricDevInfo14(CurrentCMDType);
                // Walks units from index to the end: with index 10, type 0x80 and length 2, the
                // value is read at 14 and the next unit starts at 16. A length of 0 still moves 4
                // bytes, so the loop ends.
                while (index < tempb_decode.Length)
                {
                    int type = getUint16(tempb_decode, index);
                    index += 2;
                    int unitLength = getUint16(tempb_decode, index);
                    index += 2;
                    if (type == 0x80)//胎心增益
                    {
                        DataF14.CommonSetting.fHRPlus = (ZenteNia.DecodeCommonSetting.FHRPlus)getUint16(tempb_decode, index);
                    }
                    else if (type == 0x81)//宫缩增益
                    {
                        DataF14.CommonSetting.mHRPlus = (ZenteNia.DecodeCommonSetting.MHRPlus)getUint16(tempb_decode, index);
                    }
                    else if (type == 0x82)//MHR 信号通道选择
                    {
                        DataF14.CommonSetting.mHRLead = (ZenteNia.DecodeCommonSetting.MHRLead)getUint16(tempb_decode, index);
                    }
                    else if (type == 0x83)//MHR开关
                    {
                        DataF14.CommonSetting.fMSwitch = (ZenteNia.DecodeCommonSetting.FMSwitch)getUint16(tempb_decode, index);
                    }
                    else if (type == 0x84)//MHR 数据来源
                    {
                        DataF14.CommonSetting.fMSource = (ZenteNia.DecodeCommonSetting.FMSource)getUint16(tempb_decode, index);
                    }
                    else
                    {
                        LogApp.Instance.logger.Info(ClientIP + " ***  PatientInfo type=unknow");
                    }
                    // A unit whose declared length is shorter than its value still moves on by
                    // unitLength, and the next unit header is read from there.
                    index += unitLength;	// 移动内存地址指针，跳出此数据单元

                }
            }
            catch (Exception ex)
            {
                // If any read throws, the error is logged and DataF14 keeps the fields set before
                // it.
                LogApp.Instance.logger.Error(ex.ToString());
            }
        }
    }
}
