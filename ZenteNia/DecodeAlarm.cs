namespace ZenteNia
{
    /// <summary>
    /// Alarm settings per parameter. Each has upper and lower limits, a level, an on/off switch, a
    /// unit code and separate delays for the upper and lower limits.
    /// </summary>
    public class DecodeAlarm
    {
        /// <summary>
        /// 标志位：顺位
        /// </summary>
        public int AlarmStatus = 0;

        /// <summary>
        /// 胎心上限
        /// </summary>
        public uint FHRAlarmUpper { get; set; }
        /// <summary>
        /// 胎心下限
        /// </summary>
        public uint FHRAlarmLower { get; set; }

        /// <summary>
        /// 胎心报警等级
        /// </summary>
        public uint FHRAlarmLevel { get; set; }
        /// <summary>
        /// 胎心报警开关
        /// 0-关闭 1-开启
        /// </summary>
        public byte FHRAlarmSwitch { get; set; }
        /// <summary>
        ///  胎心报警单位
        ///  0-胎心1  1-胎心2
        /// </summary>
        public byte FHRAlarmUnit { get; set; }

        /// <summary>
        /// 胎心上限持续报警时间 
        /// 分钟为单位
        /// </summary>
        public uint FHRAlarmDelay { get; set; }
        /// <summary>
        /// 胎心下限持续报警时间
        /// 分钟为单位
        /// </summary>
        public uint FHRAlarmDelayLower { get; set; }

        /// <summary>
        /// 母亲心率上限
        /// </summary>
        public uint ECGHRAlarmUpper { get; set; }
        /// <summary>
        /// 母亲心率下限
        /// </summary>
        public uint ECGHRAlarmLower { get; set; }
        /// <summary>
        /// 母亲心率报警等级
        /// 
        /// 参考FHR
        /// </summary>
        public uint ECGHRAlarmLevel { get; set; }
        /// <summary>
        /// 母亲心率报警开关
        /// </summary>
        public byte ECGHRAlarmSwitch { get; set; }
        /// <summary>
        /// 母亲心率报警单位
        /// 0 HR 1 PR
        /// </summary>
        public byte ECGHRAlarmUnit { get; set; }
        /// <summary>
        /// 母亲心率上限持续报警时间
        /// </summary>
        public uint ECGHRAlarmDelay { get; set; }
        /// <summary>
        /// 母亲心率下限持续报警时间
        /// </summary>
        public uint ECGHRAlarmDelayLower { get; set; }
        /// <summary>
        /// 母亲呼吸上限
        /// </summary>
        public uint RRAlarmUpper { get; set; }
        /// <summary>
        /// 母亲呼吸下限
        /// </summary>
        public uint RRAlarmLower { get; set; }
        /// <summary>
        /// 母亲呼吸报警等级
        /// </summary>
        public uint RRAlarmLevel { get; set; }
        /// <summary>
        /// 母亲呼吸报警开关
        /// </summary>
        public byte RRAlarmSwitch { get; set; }
        /// <summary>
        /// 母亲呼吸报警单位
        /// BMP
        /// </summary>
        public byte RRAlarmUnit { get; set; }
        /// <summary>
        /// 母亲呼吸上限持续报警时间
        /// </summary>
        public uint RRAlarmDelay { get; set; }
        /// <summary>
        /// 母亲呼吸下限持续报警时间
        /// </summary>
        public uint RRAlarmDelayLower { get; set; }

        /// <summary>
        /// 母亲血氧饱和度上限
        /// </summary>
        public uint Sp02AlarmUpper { get; set; }
        /// <summary>
        /// 母亲血氧饱和度下限
        /// </summary>
        public uint Sp02AlarmLower { get; set; }
        /// <summary>
        /// 母亲血氧饱和度报警等级
        /// </summary>
        public uint Sp02AlarmLevel { get; set; }
        /// <summary>
        /// 母亲血氧饱和度报警开关
        /// </summary>
        public byte Sp02AlarmSwitch { get; set; }
        /// <summary>
        /// 母亲血氧饱和度报警单位
        /// %
        /// </summary>
        public byte Sp02AlarmUnit { get; set; }
        /// <summary>
        /// 母亲血氧饱和度上限持续报警时间
        /// </summary>
        public uint Sp02AlarmDelay { get; set; }
        /// <summary>
        /// 母亲血氧饱和度下限持续报警时间
        /// </summary>
        public uint Sp02AlarmDelayLower { get; set; }

        /// <summary>
        /// 母亲脉搏上限
        /// </summary>
        public uint PRAlarmUpper { get; set; }
        /// <summary>
        /// 母亲脉搏下限
        /// </summary>
        public uint PRAlarmLower { get; set; }
        /// <summary>
        /// 母亲脉搏报警等级
        /// </summary>
        public uint PRAlarmLevel { get; set; }
        /// <summary>
        /// 母亲脉搏报警开关
        /// </summary>
        public byte PRAlarmSwitch { get; set; }
        /// <summary>
        /// 母亲脉搏报警单位
        /// 参考心率
        /// </summary>
        public byte PRAlarmUnit { get; set; }
        /// <summary>
        /// 母亲脉搏上限持续报警时间
        /// </summary>
        public uint PRAlarmDelay { get; set; }
        /// <summary>
        /// 母亲脉搏下限持续报警时间
        /// </summary>
        public uint PRAlarmDelayLower { get; set; }

        /// <summary>
        /// 母亲体温1上限
        /// </summary>
        public uint Temp1AlarmUpper { get; set; }
        /// <summary>
        /// 母亲体温1下限
        /// </summary>
        public uint Temp1AlarmLower { get; set; }
        /// <summary>
        /// 母亲体温1报警等级
        /// </summary>
        public uint Temp1AlarmLevel { get; set; }
        /// <summary>
        /// 母亲体温1报警开关
        /// </summary>
        public byte Temp1AlarmSwitch { get; set; }
        /// <summary>
        /// 母亲体温1报警单位
        /// 摄氏度
        /// </summary>
        public byte Temp1AlarmUnit { get; set; }
        /// <summary>
        /// 母亲体温1上限持续报警时间
        /// </summary>
        public uint Temp1AlarmDelay { get; set; }
        /// <summary>
        /// 母亲体温1下限持续报警时间
        /// </summary>
        public uint Temp1AlarmDelayLower { get; set; }

        /// <summary>
        /// 母亲体温2上限
        /// </summary>
        public uint Temp2AlarmUpper { get; set; }
        /// <summary>
        /// 母亲体温2下限
        /// </summary>
        public uint Temp2AlarmLower { get; set; }
        /// <summary>
        /// 母亲体温2报警等级
        /// </summary>
        public uint Temp2AlarmLevel { get; set; }
        /// <summary>
        /// 母亲体温2报警开关
        /// </summary>
        public byte Temp2AlarmSwitch { get; set; }
        /// <summary>
        /// 母亲体温2报警单位
        /// 摄氏度
        /// </summary>
        public byte Temp2AlarmUnit { get; set; }
        /// <summary>
        /// 母亲体温2上限持续报警时间
        /// </summary>
        public uint Temp2AlarmDelay { get; set; }
        /// <summary>
        /// 母亲体温2下限持续报警时间
        /// </summary>
        public uint Temp2AlarmDelayLower { get; set; }



        /// <summary>
        /// 无创血压收缩压上限
        /// </summary>
        public uint SYSAlarmUpper { get; set; }
        /// <summary>
        /// 无创血压收缩压下限
        /// </summary>
        public uint SYSAlarmLower { get; set; }
        /// <summary>
        /// 无创血压收缩压报警等级
        /// </summary>
        public uint SYSAlarmLevel { get; set; }
        /// <summary>
        /// 无创血压收缩压报警开关
        /// </summary>
        public byte SYSAlarmSwitch { get; set; }
        /// <summary>
        /// 无创血压收缩压报警单位
        /// </summary>
        public byte SYSAlarmUnit { get; set; }
        /// <summary>
        /// 无创血压收缩压上限持续报警时间
        /// </summary>
        public uint SYSAlarmDelay { get; set; }
        /// <summary>
        /// 无创血压收缩压下限持续报警时间
        /// </summary>
        public uint SYSAlarmDelayLower { get; set; }

        /// <summary>
        /// 无创血压舒张压上限
        /// </summary>
        public uint DIAAlarmUpper { get; set; }
        /// <summary>
        /// 无创血压舒张压下限
        /// </summary>
        public uint DIAAlarmLower { get; set; }
        /// <summary>
        /// 无创血压舒张压报警等级
        /// </summary>
        public uint DIAAlarmLevel { get; set; }
        /// <summary>
        /// 无创血压舒张压报警开关
        /// </summary>
        public byte DIAAlarmSwitch { get; set; }
        /// <summary>
        /// 无创血压舒张压报警单位
        /// </summary>
        public byte DIAAlarmUnit { get; set; }
        /// <summary>
        /// 无创血压舒张压上限持续报警时间
        /// </summary>
        public uint DIAAlarmDelay { get; set; }
        /// <summary>
        /// 无创血压舒张压下限持续报警时间
        /// </summary>
        public uint DIAAlarmDelayLower { get; set; }

        /// <summary>
        /// 无创血压MAP上限
        /// </summary>
        public uint MAPAlarmUpper { get; set; }
        /// <summary>
        /// 无创血压MAP下限
        /// </summary>
        public uint MAPAlarmLower { get; set; }
        /// <summary>
        /// 无创血压MAP报警等级
        /// </summary>
        public uint MAPAlarmLevel { get; set; }
        /// <summary>
        /// 无创血压MAP报警开关
        /// </summary>
        public byte MAPAlarmSwitch { get; set; }
        /// <summary>
        /// 无创血压MAP报警单位
        /// </summary>
        public byte MAPAlarmUnit { get; set; }
        /// <summary>
        /// 无创血压MAP上限持续报警时间
        /// </summary>
        public uint MAPAlarmDelay { get; set; }
        /// <summary>
        /// 无创血压MAP下限持续报警时间
        /// </summary>
        public uint MAPAlarmDelayLower { get; set; }
    }
}
