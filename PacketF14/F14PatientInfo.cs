/*
 * Fills a new DecodePatInfo on a fresh ObstetricDevInfo14 from the patient units, one field per
 * unit type. Fields the packet does not carry keep their defaults: null for text, and 0 or
 * DateTime.MinValue otherwise. Unknown units are logged and skipped by their length. An exception
 * ends decoding, is logged, and keeps what was read before it.
 */
using System;
using System.Globalization;
using System.Text;
using ZenteNia;
using NLogAPP;

namespace PacketF14
{
    /// <summary>
    /// Decodes the patient record: 0x80 id (ASCII), 0x81 name (UTF-8), 0x82 type, 0x83 sex, 0x84
    /// age, 0x85 gestation week, 0x86 gestation day (16-bit values), 0x87 birthday (ASCII yyyyMMdd).
    /// </summary>
    public class F14PatientInfo : FTSDataF14
    {
        public F14PatientInfo(CommonEnumConst.CMDType cmdType)
        {
            CurrentCMDType = cmdType;
        }
        public override void InitReult(byte[] tempb_decode, int index)
        {
            try
            {
                DataF14 = new ObstetricDevInfo14(CurrentCMDType);
                DataF14.patientInfo = new DecodePatInfo();
                // info is the same object as DataF14.patientInfo, so each field set through it
                // lands in the result directly.
                DecodePatInfo info = DataF14.patientInfo;
                while (index < tempb_decode.Length)
                {
                    int type = getUint16(tempb_decode, index);
                    index += 2;
                    int unitLength = getUint16(tempb_decode, index);
                    index += 2;
                    if (type == 0x80)//病历号
                    {
                        // Trailing NULs and spaces are cut from both id and name, so a fully
                        // padded field becomes an empty string.
                        info.PatID = Encoding.ASCII.GetString(tempb_decode, index, unitLength).TrimEnd('\0', ' ');
                    }
                    else if (type == 0x81)//姓名
                    {
                        info.PatName = Encoding.UTF8.GetString(tempb_decode, index, unitLength).TrimEnd('\0', ' ');
                    }
                    else if (type == 0x82)
                    {
                        // The 16-bit values are stored as read, with no range check, and the type
                        // and sex codes are not decoded here.
                        info.PatType = getUint16(tempb_decode, index);
                    }
                    else if (type == 0x83)
                    {
                        info.PatSex = getUint16(tempb_decode, index);
                    }
                    else if (type == 0x84)
                    {
                        info.Age = getUint16(tempb_decode, index);
                    }
                    else if (type == 0x85)//孕周
                    {
                        info.GesWeek = getUint16(tempb_decode, index);
                    }
                    else if (type == 0x86)
                    {
                        info.GesDay = getUint16(tempb_decode, index);
                    }
                    else if (type == 0x87)//出生日期
                    {
                        DateTime birthday;
                        // The text is parsed without trimming, so the unit must hold exactly eight
                        // digits of a valid date; with padding or an invalid day TryParseExact
                        // fails and PatBirthday keeps its default.
                        if (DateTime.TryParseExact(Encoding.ASCII.GetString(tempb_decode, index, unitLength), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out birthday))
                        {
                            info.PatBirthday = birthday;
                        }
                    }
                    else
                    {
                        LogApp.Instance.logger.Info(ClientIP + " ***  PatientInfo type=unknow");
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
