/*
 * Parses a decoded alarm settings buffer into a new ObstetricDevInfo14 held in DataF14, starting
 * at the offset the caller passes. InitReult walks the buffer as a chain of units and reads each
 * 4-byte header. A 0x80 unit creates an empty alarm id list. A 0x81 unit is read as fixed 12-byte
 * alarm records, and each record appends its id to AlarmIDList and fills one group of fields on
 * DataF14.Alarm. Other unit types are only logged, and after every unit the index jumps to the end
 * of its declared body. The constructor only stores the command type that InitReult later hands to
 * the new result.
 */
using System;
using System.Collections.Generic;
using ZenteNia;
using NLogAPP;

namespace PacketF14
{
    /// <summary>
    /// Decodes the alarm limit packet: a chain of units, each a 16-bit type, a 16-bit length and a
    /// body.
    /// </summary>
    public class F14AlarmSetting : FTSDataF14
    {
        /// <summary>
        /// Keeps the command type in CurrentCMDType, which every InitReult call passes to the
        /// ObstetricDevInfo14 it creates.
        /// </summary>
        public F14AlarmSetting(CommonEnumConst.CMDType cmdType) {
            CurrentCMDType = cmdType;
        }
        /// <summary>
        /// index is the offset of the first unit header in tempb_decode. The method returns
        /// nothing: callers read DataF14 afterwards, and errors are logged instead of thrown.
        /// Example: a 0x81 header at 10 with length 24 has its body at 14 to 37, holds two records,
        /// and the next header is read at 38.
        /// </summary>
        public override void InitReult(byte[] tempb_decode, int index)
        {
            try
            {
                // Each call builds a new result so values from an earlier packet never carry over.
                DataF14 = new ObstetricDevInfo14(CurrentCMDType);
                // The loop test only checks that index is still inside the buffer, not that a
                // whole 4-byte header fits after it.
                while (index < tempb_decode.Length)
                {
                    // Type and length are each 2 bytes read by getUint16, so a header is 4 bytes.
                    // unitLength counts only the body, not the header.
                    int type = getUint16(tempb_decode, index);
                    index += 2;
                    int unitLength = getUint16(tempb_decode, index);
                    index += 2;
                    // unitStart is the first body byte. Both the record loop bound and the jump at
                    // the end of the unit are measured from it, so a body of length 0 ends at
                    // unitStart.
                    int unitStart = index;
                    // The 0x80 unit only resets the alarm id list; the switch word is read but not
                    // stored.
                    if (type == 0x80)//参数告警开关状态
                    {
                        // The switch word stays in this local. index is not moved here, because
                        // the jump at the end of the unit skips the whole body.
                        UInt16 stastu = getUint16(tempb_decode, index);//告警开关
                        // The list exists only after a 0x80 unit, so a 0x81 unit that comes first
                        // fails on Add and the exception is logged.
                        DataF14.AlarmIDList = new List<ZenteNia.CommonEnumConst.AlarmID>();
                    }
                    else if (type == 0x81)
                    {
                        // Inside 0x81 each record is 12 bytes: id 1, switch 1, upper 2, lower 2,
                        // unit 1, delay 2, delay lower 2, level 1. Records are read until an
                        // unknown id or the end of the unit (unitLength).
                        while (index < unitStart + unitLength)
                        {
                            // The alarm ids are written to the stored fields as the code pairs
                            // them here; each id fills its own group of fields.
                            if (tempb_decode[index] == (int)ZenteNia.CommonEnumConst.AlarmID.FHRAlarm)
                            {
                                // Each branch compares a single byte with an AlarmID value. After
                                // the id is added, index moves by 1+1+2+2+1+2+2+1, which is 12
                                // bytes. Example: a record whose id is at 14 puts the next
                                // record's id at 26.
                                DataF14.AlarmIDList.Add(ZenteNia.CommonEnumConst.AlarmID.FHRAlarm);
                                index += 1;  //报警项ID 枚举值占用1字节；
                                // Switch, unit and level are single bytes stored as read. Upper,
                                // lower and both delays are 16-bit values from getUint16.
                                DataF14.Alarm.FHRAlarmSwitch = tempb_decode[index];
                                index += 1;  //开关占用1字节
                                DataF14.Alarm.FHRAlarmUpper = getUint16(tempb_decode, index);
                                index += 2;   //上限值占用二字节
                                DataF14.Alarm.FHRAlarmLower = getUint16(tempb_decode, index);
                                index += 2;   //下限占用2字节
                                DataF14.Alarm.FHRAlarmUnit = tempb_decode[index];
                                index += 1; //终端告警延时单位占用1字节 见单位枚举类型
                                DataF14.Alarm.FHRAlarmDelay = getUint16(tempb_decode, index);
                                index += 2; //告警出现后持续告警延时时间占用2字节
                                DataF14.Alarm.FHRAlarmDelayLower = getUint16(tempb_decode, index);
                                index += 2; //告警值消谧延时时间占用2字节
                                DataF14.Alarm.FHRAlarmLevel = tempb_decode[index];
                                index++; //告警级别占用1字节
                            }
                            else if (tempb_decode[index] == (int)ZenteNia.CommonEnumConst.AlarmID.MHRAlarm)
                            {
                                // An MHRAlarm record fills the ECGHR group of fields in the same
                                // 12-byte layout.
                                DataF14.AlarmIDList.Add(ZenteNia.CommonEnumConst.AlarmID.MHRAlarm);
                                index += 1;  //报警项ID 枚举值占用1字节；
                                DataF14.Alarm.ECGHRAlarmSwitch = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.ECGHRAlarmUpper = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.ECGHRAlarmLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.ECGHRAlarmUnit = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.ECGHRAlarmDelay = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.ECGHRAlarmDelayLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.ECGHRAlarmLevel = tempb_decode[index];
                                index += 1;
                            }
                            else if (tempb_decode[index] == (int)ZenteNia.CommonEnumConst.AlarmID.SPO2Alarm)
                            {
                                // An SPO2Alarm record fills the Sp02 group of fields in the same
                                // layout.
                                DataF14.AlarmIDList.Add(ZenteNia.CommonEnumConst.AlarmID.SPO2Alarm);
                                index += 1;  //报警项ID 枚举值占用1字节；
                                DataF14.Alarm.Sp02AlarmSwitch = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.Sp02AlarmUpper = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.Sp02AlarmLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.Sp02AlarmUnit = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.Sp02AlarmDelay = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.Sp02AlarmDelayLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.Sp02AlarmLevel = tempb_decode[index];
                                index += 1;
                            }
                            else if (tempb_decode[index] == (int)ZenteNia.CommonEnumConst.AlarmID.SYSAlarm)
                            {
                                // A SYSAlarm record fills the SYS group of fields in the same
                                // layout.
                                DataF14.AlarmIDList.Add(ZenteNia.CommonEnumConst.AlarmID.SYSAlarm);
                                index += 1;  //报警项ID 枚举值占用1字节；
                                DataF14.Alarm.SYSAlarmSwitch = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.SYSAlarmUpper = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.SYSAlarmLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.SYSAlarmUnit = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.SYSAlarmDelay = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.SYSAlarmDelayLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.SYSAlarmLevel = tempb_decode[index];
                                index += 1;
                            }
                            else if (tempb_decode[index] == (int)ZenteNia.CommonEnumConst.AlarmID.DIAAlarm)
                            {
                                // A DIAAlarm record fills the DIA group of fields in the same
                                // layout.
                                DataF14.AlarmIDList.Add(ZenteNia.CommonEnumConst.AlarmID.DIAAlarm);
                                index += 1;  //报警项ID 枚举值占用1字节；
                                DataF14.Alarm.DIAAlarmSwitch = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.DIAAlarmUpper = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.DIAAlarmLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.DIAAlarmUnit = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.DIAAlarmDelay = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.DIAAlarmDelayLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.DIAAlarmLevel = tempb_decode[index];
                                index += 1;
                            }
                            else if (tempb_decode[index] == (int)ZenteNia.CommonEnumConst.AlarmID.MAPAlarm)
                            {
                                // A MAPAlarm record fills the MAP group of fields in the same
                                // layout.
                                DataF14.AlarmIDList.Add(ZenteNia.CommonEnumConst.AlarmID.MAPAlarm);
                                index += 1;  //报警项ID 枚举值占用1字节；
                                DataF14.Alarm.MAPAlarmSwitch = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.MAPAlarmUpper = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.MAPAlarmLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.MAPAlarmUnit = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.MAPAlarmDelay = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.MAPAlarmDelayLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.MAPAlarmLevel = tempb_decode[index];
                                index += 1;
                            }
                            else if (tempb_decode[index] == (int)ZenteNia.CommonEnumConst.AlarmID.RRAlarm)
                            {
                                // An RRAlarm record fills the RR group of fields in the same
                                // layout.
                                DataF14.AlarmIDList.Add(ZenteNia.CommonEnumConst.AlarmID.RRAlarm);
                                index += 1;  //报警项ID 枚举值占用1字节；
                                DataF14.Alarm.RRAlarmSwitch = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.RRAlarmUpper = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.RRAlarmLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.RRAlarmUnit = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.RRAlarmDelay = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.RRAlarmDelayLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.RRAlarmLevel = tempb_decode[index];
                                index += 1;
                            }
                            else if (tempb_decode[index] == (int)ZenteNia.CommonEnumConst.AlarmID.TempAlarm)
                            {
                                // One TempAlarm record sets both the Temp1 and the Temp2 groups to
                                // the same values through chained assignment. No branch reads a
                                // separate record for Temp2.
                                DataF14.AlarmIDList.Add(ZenteNia.CommonEnumConst.AlarmID.TempAlarm);
                                index += 1;  //报警项ID 枚举值占用1字节；
                                // The chained assignment stores the byte in Temp1AlarmSwitch first
                                // and then copies that value into Temp2AlarmSwitch.
                                DataF14.Alarm.Temp2AlarmSwitch = DataF14.Alarm.Temp1AlarmSwitch = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.Temp2AlarmUpper = DataF14.Alarm.Temp1AlarmUpper = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.Temp2AlarmLower = DataF14.Alarm.Temp1AlarmLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.Temp2AlarmUnit = DataF14.Alarm.Temp1AlarmUnit = tempb_decode[index];
                                index += 1;
                                DataF14.Alarm.Temp2AlarmDelay = DataF14.Alarm.Temp1AlarmDelay = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.Temp2AlarmDelayLower = DataF14.Alarm.Temp1AlarmDelayLower = getUint16(tempb_decode, index);
                                index += 2;
                                DataF14.Alarm.Temp2AlarmLevel = DataF14.Alarm.Temp1AlarmLevel = tempb_decode[index];
                                // The record loop checks the bound only before each record.
                                // Example: with unitLength 20 and the body at 14, the second
                                // record starts at 26, which is below 34, and reads through 37.
                                // The jump at the end of the unit then sets index back to 34.
                                index += 1;
                            }
                            else
                                break;
                        }
                    }
                    else
                    {
                        // Unit types other than 0x80 and 0x81 log a fixed message prefixed with
                        // ClientIP. The message names PatientInfo even though this class decodes
                        // alarm settings. The body of that unit is then skipped by the jump below.
                        LogApp.Instance.logger.Info(this.ClientIP + " ***  PatientInfo type=unknow");
                    }
                    // Unit bodies are skipped by their declared length, counted from the start of
                    // the body, so the records already read in 0x81 are not skipped twice.
                    index = unitStart + unitLength;	// 移动内存地址指针，跳出此数据单元

                }
            }
            catch (Exception ex)
            {
                // A read past the end of a short packet is caught here, and DataF14 keeps the
                // fields read so far.
                LogApp.Instance.logger.Error(ex.ToString());
            }
        }
    }
}
