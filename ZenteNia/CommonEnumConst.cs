/*
 * Supplies the shared vocabulary for building and reading monitor messages. It holds integer and
 * string keys that index individual values in Dictionary<int, T> or Dictionary<string, T> maps,
 * carrier classes and structs that each hold one decoded or outgoing message, and enums whose
 * numbers fix each member to a set code. Beyond constructors that create empty collections or copy
 * their arguments, only two members do work: DictionaryCloneable.Clone deep-copies a dictionary
 * through binary serialization, and the NetTimeStruct constructor stamps the current local time.
 * Many integer keys are a command or group number shifted left by eight bits with a small
 * sub-index in the low byte, which keeps keys from different groups apart in one map. Enum members
 * that lack an explicit number count on from the member before them, so inserting or reordering
 * members changes values that other code already stores.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.IO;

namespace ZenteNia
{
    /// <summary>
    /// Nothing is ever instantiated from this class itself; it only scopes nested constants, types
    /// and enums, so outside code names them as CommonEnumConst.Member. Every const here is copied
    /// into each calling assembly when that assembly is compiled. After a value changes, every
    /// assembly that uses it must be rebuilt, or it keeps the old number.
    /// </summary>
    public class CommonEnumConst
    {
        #region F14Clear

        /// <summary>
        /// 提供给gateway……ClearControl部分的key键值对container
        /// </summary>
        /// 
        public const string NET_CONTROL_CHILD_ID = "id";
        /// <summary>
        /// These string constants are meant as lookup keys. A Dictionary&lt;string, T&gt; built
        /// with the default comparer matches them ordinally and case-sensitively, so "IP" and "ip"
        /// are different keys. The blank-line groups here line up in order and in count with the
        /// six members of NET_CONTROL_FirstClass_Child_ID: sound suspend, IP list, monitor label,
        /// SpO2 config, alarm lock and system status.
        /// </summary>
        public const string NET_CONTROL_CHILD_SoundSuspendTime = "SoundSuspendTime";
        public const string NET_CONTROL_CHILD_AlarmSuspendState = "AlarmSuspendState";

        /// <summary>
        /// The IP-list group is the only one with three keys: a count and two per-entry names. Code
        /// that reads one of them needs the others from the same map.
        /// </summary>
        public const string NET_CONTROL_CHILD_IPNum = "IPNum";
        public const string NET_CONTROL_CHILD_IP = "IP";
        public const string NET_CONTROL_CHILD_IPName = "IPName";

        public const string NET_CONTROL_CHILD_MonitorLabel = "MonitorLabel";

        public const string NET_CONTROL_CHILD_SpO2ConfigType = "SpO2ConfigType";
        public const string NET_CONTROL_CHILD_SpO2Config = "SpO2Config";

        public const string NET_CONTROL_CHILD_AlarmLockSwitch = "AlarmLockSwitch";

        /// <summary>
        /// SystemStatus closes the sixth group, in the same place that NET_CONTROL_SYSTEM_STATUS =
        /// 0X06 holds in the child-id enum.
        /// </summary>
        public const string NET_CONTROL_CHILD_SystemStatus = "SystemStatus";

        #endregion

        /// <summary>
        /// 自定义参数索引,Key整数
        /// </summary>
        public const int ms_WAVE_ECG_I = 0x1000000;
        /// <summary>
        /// Each ms_WAVE key is 0x1000000 plus a wave number. RESP is 0x1000000 + 0x0C (12) and
        /// PLETH is 0x1000000 + 0x0D (13), the same numbers that NET_PHYSIOLOGY_WAVE_RESP and
        /// NET_PHYSIOLOGY_WAVE_PLETH carry, and ECG_I adds 0 like NET_PHYSIOLOGY_WAVE_ECG_I. The
        /// base 0x1000000 (16,777,216) is larger than every other integer key in this class, so
        /// these wave keys cannot collide with parameter keys in one map.
        /// </summary>
        public const int ms_WAVE_RESP = 0x100000C;
        public const int ms_WAVE_PLETH = 0x100000D;

        /// <summary>
        /// 0x23001 is 0x230 &lt;&lt; 8 | 0x01, that is NET_BROADCAST_LOCAL_IP_ADDRESS_ID (0x230)
        /// shifted up one byte with sub-index 1. It follows the command-times-256-plus-index layout
        /// that the Key_PARA_ constants further down use.
        /// </summary>
        public const int Key_PARA_UDP_Port = 0x23001;

        /// <summary>
        /// These are group numbers, and the decimal in each name is the value itself (0x0A = 10,
        /// 0x0B = 11). The per-field keys of a group put this number in the high byte. For example,
        /// RESP group 0x0A gives Key_10_HRAlarmEnabled_i = 0x0A &lt;&lt; 8 = 0x0A00 = 2560, and IBP
        /// group 0x0B gives Key_11_IbpEnabled_i = 0x0B00 = 2816.
        /// </summary>
        public const int Key_CMD_RESP_10 = 0x0A;
        public const int Key_CMD_IBP_11 = 0x0B;

        /// <summary>
        /// NIBP 0x0C = 12 and SPO2 0x0D = 13 become the high bytes of the Key_12_ range (3072 =
        /// 0x0C00) and the Key_13_ range (3328 = 0x0D00).
        /// </summary>
        public const int Key_CMD_NIBP_12 = 0x0C;
        public const int Key_CMD_SPO2_13 = 0x0D;

        /// <summary>
        /// TEMP 0x0E = 14 and CO 0x0F = 15 lead the Key_14_ range (3584 = 0x0E00) and the Key_15_
        /// range (0x0F00 to 0x0F06).
        /// </summary>
        public const int Key_CMD_TEMP_14 = 0x0E;
        public const int Key_CMD_CO_15 = 0x0F;

        /// <summary>
        /// 0x1F is 31 and 0x20 is 32. The Key_32_ CO2 field keys start at 0x20 &lt;&lt; 8 = 0x2000.
        /// The Key_31_ ECG keys, however, use high byte 0x1E rather than 0x1F, so that range cannot
        /// be computed from this constant.
        /// </summary>
        public const int Key_CMD_ANALYSIS_31 = 0x1F;
        public const int Key_CMD_CO2_32 = 0x20;

        /// <summary>
        /// AG group 0x21 = 33 is the high byte of the whole Key_33_ range, which starts at 0x2100.
        /// </summary>
        public const int Key_CMD_AG_33 = 0x21;

        /// <summary>
        /// 0x29 = 41, 0x2A = 42 and 0x2B = 43. The Key_41_ twelve-lead buffers and gains live in
        /// 0x29xx, and the Key_43_ per-lead ST keys live in 0x2Bxx.
        /// </summary>
        public const int Key_CMD_ECG12LEAD_41 = 0x29;
        public const int Key_CMD_ECG12LEADRESULT_42 = 0x2A;
        public const int Key_CMD_ECGST_43 = 0x2B;

        /// <summary>
        /// 0x32 = 50. The same byte 0x32 is the high byte of the Key_32_*Enabled_B alarm switches
        /// that follow, not of the Key_32_ CO2 field keys.
        /// </summary>
        public const int Key_CMD_IBPEX_50 = 0x32;

        /// <summary>
        /// 20200612 add
        /// </summary>
        public const int Key_32_EcgAlarmHREnabled_B = 0x3201;
        /// <summary>
        /// Eleven alarm-enable keys run 0x3201 to 0x320B with no gaps, HR first and AG last. Their
        /// high byte is 0x32, not the 0x20 of the Key_32_ CO2 field keys, so the shared name prefix
        /// does not mean a shared number range.
        /// </summary>
        public const int Key_32_EcgAlarmSTEnabled_B = 0x3202;
        public const int Key_32_EcgAlarmPVCsEnabled_B = 0x3203;
        public const int Key_32_RespAlarmEnabled_B = 0x3204;
        public const int Key_32_NibpAlarmEnabled_B = 0x3205;
        public const int Key_32_Spo2AlarmEnabled_B = 0x3206;
        public const int Key_32_TempAlarmEnabled_B = 0x3207;
        public const int Key_32_IbpAlarmEnabled_B = 0x3208;
        public const int Key_32_CoalarmEnabled_B = 0x3209;
        public const int Key_32_Co2alarmEnabled_B = 0x320A;
        public const int Key_32_AgAlarmEnabled_B = 0x320B;

        /// <summary>
        /// Patient fields take high byte 0x17: 25 consecutive keys from 0x1701 to 0x1719. The
        /// suffix on each name (_i, _s, _f, _b, _B, _e) is only part of the identifier. Every
        /// constant here is an int, and the T of the dictionary it indexes decides what type is
        /// actually stored.
        /// </summary>
        public const int Key_17_NetNo_i = 0x1701;
        public const int Key_17_PatientName_s = 0x1702;
        public const int Key_17_Sex_i = 0x1703;
        public const int Key_17_PatientType_i = 0x1704;
        public const int Key_17_PatientNo_s = 0x1705;
        public const int Key_17_DoctorName_s = 0x1706;
        public const int Key_17_AdimitYear_i = 0x1707;
        public const int Key_17_AdimitMonth_i = 0x1708;
        public const int Key_17_AdimitDay_i = 0x1709;
        public const int Key_17_Sex1_i = 0x170A;
        public const int Key_17_Height1_i = 0x170B;
        public const int Key_17_Height2_i = 0x170C;
        public const int Key_17_Weight1_i = 0x170D;
        public const int Key_17_Weight2_i = 0x170E;
        public const int Key_17_BirthdayYear_i = 0x170F;
        public const int Key_17_BirthdayMonth_i = 0x1710;
        public const int Key_17_BirthdayDay_i = 0x1711;
        public const int Key_17_BloodType_s = 0x1712;
        public const int Key_17_Height3_i = 0x1713;
        public const int Key_17_Height4_i = 0x1714;
        public const int Key_17_NetNo10_i = 0x1715;
        public const int Key_17_BedNo_i = 0x1716;
        public const int Key_17_Office_s = 0x1717;
        public const int Key_17_OtherDecription_s = 0x1718;
        public const int Key_17_CaseHistory_s = 0x1719;

        /// <summary>
        /// Each module takes three consecutive keys in the order module, alarm type, alarm level.
        /// Its first key is 0x3101 + 3 × (n − 1), where n is its position from 1 for ECG1 to 9 for
        /// AG9. Example: SPO24 is n = 4, so 0x3101 + 9 = 0x310A, followed by 0x310B and 0x310C.
        /// CO28 is n = 8, giving 0x3101 + 21 = 0x3116.
        /// </summary>
        public const int Key_module_ECG1_i = 0x3101;
        public const int Key_alarmtype_ECG1_i = 0x3102;
        public const int Key_alarmleve_ECG1_i = 0x3103;

        public const int Key_module_RESP2_i = 0x3104;
        public const int Key_alarmtype_RESP2_i = 0x3105;
        public const int Key_alarmleve_RESP2_i = 0x3106;

        public const int Key_module_NIBP3_i = 0x3107;
        public const int Key_alarmtype_NIBP3_i = 0x3108;
        public const int Key_alarmleve_NIBP3_i = 0x3109;

        public const int Key_module_SPO24_i = 0x310A;
        public const int Key_alarmtype_SPO24_i = 0x310B;
        public const int Key_alarmleve_SPO24_i = 0x310C;

        public const int Key_module_TEMP5_i = 0x310D;
        public const int Key_alarmtype_TEMP5_i = 0x310E;
        public const int Key_alarmleve_TEMP5_i = 0x310F;

        public const int Key_module_IBP6_i = 0x3110;
        public const int Key_alarmtype_IBP6_i = 0x3111;
        public const int Key_alarmleve_IBP6_i = 0x3112;

        public const int Key_module_CO7_i = 0x3113;
        public const int Key_alarmtype_CO7_i = 0x3114;
        public const int Key_alarmleve_CO7_i = 0x3115;

        public const int Key_module_CO28_i = 0x3116;
        public const int Key_alarmtype_CO28_i = 0x3117;
        public const int Key_alarmleve_CO28_i = 0x3118;

        /// <summary>
        /// AG9 closes the run at 0x3119 to 0x311B; the next free triple would start at 0x311C.
        /// </summary>
        public const int Key_module_AG9_i = 0x3119;
        public const int Key_alarmtype_AG9_i = 0x311A;
        public const int Key_alarmleve_AG9_i = 0x311B;

        /// <summary>
        /// Four keys, 0x3301 to 0x3304, in high byte 0x33, one per field of a single alarm record.
        /// Only the last one is a string key.
        /// </summary>
        public const int Key_alarmlmodule_33_i = 0x3301; //模块索引
        public const int Key_alarmlevel_33_i = 0x3302;  //报警级别
        public const int Key_alarmstatus_33_i = 0x3303;  //报警状态  0-普通  1-暂停  2-关闭
        public const int Key_alarmstr_33_s = 0x3304;    //技术报警字段

        /// <summary>
        /// Control keys keep the control area in the high byte and the action in the low byte. The
        /// alarm controls 0x1001 to 0x1009 follow the same module order as the triples above (ECG,
        /// RESP, NIBP, SPO2, TEMP, IBP, CO, CO2, then GAS where the triples have AG). After them
        /// come patient info at 0x1100, time at 0x1200, NIBP actions at 0x1301 to 0x1304 and
        /// twelve-lead actions at 0x1401 to 0x1402.
        /// </summary>
        public const int Key_CMD_MONITOR_CONTROL_ALARM_ECG = 0x1001;  //ECG报警关闭控制报文
        public const int Key_CMD_MONITOR_CONTROL_ALARM_RESP = 0x1002;  //RESP报警关闭控制报文
        public const int Key_CMD_MONITOR_CONTROL_ALARM_NIBP = 0x1003;    //NIBP报警关闭控制报文
        public const int Key_CMD_MONITOR_CONTROL_ALARM_SPO2 = 0x1004;    //SPO2报警关闭控制报文
        public const int Key_CMD_MONITOR_CONTROL_ALARM_TEMP = 0x1005;    //TEMP报警关闭控制报文
        public const int Key_CMD_MONITOR_CONTROL_ALARM_IBP = 0x1006;    //IBP报警关闭控制报文
        public const int Key_CMD_MONITOR_CONTROL_ALARM_CO = 0x1007;    //CO报警关闭控制报文
        public const int Key_CMD_MONITOR_CONTROL_ALARM_CO2 = 0x1008;    //CO2报警关闭控制报文
        public const int Key_CMD_MONITOR_CONTROL_ALARM_GAS = 0x1009;    //GAS报警关闭控制报文

        public const int Key_CMD_MONITOR_CONTROL_PATIENT_INFO = 0x1100;    //患者信息现实与否控制报文

        public const int Key_CMD_MONITOR_CONTROL_SET_TIME = 0x1200;    //设置时间的报文
        /// <summary>
        /// The four NIBP actions share high byte 0x13 and differ only in the low byte 0x01 to 0x04,
        /// so a handler can switch on (key &amp; 0xFF) once it knows the key is in 0x13xx.
        /// </summary>
        public const int Key_CMD_MONITOR_CONTROL_NIBP_RESET = 0x1301;  //NIBP复位控制报文
        public const int Key_CMD_MONITOR_CONTROL_NIBP_MODE = 0x1302;    //NIBP模式控制命令报文
        public const int Key_CMD_MONITOR_CONTROL_NIBP_START = 0x1303;  //NIBP测量开始报文
        public const int Key_CMD_MONITOR_CONTROL_NIBP_STOP = 0x1304;  //NIBP测量停止控制命令报文

        public const int Key_CMD_MONITOR_CONTROL_ECG_12LEAD_START = 0x1401;  //导联开始报文
        public const int Key_CMD_MONITOR_CONTROL_ECG_12LEAD_STOP = 0x1402;    //导联结束控制报文

        /// <summary>
        /// Small indices 0x00 to 0x08, one per module, in the order ECG, RESP, IBP, NIBP, SPO2,
        /// TEMP, CO, CO2, AG; here IBP comes before NIBP, unlike the triples above. The same small
        /// numbers are reused by the Key_CCHRSource_81_i group and the Key_LifeAlarm34_ group, so
        /// each of these sets can only index a map of its own.
        /// </summary>
        public const int Key_Module_ECGexist_B = 0x00;
        public const int Key_Module_RESPexist_B = 0x01;
        public const int Key_Module_IBPexist_B = 0x02;
        public const int Key_Module_NIBPexist_B = 0x03;
        public const int Key_Module_SPO2exist_B = 0x04;
        public const int Key_Module_TEMPexist_B = 0x05;
        public const int Key_Module_COexist_B = 0x06;
        public const int Key_Module_CO2exist_B = 0x07;
        public const int Key_Module_AGexist_B = 0x08;

        /// <summary>
        /// Four indices 0x00 to 0x03. Key_CCHRSource_81_i shares the value 0x00 with
        /// Key_Module_ECGexist_B and Key_LifeAlarm34_RESP_B.
        /// </summary>
        public const int Key_CCHRSource_81_i = 0x00;
        public const int Key_CCMMode_81_i = 0x01;
        public const int Key_CCMTimespan_81_i = 0x02;
        public const int Key_CCMState_81_i = 0x03;

        /// <summary>
        /// 0x40 (64) lies well above the 0x00 to 0x06 indices beside it, so a level entry can share
        /// a map with the per-alarm indices without a collision.
        /// </summary>
        public const int Key_LifeAlarm_34_level = 0x40;
        public const int Key_LifeAlarm34_RESP_B = 0x00;
        public const int Key_LifeAlarm34_CO2_B = 0x01;
        public const int Key_LifeAlarm34_GAS_B = 0x02;
        public const int Key_LifeAlarm34_ECG_B = 0x03;
        public const int Key_LifeAlarm34_bit4_B = 0x04; //ECG II asystole ECG V fib/tac- SPO2 no pulse RESP- CO2 apnea- GAS apnea- O2 range- 
        public const int Key_LifeAlarm34_GASFiO2_B = 0x05;
        public const int Key_LifeAlarm34_bit6_B = 0x06; //64 RESP Apnea 65 CO2 Apnea 66 GAS Apnea 67ECG ll asystole 68 ECG V fib/tac 69SPO2 No plus 70RMRespApnea 71ECG Sustained VT

        /// <summary>
        /// This group has high byte 0x0A. 0x0A00 is 2560, and the following keys are written in
        /// decimal from 2561 to 2585, which is 0x0A01 to 0x0A19; the trailing comments give the low
        /// byte. Example: 2570 = 0x0A00 + 10 = 0x0A0A, matching its comment 0x0A.
        /// </summary>
        public const int Key_10_HRAlarmEnabled_i = 0x0A00;  //0x01
        public const int Key_10_Ecg1Buf_b = 2561;   //0x01
        public const int Key_10_Ecg2Buf_b = 2562;   //0x02
        public const int Key_10_RespBuf_b = 2563;   //0x03
        public const int Key_10_EcgHRValue_i = 2564;    //0x04
        public const int Key_10_RespRRValue_i = 2565;    //0x05
        public const int Key_10_EcgST1Value_f = 2566;    //0x06
        public const int Key_10_EcgST2Value_f = 2567;    //0x07
        public const int Key_10_EcgLeadChannel1_i = 2568;    //0x08
        public const int Key_10_EcgLeadChannel2_i = 2569;    //0x09
        public const int Key_10_EcgHRUpper_i = 2570;    //0x0A
        public const int Key_10_EcgHRLower_i = 2571;    //0x0B
        public const int Key_10_EcgHRLevel_i = 2572;    //0x0C
        public const int Key_10_RespRRUpper_i = 2573;    //0x0D
        public const int Key_10_RespRRLower_i = 2574;    //0x0E
        public const int Key_10_RespRRLevel_i = 2575;    //0x0F
        public const int Key_10_EcgST1Upper_i = 2576;    //0x10
        public const int Key_10_EcgST1Lower_i = 2577;    //0x11
        public const int Key_10_EcgST1Level_i = 2578;    //0x12
        public const int Key_10_EcgST2Upper_i = 2579;    //0x13
        public const int Key_10_EcgST2Lower_i = 2580;    //0x14
        public const int Key_10_EcgST2Level_i = 2581;    //0x15
        public const int Key_10_StAlarmEnabled_i = 2582; //0x16 
        public const int Key_10_RrEnabled_i = 2583;  //0x17
        public const int Key_10_RrSource_i = 2584;   //0x18
        /// <summary>
        /// 2585 = 0x0A19 is the highest key in the 0x0Axx range, so keys from here up to 0x0AFF are
        /// still free within this group.
        /// </summary>
        public const int Key_10_ApneaTime_i = 2585;  //0x19

        /// <summary>
        /// IBP
        /// </summary>
        public const int Key_11_IbpEnabled_i = 2816;    //1601
        /// <summary>
        /// This group has high byte 0x0B. The keys run 2816 to 2848 in steps of one (0x0B00 to
        /// 0x0B20), 33 keys in all. Only the decimal value is compiled; the trailing numbers in
        /// this group are not the key values, since, for example, 2825 is 0x0B09.
        /// </summary>
        public const int Key_11_Ibp1Buf_b = 2817;   //1602
        public const int Key_11_Ibp2Buf_b = 2818;   //1603
        public const int Key_11_Ibp1MeanValue_i = 2819; //1604
        public const int Key_11_Ibp1SysValue_i = 2820;  //1605
        public const int Key_11_Ibp1DiaValue_i = 2821;  //1606
        public const int Key_11_Ibp2MeanValue_i = 2822; //1607
        public const int Key_11_Ibp2SysValue_i = 2823;  //1608
        public const int Key_11_Ibp2DiaValue_i = 2824;  //1609
        /// <summary>
        /// The marks and scales sit between the measured values and the limits: 2825 to 2830
        /// (0x0B09 to 0x0B0E). Alarm limits start at 2831 and come as upper/lower/level triples for
        /// each channel and pressure.
        /// </summary>
        public const int Key_11_Ibp1Mark_i = 2825;  //1612
        public const int Key_11_Ibp2Mark_i = 2826;  //1613
        public const int Key_11_Ibp1ScaleHigh_i = 2827; //1614
        public const int Key_11_Ibp1ScaleLow_i = 2828;  //1615
        public const int Key_11_Ibp2ScaleHigh_i = 2829; //1616
        public const int Key_11_Ibp2ScaleLow_i = 2830;  //1617
        /// <summary>
        /// Limit keys come in triples of upper, lower and level, six triples for two channels times
        /// mean, sys and dia: 2831 + 3 × k for triple k from 0 to 5. Example: Ibp2SysUpper is k =
        /// 4, so 2831 + 12 = 2843.
        /// </summary>
        public const int Key_11_Ibp1MeanUpper_i = 2831; //1618
        public const int Key_11_Ibp1MeanLower_i = 2832; //1619
        public const int Key_11_Ibp1MeanLevel_i = 2833; //1620
        public const int Key_11_Ibp1SysUpper_i = 2834;  //1621
        public const int Key_11_Ibp1SysLower_i = 2835;  //1622
        public const int Key_11_Ibp1SysLevel_i = 2836;  //1623
        public const int Key_11_Ibp1DiaUpper_i = 2837;  //1624
        public const int Key_11_Ibp1DiaLower_i = 2838;  //1625
        public const int Key_11_Ibp1DiaLevel_i = 2839;  //1626
        public const int Key_11_Ibp2MeanUpper_i = 2840; //1627
        public const int Key_11_Ibp2MeanLower_i = 2841; //1628
        public const int Key_11_Ibp2MeanLevel_i = 2842; //1629
        public const int Key_11_Ibp2SysUpper_i = 2843;  //1630
        public const int Key_11_Ibp2SysLower_i = 2844;  //1631
        public const int Key_11_Ibp2SysLevel_i = 2845;  //1632
        public const int Key_11_Ibp2DiaUpper_i = 2846;  //1633
        public const int Key_11_Ibp2DiaLower_i = 2847;  //1634
        public const int Key_11_Ibp2DiaLevel_i = 2848;  //1635

        /// <summary>
        /// NIBP血压
        /// </summary>
        public const int Key_12_NIBPAlarmEnabled_i = 3072;  //0x01
        /// <summary>
        /// This group has high byte 0x0C: 3072 to 3084, which is 0x0C00 to 0x0C0C. The three
        /// readings (mean, sys, dia) are followed by three upper/lower/level triples in the same
        /// order, so MeanUpper is 3076, SysUpper is 3079 and DiaUpper is 3082, each 3 apart.
        /// </summary>
        public const int Key_12_MeanValue_i = 3073;  //0x02
        public const int Key_12_SysValue_i = 3074;  //0x03
        public const int Key_12_DiaValue_i = 3075;  //0x04
        public const int Key_12_MeanUpper_i = 3076;  //0x05
        public const int Key_12_MeanLower_i = 3077;  //0x06
        public const int Key_12_MeanLevel_i = 3078;  //0x07
        public const int Key_12_SysUpper_i = 3079;  //0x08
        public const int Key_12_SysLower_i = 3080;  //0x09
        public const int Key_12_SysLevel_i = 3081;  //0x0A
        public const int Key_12_DiaUpper_i = 3082;  //0x0B
        public const int Key_12_DiaLower_i = 3083;  //0x0C
        public const int Key_12_DiaLevel_i = 3084;  //0x0D

        /// <summary>
        /// Spo2血氧饱和度
        /// </summary>
        public const int Key_13_Spo2Enabled_i = 3328; //0x01
        /// <summary>
        /// This group has high byte 0x0D: 3328 to 3337, which is 0x0D00 to 0x0D09. The two readings
        /// are followed by one upper/lower/level triple each, first SpO2 and then PR.
        /// </summary>
        public const int Key_13_Spo2Buf_b = 3329; //0x02
        public const int Key_13_Spo2value_i = 3330; //0x03
        public const int Key_13_PrValue_i = 3331; //0x04
        public const int Key_13_Spo2Upper_i = 3332; //0x05
        public const int Key_13_Spo2Lower_i = 3333; //0x06
        public const int Key_13_Spo2Level_i = 3334; //0x07
        public const int Key_13_PrUpper_i = 3335; //0x08
        public const int Key_13_PrLower_i = 3336; //0x09
        public const int Key_13_PrLevel_i = 3337; //0x0A

        /// <summary>
        /// Temp人体温度
        /// </summary>
        public const int Key_14_TempEnabled_i = 3584; //0x01
        /// <summary>
        /// This group has high byte 0x0E: 3584 to 3596, which is 0x0E00 to 0x0E0C. The three float
        /// readings T1, T2 and Td are followed by an upper/lower/level triple for each, in the same
        /// order.
        /// </summary>
        public const int Key_14_T1Value_f = 3585; //0x02
        public const int Key_14_T2Value_f = 3586; //0x03
        public const int Key_14_TdValue_f = 3587; //0x04
        public const int Key_14_T1Upper_i = 3588; //0x05
        public const int Key_14_T1Lower_i = 3589; //0x06
        public const int Key_14_T1Level_i = 3590; //0x07
        public const int Key_14_T2Upper_i = 3591; //0x08
        public const int Key_14_T2Lower_i = 3592; //0x09
        public const int Key_14_T2Level_i = 3593; //0x0A
        public const int Key_14_TdUpper_i = 3594; //0x0B
        public const int Key_14_TdLower_i = 3595; //0x0C
        public const int Key_14_TdLevel_i = 3596; //0x0D

        /// <summary>
        /// 20200612 add 气体二氧化碳模块 CO2
        /// </summary>
        public const int Key_32_Co2Enabled_i = 0x2000;  // "2000:Co2Enabled_i:1",
        /// <summary>
        /// The CO2 keys run 0x2000 to 0x201D with no gaps, 30 in all, and each key equals the hex
        /// prefix of the quoted text beside it. The readings take 0x2000 to 0x2009, the two scale
        /// keys 0x200A and 0x200B, and the alarm limits 0x200C onward.
        /// </summary>
        public const int Key_32_Co2Buf_b = 0x2001;  // "2001:Co2Buf_b:200",
        public const int Key_32_MeasureMode_i = 0x2002;  // "2002:MeasureMode_i:1",
        public const int Key_32_Etco2mmHg_i = 0x2003;  // "2003:Etco2mmHg_i:32",
        public const int Key_32_Etco2Percent_i = 0x2004;  // "2004:Etco2Percent_i:32",
        public const int Key_32_Insco2mmHg_i = 0x2005;  // "2005:Insco2mmHg_i:2",
        public const int Key_32_Insco2Percent_i = 0x2006;  // "2006:Insco2Percent_i:2",
        public const int Key_32_Awrr_i = 0x2007;  // "2007:Awrr_i:1",
        public const int Key_32_Ti_i = 0x2008;    // "2008:Ti_i:1",
        public const int Key_32_Te_i = 0x2009;    // "2009:Te_i:1",

        public const int Key_32_ScaleHigh_i = 0x200A;  // "200A:ScaleHigh_i:1",
        public const int Key_32_ScaleLower_i = 0x200B;  // "200B:ScaleLower_i:1",

        /// <summary>
        /// Limit keys come in upper/lower/level triples, except that the inspired-CO2 part has two
        /// uppers and one level (0x2012 to 0x2014) with no lower key. Code that walks the limits
        /// three at a time from 0x200C would misalign after 0x2011.
        /// </summary>
        public const int Key_32_Co2mmHgUpper_i = 0x200C;  // "200C:Co2mmHgUpper_i:5",
        public const int Key_32_Co2mmHgLower_i = 0x200D;  // "200D:Co2mmHgLower_i:5",
        public const int Key_32_Co2mmHgLevel_i = 0x200E;  // "200E:Co2mmHgLevel_i:1",
        public const int Key_32_Co2PercentUpper_i = 0x200F;  // "200F:Co2PercentUpper_i:5",
        public const int Key_32_Co2PercentLower_i = 0x2010;  // "2010:Co2PercentLower_i:5",
        public const int Key_32_Co2PercentLevel = 0x2011;  // "2011:Co2PercentLevel_i:1",

        public const int Key_32_InsmmHgUpper_i = 0x2012;  // "2012:InsmmHgUpper_i:5",
        public const int Key_32_InsPercentUpper_i = 0x2013;  // "2013:InsPercentUpper_i:5",
        public const int Key_32_InsLevel_i = 0x2014;  //   "2014:InsLevel_i:1",
        public const int Key_32_AwrrUpper_i = 0x2015;  // "2015:AwrrUpper_i:5",
        public const int Key_32_AwrrLower_i = 0x2016;  // "2016:AwrrLower_i:5",
        public const int Key_32_AwrrLevel_i = 0x2017;  // "2017:AwrrLevel_i:1",
        public const int Key_32_TiUpper_i = 0x2018;  // "2018:TiUpper_i:5",
        public const int Key_32_TiLower_i = 0x2019;  // "2019:TiLower_i:5",
        public const int Key_32_TiLevel_i = 0x201A;  // "201A:TiLevel_i:1",
        public const int Key_32_TeUpper_i = 0x201B;  // "201B:TeUpper_i:5",
        public const int Key_32_TeLower_i = 0x201C;  // "201C:TeLower_i:5",
        public const int Key_32_TeLevel_i = 0x201D;  // "201D:TeLevel_i:1"

        /// <summary>
        /// ECG 20200615
        /// </summary>
        public const int Key_31_ArrType_i = 0x1E01;   // 		"arr": "1E01_ArrType_i:1",
        public const int Key_31_PVCSValue_i = 0x1E02;   // 		"pvcs": "1E02_PVCSValue_i:1",
        public const int Key_31_EcgGainCh1_i = 0x1E03;   // 		"gainCh1": "1E03_EcgGainCh1_i:1",
        public const int Key_31_EcgGainCh2_i = 0x1E04;   // 		"gainCh2": "1E04_EcgGainCh2_i:1",
        public const int Key_31_EcgLeadType_i = 0x1E05;   // 		"leadType": "1E05_EcgLeadType_i:1",
        public const int Key_31_PVCSUpper_i = 0x1E06;   // 		"pvcsUpper": "1E06_PVCSUpper_i:1",
        public const int Key_31_PVCSLevel_i = 0x1E07;   // 		"pvcsLevel": "1E07_PVCSLevel_i:1",
        public const int Key_31_ArrLevel_i = 0x1E08;   // 		"arrLevel": "1E08_ArrLevel_i:1",
        public const int Key_31_STVValue_b = 0x1E09;   // 		"stv": "1E09_STVValue_b:12",
        public const int Key_31_EcgVBuf_b = 0x1E0A;   // 		"ecgV": "1E0A_EcgVBuf_b:4"

        /// <summary>
        /// 十二导数据 20200617 add
        /// </summary>
        public const int Key_41_EcgBuffI_b = 0x2901;   // 		"ecgBufI": "2901_EcgBuffI_b:2000",
        /// <summary>
        /// The nine twelve-lead waveform buffers take 0x2901 to 0x2909 in lead order I, II, III, V1
        /// to V6. No aVR, aVL or aVF buffer key exists in this group.
        /// </summary>
        public const int Key_41_EcgBuffII_b = 0x2902;   // 		"ecgBufII": "2902_EcgBuffII_b:2000",
        public const int Key_41_EcgBuffIII_b = 0x2903;   // 		"ecgBufIII": "2903_EcgBuffIII_b:2000",
        public const int Key_41_EcgBuffV1_b = 0x2904;   // 		"ecgBufV1": "2904_EcgBuffV1_b:1200",
        public const int Key_41_EcgBuffV2_b = 0x2905;   // 		"ecgBufV2": "2905_EcgBuffV2_b:1200",
        public const int Key_41_EcgBuffV3_b = 0x2906;   // 		"ecgBufV3": "2906_EcgBuffV3_b:1200",
        public const int Key_41_EcgBuffV4_b = 0x2907;   // 		"ecgBufV4": "2907_EcgBuffV4_b:1200",
        public const int Key_41_EcgBuffV5_b = 0x2908;   // 		"ecgBufV5": "2908_EcgBuffV5_b:1200",
        public const int Key_41_EcgBuffV6_b = 0x2909;   // 		"ecgBufV6": "2909_EcgBuffV6_b:1200",

        /// <summary>
        /// Each gain key is its buffer key plus 0x10. For example, V1's buffer 0x2904 pairs with
        /// GainV1 0x2914, and lead III's 0x2903 pairs with 0x2913. A new lead would therefore need
        /// both a 0x29xx buffer key and a matching 0x29(xx+0x10) gain key.
        /// </summary>
        public const int Key_41_GainI_i = 0x2911;   // 		"gainI": "2911_GainI_i:1",
        public const int Key_41_GainII_i = 0x2912;   // 		"gainII": "2912_GainII_i:1",
        public const int Key_41_GainIII_i = 0x2913;   // 		"gainIII": "2913_GainIII_i:1",
        public const int Key_41_GainV1_i = 0x2914;   // 		"gainV1": "2914_GainV1_i:1",
        public const int Key_41_GainV2_i = 0x2915;  //  		"gainV2": "2915_GainV2_i:1",
        public const int Key_41_GainV3_i = 0x2916;   // 		"gainV3": "2916_GainV3_i:1",
        public const int Key_41_GainV4_i = 0x2917;   // 		"gainV4": "2917_GainV4_i:1",
        public const int Key_41_GainV5_i = 0x2918;   // 		"gainV5": "2918_GainV5_i:1",
        public const int Key_41_GainV6_i = 0x2919;  //  		"gainV6": "2919_GainV6_i:1",

        /// <summary>
        /// 0x291A follows straight after GainV6 at 0x2919, so it is the first key past the gain
        /// block and not part of it.
        /// </summary>
        public const int Key_41_CalLead_i = 0x291A;  // 		"calLead": "291A_CalLead_i:1"

        /// <summary>
        /// 20200621
        /// </summary>
        public const int Key_43_leadI_B = 0x2B50;
        /// <summary>
        /// Per-lead ST keys. Lead n (I = 0, II, III, AVR, AVL, AVF, V1 to V6 = 11) owns the four
        /// value/upper/lower/level keys from 0x2B02 + 4n, and its lead flag is 0x2B50 + n. Example:
        /// V1 is n = 6, so its values start at 0x2B02 + 24 = 0x2B1A and its flag is 0x2B56. V6, n =
        /// 11, ends the run at 0x2B31 with flag 0x2B5B.
        /// </summary>
        public const int Key_43_ValI_f = 0x2B02;
        public const int Key_43_UpperI_f = 0x2B03;
        public const int Key_43_LowerI_f = 0x2B04;
        public const int Key_43_LevelI_i = 0x2B05;
        public const int Key_43_leadII_B = 0x2B51;
        public const int Key_43_ValII_f = 0x2B06;
        public const int Key_43_UpperII_f = 0x2B07;
        public const int Key_43_LowerII_f = 0x2B08;
        public const int Key_43_LevelII_i = 0x2B09;
        public const int Key_43_leadIII_B = 0x2B52;
        public const int Key_43_ValIII_f = 0x2B0A;
        public const int Key_43_UpperIII_f = 0x2B0B;
        public const int Key_43_LowerIII_f = 0x2B0C;
        public const int Key_43_LevelIII_i = 0x2B0D;
        public const int Key_43_leadAVR_B = 0x2B53;
        public const int Key_43_ValAVR_f = 0x2B0E;
        public const int Key_43_UpperAVR_f = 0x2B0F;
        public const int Key_43_LowerAVR_f = 0x2B10;
        public const int Key_43_LevelAVR_i = 0x2B11;
        public const int Key_43_leadAVL_B = 0x2B54;
        public const int Key_43_ValAVL_f = 0x2B12;
        public const int Key_43_UpperAVL_f = 0x2B13;
        public const int Key_43_LowerAVL_f = 0x2B14;
        public const int Key_43_LevelAVL_i = 0x2B15;
        public const int Key_43_leadAVF_B = 0x2B55;
        public const int Key_43_ValAVF_f = 0x2B16;
        public const int Key_43_UpperAVF_f = 0x2B17;
        public const int Key_43_LowerAVF_f = 0x2B18;
        public const int Key_43_LevelAVF_i = 0x2B19;
        public const int Key_43_leadV1_B = 0x2B56;
        public const int Key_43_ValV1_f = 0x2B1A;
        public const int Key_43_UpperV1_f = 0x2B1B;
        public const int Key_43_LowerV1_f = 0x2B1C;
        public const int Key_43_LevelV1_i = 0x2B1D;
        public const int Key_43_leadV2_B = 0x2B57;
        public const int Key_43_ValV2_f = 0x2B1E;
        public const int Key_43_UpperV2_f = 0x2B1F;
        public const int Key_43_LowerV2_f = 0x2B20;
        public const int Key_43_LevelV2_i = 0x2B21;
        public const int Key_43_leadV3_B = 0x2B58;
        public const int Key_43_ValV3_f = 0x2B22;
        public const int Key_43_UpperV3_f = 0x2B23;
        public const int Key_43_LowerV3_f = 0x2B24;
        public const int Key_43_LevelV3_i = 0x2B25;
        public const int Key_43_leadV4_B = 0x2B59;
        public const int Key_43_ValV4_f = 0x2B26;
        public const int Key_43_UpperV4_f = 0x2B27;
        public const int Key_43_LowerV4_f = 0x2B28;
        public const int Key_43_LevelV4_i = 0x2B29;
        public const int Key_43_leadV5_B = 0x2B5A;
        public const int Key_43_ValV5_f = 0x2B2A;
        public const int Key_43_UpperV5_f = 0x2B2B;
        public const int Key_43_LowerV5_f = 0x2B2C;
        public const int Key_43_LevelV5_i = 0x2B2D;
        public const int Key_43_leadV6_B = 0x2B5B;
        public const int Key_43_ValV6_f = 0x2B2E;
        public const int Key_43_UpperV6_f = 0x2B2F;
        public const int Key_43_LowerV6_f = 0x2B30;
        public const int Key_43_LevelV6_i = 0x2B31;

        /// <summary>
        /// 20200620
        /// </summary>
        public const int Key_33_AgEnabled_i = 0x2100;   //         "2100:AgEnabled_i:1",
        /// <summary>
        /// The AG keys start at 0x2100 and mostly step by one. The waveform buffers take 0x2101 to
        /// 0x2104, the readings 0x2105 to 0x210E, and the upper/lower/level triples start at 0x210F
        /// for Etco2. Each key equals the hex prefix of the quoted text beside it.
        /// </summary>
        public const int Key_33_Co2wave_b = 0x2101;   //        "2101:Co2wave_b:300",
        public const int Key_33_O2wave_b = 0x2102;   //        "2102:O2wave_b:300",
        public const int Key_33_N2owave_b = 0x2103;   //        "2103:N2owave_b:300",
        public const int Key_33_Axwave_b = 0x2104;   //        "2104:Axwave_b:300",
        public const int Key_33_Etco2_i = 0x2105;   //        "2105:Etco2_i:1",
        public const int Key_33_Fico2_i = 0x2106;   //        "2106:Fico2_i:1",
        public const int Key_33_Eto2_i = 0x2107;   //        "2107:Eto2_i:1",
        public const int Key_33_Fio2_i = 0x2108;   //        "2108:Fio2_i:1",
        public const int Key_33_Etn2o_i = 0x2109;   //        "2109:Etn2o_i:1",
        public const int Key_33_Fin2o_i = 0x210A;   //        "210A:Fin2o_i:1",
        public const int Key_33_EtAx_i = 0x210B;   //       "210B:EtAx_i:1",
        public const int Key_33_FiAx_i = 0x210C;   //        "210C:FiAx_i:1",
        public const int Key_33_Awrr_i = 0x210D;   //        "210D:Awrr_i:1",
        public const int Key_33_Mac_f = 0x210E;   //       "210E:Mac_f:1",
        public const int Key_33_Etco2Upper_i = 0x210F;   //      "210F:Etco2Upper_i:1",
        public const int Key_33_Etco2Lower_i = 0x2110;   //      "2110:Etco2Lower_i:1",
        public const int Key_33_Etco2Level_i = 0x2111;   //      "2111:Etco2Level_i:1",
        public const int Key_33_Fico2Upper_i = 0x2112;   //      "2112:Fico2Upper_i:1",
        public const int Key_33_Fico2Lower_i = 0x2113;   //      "2113:Fico2Lower_i:1",
        public const int Key_33_Fico2Level_i = 0x2114;   //      "2114:Fico2Level_i:1",
        public const int Key_33_Eto2Upper_i = 0x2115;   //      "2115:Eto2Upper_i:1",
        public const int Key_33_Eto2Lower_i = 0x2116;   //      "2116:Eto2Lower_i:1",
        public const int Key_33_Eto2Level_i = 0x2117;   //      "2117:Eto2Level_i:1",
        public const int Key_33_Fio2Upper_i = 0x2118;   //      "2118:Fio2Upper_i:1",
        public const int Key_33_Fio2Lower_i = 0x2119;   //      "2119:Fio2Lower_i:1",
        public const int Key_33_Fio2Level_i = 0x211A;   //      "211A:Fio2Level_i:1",
        public const int Key_33_Etn2oUpper_i = 0x211B;   //     "211B:Etn2oUpper_i:1",
        public const int Key_33_Etn2oLower_i = 0x211C;   //      "211C:Etn2oLower_i:1",
        public const int Key_33_Etn2oLevel_i = 0x211D;   //      "211D:Etn2oLevel_i:1",
        /// <summary>
        /// 0x211E is not assigned. Fin2oUpper resumes at 0x211F, so from here on the keys are one
        /// higher than a straight count from 0x2100 would give, and triple arithmetic started at
        /// 0x210F must skip this gap.
        /// </summary>
        public const int Key_33_Fin2oUpper_i = 0x211F;   //      "211F:Fin2oUpper_i:1",
        public const int Key_33_Fin2oLower_i = 0x2120;   //      "2120:Fin2oLower_i:1",
        public const int Key_33_Fin2oLevel_i = 0x2121;   //      "2121:Fin2oLevel_i:1",
        public const int Key_33_EtAxUpper_f = 0x2122;   //       "2122:EtAxUpper_f:1",
        public const int Key_33_EtAxLower_f = 0x2123;   //       "2123:EtAxLower_f:1",
        public const int Key_33_EtAxLevel_i = 0x2124;   //       "2124:EtAxLevel_i:1",
        public const int Key_33_FiAxUpper_f = 0x2125;   //       "2125:FiAxUpper_f:1",
        public const int Key_33_FiAxLower_f = 0x2126;   //        "2126:FiAxLower_f:1",
        public const int Key_33_FiAxLevel_i = 0x2127;   //       "2127:FiAxLevel_i:1",
        public const int Key_33_AwrrUpper_i = 0x2128;   //       "2128:AwrrUpper_i:1",
        public const int Key_33_AwrrLower_i = 0x2129;   //       "2129:AwrrLower_i:1",
        public const int Key_33_AwrrLevel_i = 0x212A;   //       "212A:AwrrLevel_i:1",
        /// <summary>
        /// The four gain keys 0x212B to 0x212E follow the last limit triple (Awrr at 0x2128 to
        /// 0x212A) and come in the same gas order as the waveform buffers: CO2, O2, N2O, Ax.
        /// </summary>
        public const int Key_33_Co2Gain_i = 0x212B;   //       "212B:Co2Gain_i:1",
        public const int Key_33_O2Gain_i = 0x212C;   //       "212C:O2Gain_i:1",
        public const int Key_33_N2oGain_i = 0x212D;   //       "212D:N2oGain_i:1",
        public const int Key_33_AxGain_i = 0x212E;   //       "212E:AxGain_i:1",
        public const int Key_33_Barometric_i = 0x212F;   //      "212F:Barometric_i:1",
        public const int Key_33_Axid_e = 0x2130;   //        "2130:Axid_e:1",
        public const int Key_33_Apneaflag_i = 0x2131;   //      "2131:Apneaflag_i:1",
        public const int Key_33_Workmode_i = 0x2132;   //       "2132:Workmode_i:1",
        public const int Key_33_Alarmflag_i = 0x2133;   // "2133:Alarmflag_i:1"

        /// <summary>
        /// CO 20200620 add
        /// </summary>
        public const int Key_15_CoEnabled_i = 0x0F00;        //     "0F00:CoEnabled_i:1",
        /// <summary>
        /// This group has high byte 0x0F, matching Key_CMD_CO_15. Its keys run 0x0F00 to 0x0F06,
        /// and Tb has the only upper/lower/level triple (0x0F03 to 0x0F05).
        /// </summary>
        public const int Key_15_Co_f = 0x0F01;        //     "0F01:Co_f:1",
        public const int Key_15_Tb_f = 0x0F02;        // "0F02:Tb_f:1",
        public const int Key_15_Tbupper_i = 0x0F03;       // "0F03:Tbupper_i:1",
        public const int Key_15_Tblower_i = 0x0F04;       // "0F04:Tblower_i:1",
        public const int Key_15_Tblevel_i = 0x0F05;        // "0F05:Tblevel_i:1",
        public const int Key_15_unused = 0x0F06;   // "0F06:paraName15:4"

        /// <summary>
        /// The float constants here are whole numbers of small magnitude, so -1000.0f, -10000.0f
        /// and 10000.0f are exactly representable. An equality test against a value that was
        /// assigned from the same constant therefore succeeds without rounding trouble.
        /// </summary>
        public const float CMP_PARAM_INVALID_VAL = -1000.0f;
        public const float CMP_PARAM_LOWER_INVALID_VAL = -10000.0f;
        public const float CMP_PARAM_UPPER_INVALID_VAL = 10000.0f;
        /// <summary>
        /// This is zero, so any comparison written as "difference within this value" accepts only
        /// floats that are exactly equal.
        /// </summary>
        public const float CMP_PARAM_FLOAT_DIFF_VAL = 0.0f;
        public const ushort CMP_PARAM_SHORT_INVALID_VAL = 0;

        #region Key_CMD_keys
        /// <summary>
        /// 0x0101 equals NET_CONTROL_NIBP (0x101) in NET_PROTOCOL_COMMAND_ID. It is declared
        /// ushort, so it can be passed where a 16-bit command id is expected without a cast.
        /// </summary>
        public const ushort Key_CMD_NIBPSetting = 0x0101;

        /// <summary>
        /// These are child ids of the NIBP setting. MEASURE_MODE_ID (0x01) and FUNCNTION_CONFIG_ID
        /// (0x200) have the same values as the same-named members of NET_NIBP_CONFIG_COMMAND_ID.
        /// 0x200 does not fit in one byte, which is one reason these are ushort and not byte.
        /// </summary>
        public const ushort Key_CMD_NIBP_MEASURE_MODE_ID = 0X01;
        public const ushort Key_CMD_NIBP_PRESS_BUTTON_ID = 0X02;
        public const ushort Key_CMD_NIBP_MEASURE_TIMEEX_ID = 0X03;
        public const ushort Key_CMD_NIBP_MEASURE_TIMEEX_CONFIG_ID = 0X04;
        public const ushort Key_CMD_NIBP_MEASURE_SEQUENCE_CONFIG_ID = 0X05;
        public const ushort Key_CMD_NIBP_MEASURE_FUNCNTION_CONFIG_ID = 0X200;
        #endregion

        #region Key_PARA_INT_keys
        /// <summary>
        /// This is the only string key in this region. The int keys around it cannot collide with
        /// it, because a string key needs a Dictionary&lt;string, T&gt; of its own.
        /// </summary>
        public const string Key_PARA_0x610_v_software = "v_software";
        /// <summary>
        /// NIBP
        /// </summary>
        public const int Key_PARA_NIBPSetting_Mode = 0x010101;
        /// <summary>
        /// 0x010102 is NET_CONTROL_NIBP (0x101) &lt;&lt; 8 | 0x02; the mode key just above uses
        /// sub-index 0x01.
        /// </summary>
        public const int Key_PARA_NIBPSetting_Span = 0x010102;

        public const int Key_PARA_DataCapacity = 0x020601;

        /// <summary>
        /// 系统
        /// </summary>
        public const int Key_PARA_Monitor_Work_Mode = 0x020057;

        /// <summary>
        /// ECG
        /// </summary>
        public const int Key_PARA_CONTROL_ECG = 0x010401;
        /// <summary>
        /// The ECG keys use the layout 0x22, then a sub-id byte, then a final byte. The sub-id byte
        /// equals a member of NET_ECG_CONFIG_COMMAND_ID: 0x13 WAVE_GAIN, 0x12 LEAD_STYLE, 0x11
        /// ARR_SELF_LEARN, 0x10 AJUST, 0x0C ARR_ANALYSIS, 0x0B ST_ANALYSIS, 0x0A PACE_SWITCH, 0x07
        /// FILTER_MODE, 0x06 FREQUENCY_FILTER_MODE and 0x03 HR_ALARM_SOURCE. Wavegain 0x221302 and
        /// WaveType 0x221301 share sub-id 0x13 and differ only in the last byte.
        /// </summary>
        public const int Key_PARA_ECG_Wavegain = 0x221302;
        public const int Key_PARA_ECG_WaveType = 0x221301;
        public const int Key_PARA_ECG_LEAD_STYLE = 0x221201;
        public const int Key_PARA_ECG_LEARNSwitchStatus = 0x221101;
        public const int Key_PARA_ECG_AJUSTSwitchStatus = 0x221001;
        public const int Key_PARA_ECG_ARRSwitchStatus = 0x220C01;
        public const int Key_PARA_ECG_STSwitchStatus = 0x220B01;
        public const int Key_PARA_ECG_PACESwitchStatus = 0x220A01;
        public const int Key_PARA_ECG_SwitchStatus = 0x220801;
        public const int Key_PARA_ECG_FILTER = 0x220701;
        public const int Key_PARA_ECG_FREQUENCY_FILTER = 0x220601;
        public const int Key_PARA_HR_PR_Source = 0x220301; // 备注：当没有SPO2 或者IBP-ART时，下位机除了在NET_PROTOCOL_COMMAND_ECG Type = NET_ECG_HR_FROM_SPO2或者NET_ECG_HR_FROM_ART下可以配置外，在NET_PROTOCOL_COMMAND_ECG Type = NET_ECG_HR_FROM_BOTH、 NET_ECG_HR_FROM_AUTO状态下，需根据前端没有值强制改为NET_ECG_HR_FROM_ECG，之后supp_mibmenu应该GRAY显示改item.
        /// <summary>
        /// The two RESP keys use the same layout as the ECG keys above. Their sub-id bytes 0x01 and
        /// 0x02 equal NET_RESP_LEAD_TYPE_ID and NET_RESP_APNEA_TIME_ID.
        /// </summary>
        public const int Key_PARA_RESP_LeadType = 0x220101;
        public const int Key_PARA_RESP_ApneaTime = 0x220201;



        /// <summary>
        /// 患者信息配置报文，包含基本患者信息和拓展患者信息
        /// </summary>
        public const int Key_PARA_PatientSet_LogicBedNo = 0x010000;
        /// <summary>
        /// The patient-setting keys are NET_CONTROL_PATIENT_INFO (0x100) &lt;&lt; 8 plus an index.
        /// LogicBedNo is index 0x00, and the run goes on unbroken through Height_inch at 0x14,
        /// except for the six hour/minute/second keys.
        /// </summary>
        public const int Key_PARA_PatientSet_PatientType = 0x010001;
        public const int Key_PARA_PatientSet_Sex = 0x010002;
        public const int Key_PARA_PatientSet_Blood = 0x010003;
        public const int Key_PARA_PatientSet_Weight = 0x010004;
        public const int Key_PARA_PatientSet_Height = 0x010005;
        public const int Key_PARA_PatientSet_PaceFlag = 0x010006;
        public const int Key_PARA_PatientSet_BYear = 0x010007;
        public const int Key_PARA_PatientSet_BMonth = 0x010008;
        public const int Key_PARA_PatientSet_BDay = 0x010009;
        /// <summary>
        /// BHour, BMin and BSec (0x017009, 0x018009, 0x019009) keep BDay's low 12 bits 0x009 and
        /// put 7, 8 and 9 in the next hex digit. AHour to ASec do the same with ADay's 0x00C and
        /// the digits A, B and C. These six fall outside the 0x0100xx run, so code that steps
        /// through 0x010000 to 0x010014 never reaches them.
        /// </summary>
        public const int Key_PARA_PatientSet_BHour = 0x017009;
        public const int Key_PARA_PatientSet_BMin = 0x018009;
        public const int Key_PARA_PatientSet_BSec = 0x019009;
        public const int Key_PARA_PatientSet_AYear = 0x01000A;
        public const int Key_PARA_PatientSet_AMonth = 0x01000B;
        public const int Key_PARA_PatientSet_ADay = 0x01000C;
        public const int Key_PARA_PatientSet_AHour = 0x01A00C;
        public const int Key_PARA_PatientSet_AMin = 0x01B00C;
        public const int Key_PARA_PatientSet_ASec = 0x01C00C;
        public const int Key_PARA_PatientSet_CaseHistory = 0x01000D;
        public const int Key_PARA_PatientSet_PName = 0x01000E;
        public const int Key_PARA_PatientSet_PSurName = 0x01000F;
        public const int Key_PARA_PatientSet_DName = 0x010010;
        public const int Key_PARA_PatientSet_DSurName = 0x010011;
        public const int Key_PARA_PatientSet_Office = 0x010012;
        /// <summary>
        /// Weight_lb (0x13) and Height_inch (0x14) close the run. Each is its own key, next to
        /// Weight (0x04) and Height (0x05).
        /// </summary>
        public const int Key_PARA_PatientSet_Weight_lb = 0x010013;
        public const int Key_PARA_PatientSet_Height_inch = 0x010014;

        /// <summary>
        /// These are 4097 = 0x1001 and 4098 = 0x1002, the same numbers as
        /// Key_CMD_MONITOR_CONTROL_ALARM_ECG and _RESP. Entries keyed by both sets would overwrite
        /// each other in one Dictionary&lt;int, T&gt;.
        /// </summary>
        public const int Key_PARA_Data1_tail = 4097;
        public const int Key_PARA_Data2_serail = 4098;

        /// <summary>
        /// The additive patient keys are NET_PATIENT_INFO_ADDITIVE_ID (0x600) &lt;&lt; 8 | 1 to 5.
        /// For example, 0x600 × 256 + 3 = 0x060003 is the operator id.
        /// </summary>
        public const int Key_PARA_AdditivePatient_BedNumberStr = 0x060001;
        public const int Key_PARA_AdditivePatient_Source = 0x060002;
        public const int Key_PARA_AdditivePatient_OperatorID = 0x060003;
        public const int Key_PARA_AdditivePatient_OperatorName = 0x060004;
        public const int Key_PARA_AdditivePatient_OperatorSurName = 0x060005;

        /// <summary>
        /// 60201
        /// </summary>
        public const int Key_PARA_0x60201_SumPackets = 0x060201;
        /// <summary>
        /// These are NET_PATIENT_INFO_QUERY_RESULT_ID (0x602) &lt;&lt; 8 plus 1 to 3: sum at
        /// 0x060201, current at 0x060202, flag at 0x060203.
        /// </summary>
        public const int Key_PARA_0x60202_CurrentPacket = 0x060202;
        public const int Key_PARA_0x60203_PacketFlag = 0x060203;

        /// <summary>
        /// 0x001300 is NET_CALL_PATIENT (0x13) &lt;&lt; 8 with sub-index 0.
        /// </summary>
        public const int Key_PARA_callp_tpye = 0x001300;
        /// <summary>
        /// 配置报文
        /// </summary>
        public const int Key_PARA_machieLable = 0x020050;
        /// <summary>
        /// These configuration keys are NET_MONITOR_MAINTAIN_INFO_ID (0x200) &lt;&lt; 8 plus a
        /// member of NET_MAINTAIN_CONFIG_COMMAND_ID. The label key 0x020050 uses NET_MONITOR_LABEL
        /// (0x50), server IP 0x020056 uses NET_SERVER_IP (0x56), WiFi 0x020053 uses
        /// NET_WIFI_SETTING (0x53) and extra WiFi 0x020057 uses NET_WIFI_EXTRA_SETTING (0x57).
        /// </summary>
        public const int Key_PARA_SetServerIP = 0x020056;
        public const int Key_PARA_WIFISetting = 0x020053;
        public const int Key_PARA_ExtraWIFISetting = 0x020057;




        /// <summary>
        /// The alarm limit entry keys are NET_CONTROL_ALARM (0x102) &lt;&lt; 8 | 1 to 4, in the
        /// order level, switch, lower, upper.
        /// </summary>
        public const int Key_PARA_level = 0x010201;
        public const int Key_PARA_switch = 0x010202;
        public const int Key_PARA_lower = 0x010203;
        public const int Key_PARA_uper = 0x010204;

        /// <summary>
        /// 0x2501 puts NET_SPO2_CONFIG (0x25) in the high byte and NET_SPO2_SENSITIVE_ID (0x01) in
        /// the low byte.
        /// </summary>
        public const int Key_SPO2Config_value = 0x2501;

        /// <summary>
        /// 0x2201 puts NET_RESP_CONFIG (0x22) in the high byte and NET_RESP_LEAD_TYPE_ID (0x01) in
        /// the low byte.
        /// </summary>
        public const int Key_RESPConfig_value = 0x2201;

        /// <summary>
        /// 0x2101 puts NET_ECG_CONFIG (0x21) in the high byte and NET_ECG_LEAD_SYSTEM_ID (0x01) in
        /// the low byte.
        /// </summary>
        public const int Key_ECGConfig_value = 0x2101;

        /// <summary>
        /// 应答器参数
        /// </summary>
        public const int Key_Answer_SourceCmd = 0x60501;
        /// <summary>
        /// The answer keys are NET_ANSWER_ID (0x605) &lt;&lt; 8 | 1 to 3, and the server-type key
        /// 0x60601 follows the same rule with NET_SERVER_TYPE (0x606).
        /// </summary>
        public const int Key_Answer_Result = 0x60502;
        public const int Key_Answer_FlagID = 0x60503;

        /// <summary>
        /// 服务端类型
        /// </summary>
        public const int Key_Server_Type_ID = 0x60601;
        #endregion

        /// <summary>
        /// CO2 波形长度960
        /// </summary>
        public const int NET_CO_WAVE_LEN = 960;

        /// <summary>
        /// FTS6ParaData&lt;T&gt; holds one message for the FTS6 command set in two forms: an
        /// ordered list of values and a map from integer key to value. Deviceid and Cmdid identify
        /// the target, and cmdType picks the FTS6CMDType action.
        /// </summary>
        public class FTS6ParaData<T>
        {
            public int Deviceid;
            public ushort Cmdid;
            public FTS6CMDType cmdType;
            public List<T> SettingValue;
            public Dictionary<int, T> paraData;
            /// <summary>
            /// This defaults to an empty string rather than null, so string operations on it work
            /// before any broadcast address is assigned.
            /// </summary>
            public string IPofBroadcast = "";

            /// <summary>
            /// The constructor creates both collections empty, so callers can Add to SettingValue
            /// or paraData at once without null checks. Each instance gets its own collections.
            /// </summary>
            public FTS6ParaData()
            {
                SettingValue = new List<T>();
                paraData = new Dictionary<int, T>();
            }

        }


        /// <summary>
        /// ParasSetting&lt;T&gt; describes one outgoing settings request. Which of its collections
        /// exist depends on the constructor used: each constructor creates only the ones it needs,
        /// and the rest stay null. The nested dictionaries in DicPatients are used as keys, and
        /// Dictionary&lt;int, string&gt; compares by reference, so a lookup only finds an entry
        /// when given the very same key instance.
        /// </summary>
        public class ParasSetting<T>
        {
            /// <summary>
            /// This is set only by the (ushort, bool) constructor. Together with ListPara it
            /// carries several child settings in one request.
            /// </summary>
            public bool MultinomialSet;
            public UInt16 Serail;
            public UInt16 cmdType;
            public string ex_sendid = "";

            /// <summary>
            /// These are plain fields with no defaults beyond zero and null. A sender has to fill
            /// destIp and BedNO itself, because no constructor takes them.
            /// </summary>
            public ushort cmdTypeChild;
            public string destIp;
            public int BedNO;
            public Dictionary<int, T> dicPara;
            public Dictionary<string, T> DicKeyString;
            public List<multiSetOBJ<T>> ListPara;

            /// <summary>
            /// 20200708 add key是陪护人员信息，value是主角信息
            /// </summary>
            public List<Dictionary<Dictionary<int, string>, Dictionary<int, string>>> DicPatients;

            public List<Dictionary<ushort, PatientExtnUserDefined>> DicPatientExtn;

            /// <summary>
            /// The parameterless constructor creates only dicPara. Writing new
            /// ParasSetting&lt;T&gt;() selects this one and not the optional-argument overloads,
            /// because C# prefers a candidate that needs no default arguments.
            /// </summary>
            public ParasSetting()
            {
                this.dicPara = new Dictionary<int, T>();
            }
            /// <summary>
            /// What this creates depends on ptCount. A negative value, including the default -1,
            /// creates nothing; 0 creates only DicPatientExtn; a positive value creates dicPara and
            /// DicPatientExtn. An int argument selects this overload, while a ushort variable
            /// selects the ushort one. For example, new ParasSetting&lt;int&gt;(3) gets dicPara and
            /// DicPatientExtn, but new ParasSetting&lt;int&gt;((ushort)3) gets dicPara with Serail
            /// = 3 and no DicPatientExtn.
            /// </summary>
            public ParasSetting(int ptCount = -1)
            {
                if (ptCount == 0)
                {
                    this.DicPatientExtn = new List<Dictionary<ushort, PatientExtnUserDefined>>();
                }
                else if (ptCount > 0)
                {
                    this.dicPara = new Dictionary<int, T>();
                    this.DicPatientExtn = new List<Dictionary<ushort, PatientExtnUserDefined>>();
                }
            }
            public ParasSetting(ushort Serail)
            {
                // This stores the serial number and creates only dicPara. DicKeyString, ListPara,
                // DicPatients and DicPatientExtn stay null.
                this.Serail = Serail;
                this.dicPara = new Dictionary<int, T>();
            }
            /// <summary>
            /// 这个构造函数是给NET_PATIENT_INFO_QUERY_ID,NET_PATIENT_INFO_QUERY_RESULT_ID使用的
            /// </summary>
            public ParasSetting(bool paraValid = false)
            {
                // Only DicKeyString is created, whatever paraValid is. dicPara stays null, so code
                // using this overload must store values by string key.
                this.DicKeyString = new Dictionary<string, T>();
            }
            public ParasSetting(ushort Serail, int PatientCount)
            {
                // This creates dicPara and DicPatients. The PatientCount argument changes neither
                // the collections nor their capacity.
                this.Serail = Serail;
                this.dicPara = new Dictionary<int, T>();
                this.DicPatients = new List<Dictionary<Dictionary<int, string>, Dictionary<int, string>>>();
            }
            /// <summary>
            /// 20200530 add request
            /// </summary>
            /// <param name="Serail"></param>
            /// <param name="multinomialSet"></param>
            public ParasSetting(ushort Serail, bool multinomialSet)
            {
                // This creates only ListPara, each entry of which carries its own child id and
                // child map. dicPara stays null in this form.
                this.MultinomialSet = multinomialSet;
                this.Serail = Serail;
                this.ListPara = new List<multiSetOBJ<T>>();
            }
        }

        /// <summary>
        /// ParaData&lt;T&gt; holds one decoded or outgoing parameter set as a key-to-value map.
        /// Protocol starts at DataStyle.CNS_F14 unless the caller overrides it, and the constructor
        /// gives every instance its own empty SettingValue.
        /// </summary>
        public class ParaData<T>
        {
            public DataStyle Protocol = DataStyle.CNS_F14;
            public int Deviceid;
            public CMDType cmdType;
            public Dictionary<int, T> SettingValue;

            public ParaData()
            {
                SettingValue = new Dictionary<int, T>();
            }
        }

        /// <summary>
        /// Each standby mode is its running mode plus 4: Realtime 0x01 becomes RealtimeStandby
        /// 0x05, and Demo 0x02 becomes DemoStandby 0x06.
        /// </summary>
        public enum F15RunMode
        {
            Realtime = 0x01,//实时
            Demo = 0x02,//演示
            RealtimeStandby = 0x05,//待机
            DemoStandby = 0x06//演示待机
        }

        /// <summary>
        /// The numbered members run 0 to 27 without gaps, so Complete, which has no explicit
        /// number, is 28.
        /// </summary>
        public enum DataType
        {
            NULL = 0,
            US = 1,
            TOCO = 2,
            DECG = 3,
            MECG = 4,
            UsState = 5,
            TocoState = 6,
            CmdResult = 7,
            Heartbeat = 8,
            Home = 9,
            ReloadError = 10,
            ReloadDataUS = 11,
            ReloadDataToco = 12,
            Disconnect = 13,
            Com_APReset_Result = 14,
            Com_PowerOff_Result = 15,
            Com_SetNetInfo_Result = 16,
            Com_WokeTypeSet_Result = 17,
            Com_QuerySpeakerCount_Result = 18,
            Com_OpenCom_Result = 19,  //打开扬声器端口
            Com_SpeakerIPSet_Result = 20, //扬声器IP设置
            Com_HardTypeAndID_Result = 21, // 扬声器硬件版本和ID
            Com_RunStateOK_Result = 22, //扬声器初始化解除锁定
            Com_SoftVersion_Result = 23, //扬声器软件版本
            Com_ServerState_Result = 24, //查询网络状态
            Com_AllInfoSet_Result = 25, //统一配置报文
            Online = 26,
            Waveform = 27,
            Complete

        }
        /// <summary>
        /// SubjoinPatient is a value type. Reading GuidInfo through its property returns a copy, so
        /// a field of that copy cannot be set in place (the compiler rejects it): copy it out,
        /// change it and assign it back.
        /// </summary>
        public struct SubjoinPatient
        {
            public bool SetValueSuccess { get; set; }
            public NET_PROTOCOL_COMMAND_ID CmdId { get; set; }
            public GuidInfo GuidInfo { get; set; }
            public string PatientBedNumberStr { get; set; }
            public PATIENT_SOURCE PatientSource { get; set; }

            public string OperatorIDStr { get; set; }
            public string OperatorNameStr { get; set; }
            public string OperatorSurNameStr { get; set; }
        }

        /// <summary>
        /// PatientInfoDic maps each Patient to its extra data. Patient is a struct that does not
        /// override Equals, so two Patient values with identical fields are the same key, and Add
        /// then throws ArgumentException for the second one. patients is null until a dictionary is
        /// assigned.
        /// </summary>
        public struct PatientInfoDic
        {
            public bool SetValueSuccess;
            GuidInfo _gin;
            public GuidInfo GuidInfo
            {
                get { return _gin; }
                set { _gin = value; }
            }
            Dictionary<Patient, SubjoinPatient> _patients;
            public Dictionary<Patient, SubjoinPatient> patients
            {
                get { return _patients; }
                set { _patients = value; }
            }
        }

        /// <summary>
        /// QueryPatient holds the conditions of one patient query. Conditions and ArrayCount are
        /// set separately, and nothing here keeps ArrayCount equal to Conditions.Length, so a
        /// reader should check both before indexing.
        /// </summary>
        public struct QueryPatient
        {
            public PatientCondition[] Conditions;
            public bool SetValueSuccess;
            GuidInfo _gi;
            public GuidInfo GuidInfo
            {
                get { return _gi; }
                set { _gi = value; }
            }

            NET_PROTOCOL_COMMAND_ID _cmdid;
            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmdid; }
                set { _cmdid = value; }
            }

            int _arrayCount;
            public int ArrayCount
            {
                get { return _arrayCount; }
                set { _arrayCount = value; }
            }
        }
        /// <summary>
        /// Patient is a value type, so every assignment copies all fields. Its strings start null
        /// and its numbers at zero. Nothing converts between Weight and Weight_lb or between Height
        /// and Height_inch; each pair is stored exactly as set.
        /// </summary>
        public struct Patient
        {
            public bool SetValueSuccess;
            GuidInfo _gi;
            public GuidInfo GuidInfo
            {
                get { return _gi; }
                set { _gi = value; }
            }

            int _logicDeviceid;
            public int LogicDeviceid
            {
                get { return _logicDeviceid; }
                set { _logicDeviceid = value; }
            }

            int _patientType;
            public int PatientType
            {
                get { return _patientType; }
                set { _patientType = value; }
            }

            int _sex;
            public int Sex
            {
                get { return _sex; }
                set { _sex = value; }
            }

            int _blood;
            public int Blood
            {
                get { return _blood; }
                set { _blood = value; }
            }

            Single _weight;
            public Single Weight
            {
                get { return _weight; }
                set { _weight = value; }
            }

            Single _height;
            public Single Height
            {
                get { return _height; }
                set { _height = value; }
            }

            int _paceFlag;
            public int PaceFlag
            {
                get { return _paceFlag; }
                set { _paceFlag = value; }
            }

            int _bYear;
            public int BYear
            {
                get { return _bYear; }
                set { _bYear = value; }
            }

            int _bMonth;
            public int BMonth
            {
                get { return _bMonth; }
                set { _bMonth = value; }
            }

            int _bDay;
            public int BDay
            {
                get { return _bDay; }
                set { _bDay = value; }
            }

            int _bHour;
            public int BHour
            {
                get { return _bHour; }
                set { _bHour = value; }
            }

            int _bMin;
            public int BMin
            {
                get { return _bMin; }
                set { _bMin = value; }
            }

            int _bSec;
            public int BSec
            {
                get { return _bSec; }
                set { _bSec = value; }
            }

            int _aYear;
            public int AYear
            {
                get { return _aYear; }
                set { _aYear = value; }
            }

            int _amonth;
            public int AMonth
            {
                get { return _amonth; }
                set { _amonth = value; }
            }

            int _aDay;
            public int ADay
            {
                get { return _aDay; }
                set { _aDay = value; }
            }

            int _aHour;
            public int AHour
            {
                get { return _aHour; }
                set { _aHour = value; }
            }

            int _aMin;
            public int AMin
            {
                get { return _aMin; }
                set { _aMin = value; }
            }

            int _aSec;
            public int ASec
            {
                get { return _aSec; }
                set { _aSec = value; }
            }

            string _caseHistory;
            public string CaseHistory
            {
                get { return _caseHistory; }
                set { _caseHistory = value; }
            }

            string pname;
            public string PName
            {
                get { return pname; }
                set { pname = value; }
            }

            string _pSurName;
            public string PSurName
            {
                get { return _pSurName; }
                set { _pSurName = value; }
            }

            string _dname;
            public string DName
            {
                get { return _dname; }
                set { _dname = value; }
            }

            string _dSurName;
            public string DSurName
            {
                get { return _dSurName; }
                set { _dSurName = value; }
            }

            string _office;
            public string Office
            {
                get { return _office; }
                set { _office = value; }
            }

            float _weight_lb;
            public float Weight_lb
            {
                get { return _weight_lb; }
                set { _weight_lb = value; }
            }

            float _height_inch;
            public float Height_inch
            {
                get { return _height_inch; }
                set { _height_inch = value; }
            }
        }

        /// <summary>
        /// SecondFlag carries a new flag string together with the device identity. Its default
        /// string is null, not empty.
        /// </summary>
        public struct SecondFlag
        {
            public bool SetValueSuccess;
            GuidInfo _gi;
            public GuidInfo guidInfo
            {
                get { return _gi; }
                set { _gi = value; }
            }
            string _newSecondFlag;
            public string newSecondFlag
            {
                get { return _newSecondFlag; }
                set { _newSecondFlag = value; }
            }
        }
        /// <summary>
        /// In WaveData, haveWaveData is set on its own and is not derived from wave_list. A true
        /// flag does not prove that wave_list is non-null or non-empty, so check the list before
        /// iterating it.
        /// </summary>
        public struct WaveData
        {
            public bool SetValueSuccess;
            bool _bHWD;
            public bool haveWaveData
            {
                get { return _bHWD; }
                set { _bHWD = value; }
            }
            GuidInfo _gi;
            public GuidInfo guidInfo
            {
                get { return _gi; }
                set { _gi = value; }
            }
            List<WaveStruct> _wl;
            public List<WaveStruct> wave_list
            {
                get { return _wl; }
                set { _wl = value; }
            }
            string _nextSecondFlag;
            public string newSecondFlag
            {
                get { return _nextSecondFlag; }
                set { _nextSecondFlag = value; }
            }
        }

        /// <summary>
        /// DictionaryCloneable&lt;TKey, TValue&gt; is a Dictionary that can deep-copy itself. The
        /// [Serializable] attribute lets the formatter write this subclass, and every key and value
        /// type must also be serializable, or Clone throws SerializationException.
        /// </summary>
        [Serializable]
        public class DictionaryCloneable<TKey, TValue>
            : Dictionary<TKey, TValue>, ICloneable
        {
            /// <summary>
            /// The parameterless constructor creates an empty dictionary with the default comparer,
            /// exactly like a plain Dictionary.
            /// </summary>
            public DictionaryCloneable()
                : base()
            {
            }

            /// <summary>
            /// The formatter calls this serialization constructor while rebuilding the copy;
            /// without it Deserialize cannot construct this subclass. It passes the saved entries
            /// and comparer through to Dictionary's own restore logic.
            /// </summary>
            public DictionaryCloneable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }
            /// <summary>
            /// Clone returns a deep copy by writing the whole dictionary to memory and reading it
            /// back. Keys and values come back as new objects, so changing a mutable value in the
            /// copy does not touch the original. The result is typed object and has to be cast back
            /// to DictionaryCloneable&lt;TKey, TValue&gt;.
            /// </summary>
            public object Clone()
            {
                // The Clone streaming context is handed to serialization callbacks and
                // ISerializable objects, which can tell from it that this is a copy and not a
                // save. No surrogate selector is used.
                BinaryFormatter Formatter = new BinaryFormatter(null,
                    new StreamingContext(StreamingContextStates.Clone));
                MemoryStream stream = new MemoryStream();
                Formatter.Serialize(stream, this);
                // After Serialize the stream position is at the end. Without rewinding,
                // Deserialize would find no data and throw.
                stream.Position = 0;
                object clonedObj = Formatter.Deserialize(stream);
                stream.Close();
                return clonedObj;
            }
        }

        /// <summary>
        /// WaveStruct is marked [Serializable] so that it, and lists of it, can pass through the
        /// binary copy used by DictionaryCloneable.Clone.
        /// </summary>
        [Serializable]
        public struct WaveStruct
        {
            public NET_PHYSIOLOGY_WAVES_TYPE WaveName_e { get; set; }
            public int Gain_i { get; set; }
            public int Speed_i { get; set; }
            public int Bits_i { get; set; }
            public int Len_i { get; set; }
            public string wave_base64 { get; set; }
        }

        /// <summary>
        /// GuidInfo identifies one device and patient in every decoded message. Its Guid_Data1 to
        /// Guid_Data4 parts have the shapes of System.Guid's parts: an int, two 16-bit numbers and
        /// a byte array. All other members are plain get/set pairs over private fields.
        /// </summary>
        public struct GuidInfo
        {
            public bool SetValueSuccess;
            string _ip;
            public string DiviceIP
            {
                get { return _ip; }
                set { _ip = value; }
            }

            int _logicDeviceid;
            public int LogicDeviceid
            {
                get { return _logicDeviceid; }
                set { _logicDeviceid = value; }
            }

            int _guidData1;
            public int Guid_Data1
            {
                get { return _guidData1; }
                set { _guidData1 = value; }
            }

            UInt16 _guidData2;
            public UInt16 Guid_Data2
            {
                get { return _guidData2; }
                set { _guidData2 = value; }
            }

            UInt16 _gData3;
            public UInt16 Guid_Data3
            {
                get { return _gData3; }
                set { _gData3 = value; }
            }

            /// <summary>
            /// Guid_Data4 is an array, so copying a GuidInfo copies only the reference. Both copies
            /// then share one byte array, and writing into it through either copy is seen by both.
            /// </summary>
            byte[] _gData4;
            public byte[] Guid_Data4
            {
                get { return _gData4; }
                set { _gData4 = value; }
            }

            string _pSurName;
            public string PSurName
            {
                get { return _pSurName; }
                set { _pSurName = value; }
            }

            string _dname;
            public string DName
            {
                get { return _dname; }
                set { _dname = value; }
            }

            int _patientType;
            public int PatientType
            {
                get { return _patientType; }
                set { _patientType = value; }
            }

            int _sex;
            public int Sex
            {
                get { return _sex; }
                set { _sex = value; }
            }

            int _netDeviceid;
            public int NetDeviceid
            {
                get { return _netDeviceid; }
                set { _netDeviceid = value; }
            }
        }

        #region New For ParaConfig

        /// <summary>
        /// IBPParas, Co2Scale, Anesthetic and IBPMakrs are small value types embedded in
        /// ParaConfig. Each holds the few fields of one configuration option.
        /// </summary>
        public struct IBPParas
        {
            public NET_IBP_MARK mark { get; set; }
            public int Scale_ud { get; set; }
            public float ScaleLower { get; set; }
            public float ScaleHigh { get; set; }
        }
        public struct Co2Scale
        {
            public NET_PHYSIOLOGY_WAVES_TYPE waveType { get; set; }
            public NET_CO2_SCALE_TYPE ScaleType { get; set; }
            public NET_SCALE_MODE scaleMode { get; set; }
            public float sacle_1 { get; set; }
            public float sacle_2 { get; set; }
        }
        public struct Anesthetic
        {
            /// <summary>
            /// count is stored separately from main and second, so it alone says how many of the
            /// two agents are meaningful.
            /// </summary>
            public int count { get; set; }
            public NET_AG_ANESTHETIC main { get; set; }
            public NET_AG_ANESTHETIC second { get; set; }
        }
        public struct IBPMakrs
        {
            public NET_IBP_MARK mark { get; set; }
            public NET_IBP_MARK markCflict { get; set; }
        }

        /// <summary>
        /// NetIbpScaleNew gives three scale points (top, bottom, middle) for one wave type. Nothing
        /// here enforces their order.
        /// </summary>
        public struct NetIbpScaleNew
        {
            public NET_PHYSIOLOGY_WAVES_TYPE WaveType;
            public float ScaleTop;
            public float ScaleBot;
            public float ScaleMed;
        }

        /// <summary>
        /// NetNibpMeasureTimeDescStruct describes one NIBP interval. Type chooses between a listed
        /// option and a user-defined time, and it is stored beside both Index and TimeEx.
        /// </summary>
        public struct NetNibpMeasureTimeDescStruct
        {
            public NET_NIBP_MEASURE_TIME_TYPE Type;
            public UInt16 Index;
            public UInt32 TimeEx;
        }

        /// <summary>
        /// PhaseCount is independent of PhaseArray.Count, and PhaseArray is null in a default
        /// value.
        /// </summary>
        public struct NibpSequenceCountRStruct
        {
            public int PhaseCount;
            public List<int> PhaseArray;
        }

        /// <summary>
        /// NibpSPRangeStruct pairs each count with its list: ModeCount with ModeList, TimesCount
        /// with TimesArray and IntervalCount with IntervalArray. The counts are separate 16-bit
        /// fields, and nothing here keeps them equal to the list lengths.
        /// </summary>
        public struct NibpSPRangeStruct
        {
            public UInt16 PhaseIndex;
            public UInt16 ModeCount;
            public List<UInt16> ModeList;
            public UInt16 TimesCount;
            public List<UInt16> TimesArray;
            public UInt16 IntervalCount;
            public List<NetNibpMeasureTimeDescStruct> IntervalArray;
            public byte[] Reserved;
        }

        /// <summary>
        /// PhaseRangeCount is separate from PhaseRangeArray.Count in the same way as the counts
        /// above.
        /// </summary>
        public struct NetNibpSPRArrayStruct
        {
            public int PhaseRangeCount;
            public List<NibpSPRangeStruct> PhaseRangeArray;
        }

        #endregion
        /// <summary>
        /// In a default OnlineState, OnlineTime is DateTime.MinValue and Online is false, so an
        /// unset value reads as offline.
        /// </summary>
        public struct OnlineState
        {
            public bool SetValueSuccess;
            public DateTime OnlineTime;
            public bool Online;
            GuidInfo _gin;
            public GuidInfo guidInfo
            {
                get { return _gin; }
                set { _gin = value; }
            }
        }
        /// <summary>
        /// ParaConfig holds one decoded configuration message. Its struct-typed members (IbpParas,
        /// IbpMarks, co2Scale, anesthetic, IbpScaleNew, nibpSCRStruct, nibpSPRArrayStruct) are
        /// copied with it. Its class-typed members (nibpMTDStruct, netNibpSPArrayStruct,
        /// functionConfigArrayStruct) are null in a default value and shared between copies.
        /// </summary>
        public struct ParaConfig
        {
            public bool SetValueSuccess;

            GuidInfo _gin;
            public GuidInfo guidInfo
            {
                get { return _gin; }
                set { _gin = value; }
            }

            NET_PROTOCOL_COMMAND_ID _cmdid;
            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmdid; }
                set { _cmdid = value; }
            }

            /// <summary>
            /// enumStrKey and enumStrValue carry a configuration item as strings, so a consumer can
            /// parse them against the enum named by the message's command.
            /// </summary>
            string _enumKey;
            public string enumStrKey
            {
                get { return _enumKey; }
                set { _enumKey = value; }
            }
            string _enumValue;
            public string enumStrValue
            {
                get { return _enumValue; }
                set { _enumValue = value; }
            }

            /// <summary>
            /// 20200701 new 设置NIBP时间间隔的
            /// </summary>
            public int NIBPIntervalTime { get; set; }

            /// <summary>
            /// 20200726 add NIBP的测量模式
            /// </summary>
            public NET_NIBP_MEASURE_MODE MEASURE_MODE { get; set; }

            public IBPParas IbpParas;
            public IBPMakrs IbpMarks;
            public Co2Scale co2Scale;
            public Anesthetic anesthetic;

            public NetIbpScaleNew IbpScaleNew;

            public NET_PPV_FROM_SOURCE PPV_FROM_SOURCE;
            /// <summary>
            /// nibpMTDStruct is a class, so two ParaConfig copies point at the same NibpMTDStruct,
            /// and a change made through one is visible through the other.
            /// </summary>
            public NibpMTDStruct nibpMTDStruct;
            public NibpSequenceCountRStruct nibpSCRStruct;
            public NetNibpSPRArrayStruct nibpSPRArrayStruct;
            public NetNibpSPArrayStruct netNibpSPArrayStruct;
            public NetFunctionConfigArrayStruct functionConfigArrayStruct;

        }

        /// <summary>
        /// NetFunctionConfigArrayStruct and NetFunctionConfigStruct are classes. An instance starts
        /// with ArrayCount 0 and FunctionArray null until it is filled.
        /// </summary>
        public class NetFunctionConfigArrayStruct
        {
            public int ArrayCount;
            public List<NetFunctionConfigStruct> FunctionArray;
        }

        public class NetFunctionConfigStruct
        {
            /// <summary>
            /// Type and State are raw 16-bit numbers; for NIBP and ECG the type values come from
            /// NET_NIBP_MEASURE_FUNCTION_TYPE and NET_ECG_FUNCTION_TYPE.
            /// </summary>
            public UInt16 Type;
            public UInt16 State;
        }

        /// <summary>
        /// 测量序列部分
        /// </summary>
        public class NetNibpSPArrayStruct
        {
            /// <summary>
            /// CurPhaseCount and ArrayCount are stored apart from PhaseArray, whose length is not
            /// checked against either of them.
            /// </summary>
            public int CurPhaseCount;
            public int ArrayCount;
            public List<NetNibpSequencePhaseStruct> PhaseArray;
        }

        /// <summary>
        /// NetNibpSequencePhaseStruct is a class that embeds an Interval struct, so reading
        /// Interval gives a copy, while assigning through the phase object changes it in place.
        /// </summary>
        public class NetNibpSequencePhaseStruct
        {
            public UInt16 PhaseIndex;
            public NET_NIBP_SEQUENCE_MODE Mode;
            public UInt16 Times;
            public NetNibpMeasureTimeDescStruct Interval;
            public byte[] Reserved; // reserved bytes for align
        }

        /// <summary>
        /// NibpMTDStruct holds the current interval in CurTimeEx together with the list of
        /// selectable intervals in TimeExArray. MEASURE_MODE defaults to NET_NIBP_MANUAL (0).
        /// </summary>
        public class NibpMTDStruct
        {
            public NET_NIBP_MEASURE_MODE MEASURE_MODE { get; set; }

            public NetNibpMeasureTimeDescStruct CurTimeEx;
            public List<NetNibpMeasureTimeDescStruct> TimeExArray;
        }


        /// <summary>
        /// 心电图数据
        /// </summary>
        public struct EcgClinicDataArray
        {
            /// <summary>
            /// EcgClinicDataArray carries stored ECG data. It has both a GuidInfo and a separate
            /// GUID byte array, each set on its own. EcgClinicDataList is null until a payload is
            /// assigned.
            /// </summary>
            public bool SetValueSuccess;
            GuidInfo _gin;
            public String RemainBase64; //由于是拼接的，所以页面显示上可能要截取
            public GuidInfo guidInfo
            {
                get { return _gin; }
                set { _gin = value; }
            }

            NET_PROTOCOL_COMMAND_ID _cmd_id;
            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmd_id; }
                set { _cmd_id = value; }
            }
            public byte[] GUID;
            byte[] _ecgclinicDataList;
            public byte[] EcgClinicDataList
            {
                get
                {
                    return _ecgclinicDataList;
                }
                set
                {
                    _ecgclinicDataList = value;
                }
            }
        }


        /// <summary>
        /// 下发静态参数报警上下限
        /// </summary>
        public struct NetAlarmConfigRangeArray
        {
            /// <summary>
            /// NetAlarmConfigRangeArray holds the static alarm ranges for one patient type.
            /// ArrayCount is unsigned and separate from ParamAlarm.Length.
            /// </summary>
            public bool SetValueSuccess;

            GuidInfo _gin;
            public GuidInfo guidInfo
            {
                get { return _gin; }
                set { _gin = value; }
            }

            NET_PROTOCOL_COMMAND_ID _cmd_id;
            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmd_id; }
                set { _cmd_id = value; }
            }

            public Byte[] GUID;
            public int PatientType;
            public UInt32 ArrayCount;
            public NetOneParamAlarmConfig[] ParamAlarm;
        }

        /// <summary>
        /// NetOneParamAlarmConfig gives one parameter's alarm range with a lower and upper float
        /// and unsigned Interval and Step values. ParamType is a raw 16-bit number.
        /// </summary>
        public struct NetOneParamAlarmConfig
        {
            public UInt16 ParamType;
            public float Lower;
            public float Upper;
            public UInt32 Interval;
            public UInt32 Step;
        }

        /// <summary>
        /// 下发动态参数报警上下限
        /// </summary>
        public struct NetVent_Am_Scale
        {
            /// <summary>
            /// NetVent_Am_Scale carries one scale setting. op_id is the raw option number and
            /// op_EnumName is its name as text, so the two can be checked against each other.
            /// </summary>
            public bool SetValueSuccess;

            GuidInfo _gin;
            public GuidInfo guidInfo
            {
                get { return _gin; }
                set { _gin = value; }
            }

            NET_PROTOCOL_COMMAND_ID _cmd_id;
            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmd_id; }
                set { _cmd_id = value; }
            }

            public ushort op_id;
            string _op_EnumName;
            public string op_EnumName
            {
                get { return _op_EnumName; }
                set { _op_EnumName = value; }
            }
            public NET_PHYSIOLOGY_WAVES_TYPE WaveType;
            public float ScaleTop;
            public float ScaleBot;
            public float ScaleMed;
            public int AM_ANESTHETIC;
            /// <summary>
            /// AmCo2Atmospheric is stored beside the scale fields and is not derived from them.
            /// </summary>
            public float AmCo2Atmospheric;
        }

        #region 生理报警

        /// <summary>
        /// 报警信息：生理参数报警：参数报警 0x02 
        /// </summary>
        public struct PhysiologyAlarm
        {
            /// <summary>
            /// PhysiologyAlarm is the per-parameter alarm report. Time is kept as a string, not a
            /// DateTime, and ArrayCount is a separate unsigned count alongside the ParamAlarm
            /// array.
            /// </summary>
            public bool SetValueSuccess;
            GuidInfo _gi;
            public GuidInfo guidInfo
            {
                get { return _gi; }
                set { _gi = value; }
            }

            NET_PROTOCOL_COMMAND_ID _cmd_id;
            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmd_id; }
                set { _cmd_id = value; }
            }
            public String Time;

            UInt32 _ac;
            public UInt32 ArrayCount
            {
                get { return _ac; }
                set { _ac = value; }
            }
            public NetParamAlarmStruct[] ParamAlarm;
        }

        /// <summary>
        /// 报警信息：生理参数报警ByParams：参数报警 0x03 
        /// </summary>
        public struct PhysiologyAlarmParas
        {
            /// <summary>
            /// PhysiologyAlarmParas is the alarm report that comes with parameter values and waves.
            /// The alarm type arrives three ways: as the enum PhyAlarmType, as text in
            /// AlarmType_EnumName and as the raw AlarmType_value.
            /// </summary>
            public bool SetValueSuccess;
            GuidInfo _gi;
            public GuidInfo guidInfo
            {
                get { return _gi; }
                set { _gi = value; }
            }

            NET_PROTOCOL_COMMAND_ID _cmd_id;
            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmd_id; }
                set { _cmd_id = value; }
            }
            public String Time;

            UInt32 _ac;
            public UInt32 ArrayCount
            {
                get { return _ac; }
                set { _ac = value; }
            }

            public NET_PHYSIOLOGY_ALARM_TYPE PhyAlarmType;
            public string AlarmType_EnumName;
            public ushort AlarmType_value;
            public ushort Random;
            public NetAlarmParamValStruct[] AlarmParamValue;
            public NetAlarmWaveStruct[] AlarmWaves;

        }

        /// <summary>
        /// NetParamAlarmStruct is one parameter alarm, with its own SetValueSuccess flag so that
        /// each array entry can be marked as filled on its own.
        /// </summary>
        public struct NetParamAlarmStruct
        {
            public NET_PHYSIOLOGY_ALARM_TYPE PhyAlarmType;
            public string AlarmType_EnumName;
            public ushort AlarmType_value;
            public float ParamVal;
            public ushort Random;
            public NET_ALARM_SWITCH OnOff;
            public bool SetValueSuccess;
        }

        public struct NetAlarmParamValStruct
        {
            public UInt16 ParamType;
            public float Value;
        }

        /// <summary>
        /// NetAlarmWaveStruct holds a wave attached to an alarm. Len is stored separately from
        /// WaveStringBase64, and the waveform travels as text.
        /// </summary>
        public struct NetAlarmWaveStruct
        {
            public NET_PHYSIOLOGY_WAVES_TYPE WaveType;
            public UInt16 TimeScale;
            public byte Gain;
            public UInt16 Len;
            public string WaveStringBase64;
        }

        #endregion

        /// <summary>
        /// 生理模块信息  20200614
        /// </summary>
        public struct NetModuleInfo
        {
            /// <summary>
            /// NetModuleInfo holds one module's configuration as text with its declared length. Len
            /// is not checked against ConfigStr.Length.
            /// </summary>
            public NET_PARAMETR_MODULE_TYPE ModuleType { get; set; }
            public int Len { get; set; }
            public String ConfigStr { get; set; }
        }

        /// <summary>
        /// 报警内容展示器  20200615
        /// </summary>
        public struct NetAlarmDescsInfo
        {
            /// <summary>
            /// NetAlarmDescsInfo holds a batch of alarm descriptions. DataNum, CurrentIndex,
            /// AlarmDescsNum and CurrentDescsNum are separate 16-bit counters, and
            /// AlarmDescStructList is null until a list is assigned.
            /// </summary>
            public bool SetValueSuccess;
            GuidInfo _gi;
            public GuidInfo guidInfo
            {
                get { return _gi; }
                set { _gi = value; }
            }

            NET_PROTOCOL_COMMAND_ID _cmd_id;
            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmd_id; }
                set { _cmd_id = value; }
            }

            UInt16 _dn;
            public UInt16 DataNum
            {
                get { return _dn; }
                set { _dn = value; }
            }

            UInt16 _ci;

            public UInt16 CurrentIndex
            {
                get { return _ci; }
                set { _ci = value; }
            }

            UInt16 _adn;
            public UInt16 AlarmDescsNum
            {
                get { return _adn; }
                set { _adn = value; }
            }
            UInt16 _cdn;

            public UInt16 CurrentDescsNum
            {
                get { return _cdn; }
                set { _cdn = value; }
            }

            List<NetAlarmDescStruct> _adsl;
            public List<NetAlarmDescStruct> AlarmDescStructList
            {
                get
                {
                    return _adsl;
                }

                set
                {
                    _adsl = value;
                }
            }
        }

        /// <summary>
        /// NetAlarmDescStruct describes one alarm entry. Its start and end times are strings, and
        /// its type, level and lock status are raw 16-bit numbers.
        /// </summary>
        public struct NetAlarmDescStruct
        {
            public String TimeStart { get; set; }
            public String TimeEnd { get; set; }
            public UInt16 AlarmType { get; set; }
            public UInt16 Type { get; set; }
            public UInt16 Level { get; set; }
            public UInt16 LockStattus { get; set; }
            public String Unused { get; set; }
        }

        /// <summary>
        /// 评分数据类 201124
        /// </summary>
        public struct ScoreResultClass
        {
            /// <summary>
            /// ScoreResultClass carries a list of scores for one device. Its guidInfo is a public
            /// field, so it can be changed in place, unlike the property-wrapped GuidInfo of most
            /// other structs here.
            /// </summary>
            public GuidInfo guidInfo;
            NET_PROTOCOL_COMMAND_ID _cmd_id;
            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmd_id; }
                set { _cmd_id = value; }
            }

            public List<ScoreStruct> ScoreList;

            public String Time;
            public bool SetValueSuccess;

        }

        public struct ScoreStruct
        {
            /// <summary>
            /// ScoreStruct is one score record. UUID and ScoreTime are strings. NewPatient and the
            /// two NET_SCORE_PARAM_TYPE-keyed maps are null unless they are assigned.
            /// </summary>
            public string UUID;
            ///<summary>
            ///Tips:This packet always contain two patients. The first one is the Patient who performed the scale and the second one is the eldeLy people. 
            ///If you don't input age or the scale doesn't need it, the age will be 0. 
            ///</summary> 
            public Dictionary<ushort, PatientExtnUserDefined> NewPatient;
            /// <summary>
            /// ScoreType picks EWS, NEWS or MEWS, and its default value 0 is NET_SCORE_TYPE_EWS.
            /// </summary>
            public NET_SCORE_TYPE ScoreType { get; set; }

            /// <summary>
            /// 下午 3:42 2020/11/24 针对输入参数设立的Key键值对
            /// </summary>
            public Dictionary<NET_SCORE_PARAM_TYPE, PatientExtnUserDefined> ScoreParamInput { get; set; }

            /// <summary>
            /// 下午 3:42 2020/11/24 针对输出参数设立的Key键值对
            /// </summary>
            public Dictionary<NET_SCORE_PARAM_TYPE, PatientExtnUserDefined> ScoreParamResult { get; set; }


            /// <summary>
            /// 输入参数4分保留，只要下位机不发不创建key，可能为null
            /// </summary> 
            public Dictionary<UInt32, float> ParamInput { get; set; }
            /// <summary>
            /// 输出结果数组
            /// </summary> 
            public Dictionary<UInt32, float> ParamResult { get; set; }

            /// <summary>
            /// ReservedBuff is kept as a string so that reserved bytes can travel unchanged.
            /// </summary>
            public string ReservedBuff { get; set; }

            public string ScoreTime { get; set; }
        }






        /// <summary>
        /// DicTypeClass is a general result holder for dictionary-shaped messages: string pairs in
        /// dataDic, raw configuration text in sConfig, module entries in moduleInfoDic and WiFi
        /// settings. Key_EnumeType holds the System.Type of the enum that the keys belong to, so a
        /// consumer can turn key strings back into enum values.
        /// </summary>
        public struct DicTypeClass
        {
            public GuidInfo guidInfo;
            System.Text.StringBuilder _sBuilder;
            public System.Text.StringBuilder sConfig
            {
                get { return _sBuilder; }
                set { _sBuilder = value; }
            }
            NET_PROTOCOL_COMMAND_ID _cmd_id;
            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmd_id; }
                set { _cmd_id = value; }
            }
            Type _type;
            public Type Key_EnumeType
            {
                get { return _type; }
                set { _type = value; }
            }
            string _vt;
            public string Value_Type
            {
                get { return _vt; }
                set { _vt = value; }
            }


            Dictionary<string, string> _data;
            public Dictionary<string, string> dataDic
            {
                get { return _data; }
                set { _data = value; }
            }
            public String Time;

            List<NetModuleInfo> _info;
            public List<NetModuleInfo> moduleInfoDic
            {
                get { return _info; }
                set { _info = value; }
            }

            /// <summary>
            /// wifiset and wifiExtra are classes, so copying a DicTypeClass shares the same
            /// settings objects.
            /// </summary>
            public NetWifiSetting wifiset;
            public NetWifiExtraConfig wifiExtra;
            public bool SetValueSuccess; 
        }

        /// <summary>
        /// 自定义患者信息拓展 20200806
        /// </summary>

        public struct PatientUserDefined
        {
            /// <summary>
            /// PatientUserDefined carries the extended patient items as a list of maps keyed by
            /// 16-bit item type, plus a map of packet states. Both are null until assigned.
            /// </summary>
            public GuidInfo guidInfo;
            NET_PROTOCOL_COMMAND_ID _cmd_id;
            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmd_id; }
                set { _cmd_id = value; }
            }

            public Dictionary<int, int> Patient_Result_Extn_PacketState;
            public List<Dictionary<ushort, PatientExtnUserDefined>> UserDefinedItems;

            public bool SetValueSuccess;
        }

        /// <summary>
        /// PatientExtnUserDefined is a class, so one item object can be placed in several maps and
        /// any change to it shows everywhere. Its fields are public and can be changed after
        /// construction.
        /// </summary>
        public class PatientExtnUserDefined
        {
            public ushort PatExtnUserType;
            public string StrBuff;
            public FIELD_TYPE ValueType;
            public PRECISION_NUM ValuePrecision;
            public String ValueBuff;
            public string UnitBuff;
            public string ReservedBuff;

            /// <summary>
            /// The parameterless constructor leaves every string null and both enum fields at their
            /// zero members (TEXT and INTEGER_DIGIT).
            /// </summary>
            public PatientExtnUserDefined()
            {

            }

            /// <summary>
            /// This form sets only the item type and the value. The label, unit and reserved text
            /// stay null, and the type and precision stay TEXT and INTEGER_DIGIT.
            /// </summary>
            public PatientExtnUserDefined(ushort patExtnUserType, string valueBuff)
            {
                this.PatExtnUserType = patExtnUserType;
                this.ValueBuff = valueBuff;
            }
            /// <summary>
            /// This form fills every field. reservedBuff defaults to an empty string, so
            /// ReservedBuff is never null when this constructor is used.
            /// </summary>
            public PatientExtnUserDefined(ushort patExtnUserType, string strBuff, String valueBuff, string unitBuff, FIELD_TYPE valueType,
                PRECISION_NUM valuePrecision, string reservedBuff = "")
            {
                this.PatExtnUserType = patExtnUserType;
                this.ValueBuff = valueBuff;
                this.StrBuff = strBuff;
                this.UnitBuff = unitBuff;
                this.ValueType = valueType;
                this.ValuePrecision = valuePrecision;
                this.ReservedBuff = reservedBuff;
            }
        }  

        /// <summary>
        /// 被动式监控 数据帧 202303069
        /// 使用患者信息查询应答帧格式类似
        /// </summary>
        public struct PointDataUserDefined
        {
            /// <summary>
            /// PointDataUserDefined is one passive-monitoring record. Pinfo and SubP are embedded
            /// structs copied with it, PointParas maps 16-bit parameter ids to their values, and
            /// UserDefinedDatas and NewPatient carry the extra items.
            /// </summary>
            public GuidInfo guidInfo;
            NET_PROTOCOL_COMMAND_ID _cmd_id;
            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmd_id; }
                set { _cmd_id = value; }
            }

            public String UUID;
            public Patient Pinfo;          
            public SubjoinPatient SubP;
            public Dictionary<ushort, PointDataValue> PointParas;
            public String Time;
            public NET_MANUAL_CONFIRM FlagManualConfirm; 
            /// <summary>
            /// 用户自定义数据
            /// 包括数据名称、数据值、数据类型、显示精度、单位等。
            /// 丰富与扩展下位机CMS通信数据。下位机应将待传输的测量数据，报警参数及报警事件等数据，
            /// 发送至CMS，CMS上位机通过数据类型信息，对数据进行解析，并可生成预制或者自定义报表
            /// </summary>
            public List<CustomizedDataStruct> UserDefinedDatas;

            //20200806add 患者信息拓展结构存储 类似于patientextnuserdefined
            public Dictionary<ushort, PatientExtnUserDefined> NewPatient;
            public bool SetValueSuccess;
        }

        /// <summary>
        /// 被动式数据显示存储 prcDataStorageActiveAction.cs和prcQueryDataStoragePassiveAction.cs使用2023021601
        /// guidinfo,cmdid,time,SetValueSuccess之外的array，以补充c/C#历史原因
        /// </summary>
        public struct PointMonitorData
        {
            /// <summary>
            /// PointMonitorData wraps a list of PointDataUnit records for one device. DataList is
            /// null in a default value.
            /// </summary>
            public GuidInfo guidInfo;
            NET_PROTOCOL_COMMAND_ID _cmd_id;
            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmd_id; }
                set { _cmd_id = value; }
            }
            public List<PointDataUnit> DataList;
            public bool SetValueSuccess;
        }

        /// <summary>
        /// 查询ID20上位机升级状态
        /// </summary>
        public struct IT20UpdateState
        {
            /// <summary>
            /// IT20UpdateState reports the update progress: fileSerial and packetSerialInFile are
            /// plain ints with no range checks.
            /// </summary>
            public bool SetValueSuccess;
            GuidInfo _gi;
            public GuidInfo guidInfo
            {
                get { return _gi; }
                set { _gi = value; }
            }
            NET_PROTOCOL_COMMAND_ID _cmdId;

            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmdId; }
                set { _cmdId = value; }
            }
            int _fileSerial;
            public int fileSerial
            {
                get { return _fileSerial; }
                set { _fileSerial = value; }
            }
            int _packetSerialInFile;
            public int packetSerialInFile
            {
                get { return _packetSerialInFile; }
                set { _packetSerialInFile = value; }
            }
        }
        /// <summary>
        /// The three members, 0 to 2, name the parts of an alarm voice configuration by position.
        /// </summary>
        public enum enumAlarmVoiceStateConfig
        {
            CurTimeEx = 0,
            TimeExCount = 1,
            TimeExArray = 2,

        }

        /// <summary>
        /// multiSetOBJ&lt;T&gt; is one child setting inside a multi-part ParasSetting request. The
        /// child id says what the childPara map holds, and that map is null until assigned.
        /// </summary>
        public struct multiSetOBJ<T>
        {
            public ushort cmdTypeChild;
            public Dictionary<int, T> childPara;
        }

        #region AlarmPara
        /// <summary>
        /// AlarmPara carries the alarm settings of one device. Key_EnumeName names the enum that
        /// the entries belong to, and mData holds one NetAlarmStrcut per parameter.
        /// </summary>
        public struct AlarmPara
        {
            public bool SetValueSuccess;

            GuidInfo _gin;
            public GuidInfo guidInfo
            {
                get { return _gin; }
                set { _gin = value; }
            }

            string _eName;
            public string Key_EnumeName
            {
                get { return _eName; }
                set { _eName = value; }
            }

            NET_PROTOCOL_COMMAND_ID _cmdId;

            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmdId; }
                set { _cmdId = value; }
            }

            NetAlarmStrcut[] _mData;

            public NetAlarmStrcut[] mData
            {
                get { return _mData; }
                set { _mData = value; }
            }
        }

        /// <summary>
        /// In NetAlarmStrcut, ParamType is a string here, unlike the 16-bit ParamType of
        /// NetOneParamAlarmConfig. Level and Switch default to NET_ALARM_LEVEL_LOW and
        /// NET_ALARM_DISABLED.
        /// </summary>
        public struct NetAlarmStrcut
        {
            public string ParamType;
            public NET_ALARM_LEVEL Level;
            public NET_ALARM_SWITCH Switch;
            public float Lower;
            public float Upper;
            public string AlarmStr;
            public bool SetValueSuccess;
        }

        #endregion

        /// <summary>
        /// NetTimeStruct splits a time into 16-bit parts. The constructor fills them from the
        /// current local time.
        /// </summary>
        public class NetTimeStruct
        {
            public UInt16 Year;
            public UInt16 Month;
            public UInt16 Day;
            public UInt16 Hour;
            public UInt16 Minute;
            public UInt16 Second;
            public UInt16 Week;
            public NetTimeStruct()
            {
                // DateTime.Now is read once into now, so all fields come from the same instant.
                // Reading it separately for each field could mix two seconds, or two days around
                // midnight.
                DateTime now = DateTime.Now;
                Year = (UInt16)now.Year;
                Month = (UInt16)now.Month;
                Day = (UInt16)now.Day;
                Hour = (UInt16)now.Hour;
                Minute = (UInt16)now.Minute;
                Second = (UInt16)now.Second;
                // DayOfWeek counts Sunday as 0 up to Saturday as 6, so Week is 0 on Sunday and 3
                // on Wednesday.
                Week = (UInt16)now.DayOfWeek;
            }
        }

        /// <summary>
        /// NetCoMeasureResult holds one CO measurement. Its date is kept as a string with a
        /// separate week number, and Len is stored beside array and is not checked against
        /// array.Length.
        /// </summary>
        public struct NetCoMeasureResult
        {
            public bool SetValueSuccess;

            GuidInfo _gin;
            public GuidInfo guidInfo
            {
                get { return _gin; }
                set { _gin = value; }
            }

            String dt;
            public String _datetime
            {
                get { return dt; }
                set { dt = value; }
            }
            int _week;
            public int week
            {
                get { return _week; }
                set { _week = value; }
            }
            Single co;
            public Single Co
            {
                get { return co; }
                set { co = value; }
            }
            Single ci;
            public Single Ci
            {
                get { return ci; }
                set { ci = value; }
            }
            Single tb;
            public Single TB
            {
                get { return tb; }
                set { tb = value; }
            }
            Single ti;
            public Single TI
            {
                get { return ti; }
                set { ti = value; }
            }
            Single bsa;
            public Single BSA
            {
                get { return bsa; }
                set { bsa = value; }
            }
            UInt16 sample;
            public UInt16 Sample
            {
                get { return sample; }
                set { sample = value; }
            }

            UInt16 _len;
            public UInt16 Len
            {
                get { return _len; }
                set { _len = value; }
            }

            byte[] _array;
            public byte[] array
            {
                get { return _array; }
                set { _array = value; }
            }

        }

        /// <summary>
        /// CO_12LeadResult bundles a CO result and a twelve-lead analysis. Both are structs exposed
        /// through properties, so each read returns a copy, and a change needs the whole value
        /// assigned back.
        /// </summary>
        public struct CO_12LeadResult
        {
            public bool SetValueSuccess;
            GuidInfo _guidinfo;
            public GuidInfo guidInfo
            {
                get { return _guidinfo; }
                set { _guidinfo = value; }
            }
            NET_PROTOCOL_COMMAND_ID _cmdId;

            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmdId; }
                set { _cmdId = value; }
            }

            NetCoMeasureResult _coMeasureResult;

            public NetCoMeasureResult CoMeasureResult
            {
                get { return _coMeasureResult; }
                set { _coMeasureResult = value; }
            }
            NetEcg12LeadAnalysisResult _ecg12LeadResult;
            public NetEcg12LeadAnalysisResult Ecg12LeadResult
            {
                get { return _ecg12LeadResult; }
                set { _ecg12LeadResult = value; }
            }

        }

        /// <summary>
        /// NetPawpResult holds one PAWP result with HR and CVP. ResultType tells a new result
        /// (0x01) from an update, and in a default value it is 0, which matches no named member.
        /// </summary>
        public struct NetPawpResult
        {
            public bool SetValueSuccess;
            GuidInfo _guidinfo;
            public GuidInfo guidInfo
            {
                get { return _guidinfo; }
                set { _guidinfo = value; }
            }
            NET_PROTOCOL_COMMAND_ID _cmdId;

            public NET_PROTOCOL_COMMAND_ID CmdId
            {
                get { return _cmdId; }
                set { _cmdId = value; }
            }

            public String Time;

            public float Pawp;

            public float Hr;

            public float Cvp;

            public NET_PAWP_RESULT_TYPE ResultType;
        }

        /// <summary>
        /// NetEcg12LeadAnalysisResult holds the twelve-lead analysis figures. ResultCount and
        /// MinnesotaCount are stored beside their arrays, and the arrays stay null until assigned,
        /// so use the counts only together with a length check.
        /// </summary>
        public struct NetEcg12LeadAnalysisResult
        {
            public String _datetime { get; set; }
            public int week { get; set; }
            public UInt32 HrValue { get; set; }
            public UInt32 PRInterPhase { get; set; }
            public UInt32 PWaveInterPhase { get; set; }
            public UInt32 QRSInterPhase { get; set; }
            public UInt32 QTInterPhase { get; set; }
            public UInt32 QTCInterPhase { get; set; }
            public UInt32 PWaveAxis { get; set; }
            public UInt32 TWaveAxis { get; set; }
            public UInt32 QRSAxis { get; set; }
            public float nRV5 { get; set; }
            public float nRV6 { get; set; }
            public float nSV1 { get; set; }
            public float nSV2 { get; set; }
            public UInt32 ResultCount { get; set; }
            public UInt32[] ResultArray { get; set; }
            public UInt32[] ResultLeadArray { get; set; }
            public UInt32 ResultLev { get; set; }

            public UInt32 MinnesotaCount { get; set; }
            public UInt32[] MinnesotaArray { get; set; }
            public UInt32[] MinnesotaLeadArray { get; set; }
            public UInt32 MinnesotaLev { get; set; }

        }

        #region Wifi

        /// <summary>
        /// NetWifiSetting is a class with one instance per setting message. Its SetValueSuccess is
        /// a field while every other member is a property, which matters to code that reflects over
        /// properties only.
        /// </summary>
        public class NetWifiSetting
        {
            public bool SetValueSuccess;
            public String SSIDStr { get; set; }
            public NET_AUTHENTI_MODE AuthentiMode { get; set; }
            public String AuthentiKey { get; set; }
            public Int16 SwitchThresholdValue { get; set; }
            public NET_ON_OFF SwitchThreshold { get; set; }
            public NET_POWER Power { get; set; }
            public String Ip { get; set; }
            public NET_IP_GET_MODE IpGetMode { get; set; }
            public NET_WIFI_BAND_MODE Band { get; set; }
            public NET_WIFI_IBSS_CHANNEL Channel { get; set; }
        }

        /// <summary>
        /// In NetWifiExtraConfig every member is a property, including SetValueSuccess. region
        /// defaults to 0, which matches no named NET_REGION member, because that enum starts at
        /// 0x01.
        /// </summary>
        public class NetWifiExtraConfig
        {
            public NET_REGION region { get; set; }
            public String eapMethod { get; set; }
            public String eapInnerMethod { get; set; }
            public String eapUserIdentity { get; set; }

            public String eapUserPassword { get; set; }
            public NET_WIFI_5G_CHANNEL channel5G { get; set; }
            public UInt16 sleepInterval { get; set; }
            public UInt16 frameSize { get; set; }
            public UInt16 ctsRts { get; set; }
            public NET_WIFI_BAND_RATE bandRate { get; set; }
            public NET_WIFI_TRANSMISSION_DATARATE dataRate { get; set; }
            public bool SetValueSuccess { get; set; }
        }
        #endregion

        #region Com Base Enum
        /// <summary>
        /// 标志BINARY数据适应的数据格式版本
        /// </summary>
        public enum DataStyle
        {
            /// <summary>
            /// The numbered members jump from 1 to 20 and then count to 27, so the unnumbered last
            /// member is 28.
            /// </summary>
            UnKnow = 0,//Unknow
            CNS_OLD = 1,//CNS低版本报文
            CNS_F14 = 20,//f14之前通讯
            CNS_F15 = 21,//f14之后通讯
            CNS_FTS = 22,//fts之后
            CMS_OLD = 23,//传统CMS通讯
            CMS_New = 24,//新CMS通讯
            GateWay = 25,//UDP homu communication 20200122
            GateWayExpert = 26,//UDP homu communication 20200122
            FECG = 27,//FHR-ECG
            Obstetrics,//产科485监护
        }

        /// <summary>
        /// PATIENT_SOURCE values 0 to 2 say where patient data came from, and the default 0 is
        /// Monitor.
        /// </summary>
        public enum PATIENT_SOURCE
        {
            Monitor = 0,
            CMS = 1,
            HIS = 2,
        }

        /// <summary>
        /// OperatorVerifKey holds positions 0 to 4 used as keys for the fields of an operator
        /// check.
        /// </summary>
        public enum OperatorVerifKey
        {
            result = 0,
            name = 1,
            surname = 2,
            password = 3,
            pwlength = 4,
        }

        /// <summary>
        /// The query types 0 to 8 are consecutive, so a value outside that range is not a known
        /// type.
        /// </summary>
        public enum PATIENT_INFO_QUERY_TYPE
        {
            PatientID = 0,
            VisitID = 1,
            Department = 2,
            AdmintTime = 3,
            MPI = 4,
            DOB = 5,
            PatientType = 6,
            AttendingDoctor = 7,
            ReferringDoctor = 8,
        }
        /// <summary>
        /// In PatientCondition, Count and Length are stored as given and are not computed from
        /// Content.
        /// </summary>
        public struct PatientCondition
        {
            public PATIENT_INFO_QUERY_TYPE QueryType;  //查询类型
            public int Count;   // 条件种类
            public int Length;  //条件总长度
            public string Content;  //查询内容
            public string ContentEnd;   //查询内容
        }
        /// <summary>
        /// The package ids 0x01 to 0x06 are explicit, so a new kind must take 0x07 or higher to
        /// keep these values stable.
        /// </summary>
        public enum ROUND_POINT_DATA_PACKAGE_ID
        {
            NET_ROUND_POINT_DATA_NORMALINFO_ID = 0x01,
            NET_ROUND_POINT_DATA_PATIENTINFO_ID = 0x02,
            //扩展客户自定义数据(CMSV3.0版本后使用)
            NET_ROUND_POINT_DATA_ADDPATIENTINFO_ID = 0x03,
            // 20200917 add key which is normal 但是需要提前协商的
            NET_ROUND_POINT_DATA_ADDPATINFO_ID = 0x04,
            NET_ROUND_POINT_DATA_CUSTOMIZED_ID = 0x05,

            //20200806 add
            NET_ROUND_POINT_DATA_EXTNPATINFO_ID = 0x06,
        }
        /// <summary>
        /// PointDataUnit has the same first six data fields as PointDataUserDefined (UUID, Pinfo,
        /// SubP, PointParas, Time, FlagManualConfirm) but no identity, command or extra items. Code
        /// can therefore copy those six fields across one by one.
        /// </summary>
        public struct PointDataUnit
        {
            public String UUID;
            public Patient Pinfo;
            public SubjoinPatient SubP;
            public Dictionary<ushort, PointDataValue> PointParas;
            public String Time;
            public NET_MANUAL_CONFIRM FlagManualConfirm;
        }
        /// <summary>
        /// In PointDataValue, FlagAbnormal defaults to NET_DATA_ABNORMAL (0) and Unit to
        /// NET_UNIT_NONE (0). A value created without setting them reads as abnormal with no unit.
        /// </summary>
        public struct PointDataValue
        {
            public float paraValue;//参数值
            public String timePara;//参数测量时间
            public float Lower;//下限
            public float Upper;//上限
            public NET_IS_ABNORMAL FlagAbnormal;//异常标志
            public NET_UNITS Unit;//单位

            /// <summary>
            /// OtherProperty is a free string map for extra attributes and is null unless assigned.
            /// </summary>
            public Dictionary<string, string> OtherProperty;
        }

        #region ECG Clinic Data 

        /// <summary>
        /// ECGWaveStruct holds four separate byte arrays for one group of wave points; each is null
        /// until filled.
        /// </summary>
        public struct ECGWaveStruct
        {
            public byte[] ECG_I_Wave;
            public byte[] ECG_II_Wave;
            public byte[] ECG_III_Wave;
            public byte[] ECG_V_Wave;
        }


        /// <summary>
        /// EcgClinicData holds a raw ECG packet. Most status fields are single bytes as read, HR is
        /// widened to int and ECGWaveStructs is a list.
        /// </summary>
        public struct EcgClinicData
        {
            public byte ACK;//#01 数据包未出错 #02 数据包出错
            public byte ECGModelNumber;//数据包包含的心电图数据点的数量(2个心电数据点一组) 288:每次发送144个数据点
            public byte dataCmd;//软件的指令类型分为：Logo, Header, Sensor, Normal Data
            public List<ECGWaveStruct> ECGWaveStructs;

            public byte SignalOverstep;

            public byte PACEFlagFirst;
            public byte PACEFflagSecond;
            public byte PACEFlagThird;

            public byte LeadStatus;//Self-defined data
            public int HR;
            public byte ArrhythmiaOneStart;
            public byte ArrhythmiaType;
            public byte StateInfo1_PACESwitch;
            public byte StateInfo1_ArrhythmiaAnalysisSwitch;
            public byte StateInfo1_SystemLead;
            public byte StateInfo1_WorkModeStatus;
            public byte StateInfo1_PType;
            public byte StateInfo2_NarrowSignalAlgorithm;
            public byte StateInfo2_TrapType;
            public byte StateInfo2_HRLead;
            public byte VersionFlag;
            public byte PacketID;
        }

        /// <summary>
        /// LeadInit is -1 so that "no lead chosen" is distinct from LeadI = 0. The others count up
        /// to ElectrodeSock = 8.
        /// </summary>
        public enum ECGLead
        {
            LeadInit = -1,
            LeadI = 0,
            LeadII,
            LeadIII,
            LeadAVR,
            LeadAVL,
            LeadAVF,
            LeadV,
            LeadGND,
            ElectrodeSock
        }

        #endregion
        #endregion
        #region F15定义
        /// <summary>
        /// SoftInfo carries a software version string for one logical device, together with its
        /// GuidInfo.
        /// </summary>
        public struct SoftInfo
        {
            public bool SetValueSuccess;
            public int LogicDeviceid;
            public string DevSoftEdition;
            public GuidInfo GuidInfo;
        }
        /// <summary>
        /// SERVER_TYPE values 0 to 3 are explicit, and the default 0 is CMS.
        /// </summary>
        public enum SERVER_TYPE
        {
            CMS = 0,
            GATEWAY = 1,
            HIS = 2,
            OTHER = 3
        }
        /// <summary>
        /// NullSignal is -1, so a default value (0) reads as ZeroSignal and not as "no signal".
        /// </summary>
        public enum SignalQuantity
        {
            NullSignal = -1,
            ZeroSignal = 0,
            GoodSignal = 1,
            BadSignal = 2,
            OldSignal = 3,
        }
        /// <summary>
        /// UnitC is 0 and UnitF is 1, so a default TempUnit is Celsius.
        /// </summary>
        public enum TempUnit
        {
            UnitC,
            UnitF
        }
        /// <summary>
        /// In UASource, NullSignal is -1 and OFF is 0, like SignalQuantity, so a default value
        /// reads as OFF.
        /// </summary>
        public enum UASource
        {
            NullSignal = -1,
            OFF = 0,
            TOCO = 1,
            IUP = 2
        }
        /// <summary>
        /// US1 = 5 is numbered after FSPO2 = 4, so ordering the members by value does not give US1
        /// before US2.
        /// </summary>
        public enum FHRSource
        {
            NullSignal = -1,
            OFF = 0,
            US2 = 1,
            DECG = 2,
            MECG = 3,
            FSPO2 = 4,
            US1 = 5
        }
        /// <summary>
        /// AlarmUnit starts at 1 and numbers the units differently from NET_UNITS (mmHg is 2 here
        /// and 1 there). Converting between the two needs a mapping, not a cast.
        /// </summary>
        public enum AlarmUnit
        {
            bpm = 1,
            mmHg = 2,
            percent = 3,
            rpm = 4,
            Celsius = 5,
            Fahrenheit = 6,
            KPA = 7
        }

        /// <summary>
        /// The alarm ids 0x01 to 0x08 start at 1, so a default AlarmID of 0 is not a named alarm.
        /// </summary>
        public enum AlarmID
        {
            FHRAlarm = 0x01,
            MHRAlarm = 0x02,
            SPO2Alarm = 0x03,
            SYSAlarm = 0x04,
            DIAAlarm = 0x05,
            MAPAlarm = 0x06,
            RRAlarm = 0x07,
            TempAlarm = 0x08
        }
        /// <summary>
        /// Each value equals the number in its name, and SuspendForever is -1, the only negative
        /// member.
        /// </summary>
        public enum EnumSoundSuspendTime
        {
            Suspend60 = 60,
            Suspend120 = 120,
            Suspend180 = 180,
            SuspendForever = -1,
        }
        /// <summary>
        /// mmHg = 0 makes millimetres of mercury the default NIBPUnit.
        /// </summary>
        public enum NIBPUnit
        {
            mmHg = 0,
            kpa = 1
        }
        /// <summary>
        /// AlarmLevelF14 starts at 1, so default(AlarmLevelF14) is 0 and has no name. It also
        /// differs from NET_ALARM_LEVEL, where the lowest level is 0.
        /// </summary>
        public enum AlarmLevelF14
        {
            Lower = 1,
            Mid = 2,
            High = 3
        }
        /// <summary>
        /// ON is 1 and OFF is 2, so the default 0 is neither.
        /// </summary>
        public enum AlarmSwitchF14
        {
            ON = 1,
            OFF = 2
        }
        #endregion
        #region F14定义
        //报文类型 fts_new
        public enum ProtocolName
        {
            /// <summary>
            /// ProtocolName values 0 to 2 are explicit, with Unknow as the default.
            /// </summary>
            Unknow = 0,
            Protocol485 = 1,
            ProtocolPM = 2
        }

        /// <summary>
        /// Unnumbered members count on from the member declared just before them, and the values do
        /// not have to rise in order. After CMS_SecondFlag = 0x6060 the next members are numbered
        /// again from 0xC8.
        /// </summary>
        public enum FrameStyle
        {
            /// <summary>
            /// 没有波形数据的发生项
            /// </summary>
            NULL = 0,

            #region 参数配置指令 命令标识：0x81 帧类型：0x11--0x3F 

            /// <summary>
            /// “0x81 | 0x11” ：接受患者信息 9版本
            /// </summary>
            CMS_M9PatientInfo = 0x11,

            /// <summary>
            /// “0x81 | 0x12” ：接受M9之后所有指令 9版本
            /// </summary>
            CMS_M9AllData = 0x12,

            /// <summary>
            /// “0x81 | 0x13” : 参数指令，包含：参数机型选择、工作模式及参数、血压参数设置、Alarm 配置等
            /// </summary>
            CMS_PatientExpand = 0x13,

            /// <summary>
            /// “0x81 | 0x22” : 接收生命体征报警指令：主要受以下报警影响： Apnea报警、ECG血氧仪关闭等。
            /// </summary>
            CMS_LifeAlarm = 0x22,

            /// <summary>
            /// “0x81 | 0x1E” : 获取监护仪模块配置信息。
            /// </summary>
            CMS_ModuleConfig = 0x1E,

            /// <summary>
            /// “0x81 | 0x1F” : 技术报警指令
            /// </summary>
            CMS_TechnologyAlarm = 0x1F,

            /// <summary>
            /// “0x81 | 0x20” : 报警开关指令：包含报警限及报警开关配置。
            /// </summary>
            CMS_AlarmSwitch = 0x20,

            /// <summary>
            /// “0x81 | 0x21” : 技术报警扩展
            /// </summary>
            CMS_TechnologyAlarmEX = 0x21,

            /// <summary>
            /// “0x81 | 0x51” : 配置控制指令
            /// </summary>
            CMS_ConfigControl = 0x51,

            /// <summary>
            /// “0x81 | 0x50” : monitorControlViaCMS这个报文：设置监护仪上患者的名字、
            /// 休眠模式、时间校对等。
            /// </summary>
            CMS_MonitorControl = 0x50,

            /// <summary>
            /// 二次数据校准
            /// gateway
            /// </summary>
            CMS_SecondFlag = 0x6060,
            #endregion

            #region 基础指令通讯命令 命令标识：0x80  帧类型：0xC8--xCB
            /// <summary>
            /// “0x80 | 0x08” : 接受485转发指令
            /// </summary>
            FM485 = 0xC8,

            /// <summary>
            ///  “0x80 | 0x32” : 接受患者信息
            /// </summary>
            FMPatientInfo = 0xC9,

            /// <summary>
            ///  “0x80 | 0x33” : 接受增加更新警带指令
            /// </summary>
            FMNote = 0xCA,//修改点29

            /// <summary>
            ///  “0x80 | 0x34” : 接受扩展其它指令
            /// </summary>
            FMZentevik = 0xCB,
            #endregion

            #region 上下线及配置改变指令 命令标识：0x80  帧类型：0xCC--xCF
            /// <summary>
            /// “0x80 | 0x04” : 上线指令：监护仪自动上线 重新定义
            /// </summary>
            Online = 0xCC,

            /// <summary>
            /// “0x80 | 0x05” : 下线指令：监护仪自动下线（当切换成WiFi不能连接时） 重新定义
            /// </summary>
            Disconnect = 0xCD,

            /// <summary>
            /// “0x80 | 0x06” : 模块改变触发重新上线指令 重新定义
            /// </summary>
            ConfigChange = 0xCE,
            #endregion

            #region 解码结果类型
            /// <summary>
            /// These four count on from ConfigChange = 0xCE: PacketPatientWaveInfo is 0xCF, AllData
            /// 0xD0, PatientInfo 0xD1 and Notes 0xD2. A member added after ConfigChange would shift
            /// all four.
            /// </summary>
            PacketPatientWaveInfo,
            AllData,
            PatientInfo,
            Notes
            #endregion
        }

        /// <summary>
        /// GateWayParas bundles one request to a gateway: target address and port, the command
        /// either as bytes or as text, a timeout and a message id.
        /// </summary>
        public struct GateWayParas
        {
            /// <summary>
            /// 网关的IP
            /// </summary>
            public string servIP;
            /// <summary>
            ///网关的端口
            /// </summary>
            public int servPort;
            /// <summary>
            /// byteCMD and strCMD are two separate forms of the command, and nothing here keeps
            /// them in agreement.
            /// </summary>
            public byte[] byteCMD;
            public string strCMD;
            public int timeout;
            public string pmsgid;
        }

        /// <summary>
        /// The members are numbered 0 to 26 with none skipped, so COMPLETE, without an explicit
        /// number, is 27.
        /// </summary>
        public enum CMSTClass
        {
            NULL = 0,
            IT20UpdateState = 1,
            ParaConfig = 2,
            WaveData = 3,
            AlarmPara = 4,
            DicTypeClass = 5,
            SoftInfo = 6,
            Patient = 7,
            CO_12LeadResult = 8,
            GuidInfo = 9,
            OnlineState = 10,
            NetPawpResult = 11,
            /// <summary>
            /// 报警配置上下限
            /// </summary>
            AllAlarmConfig = 12,
            /// <summary>
            /// 生理限定值
            /// </summary>
            PhysiAlarmParam = 13,
            /// <summary>
            /// 生理报警
            /// </summary>
            PhysiAlarmContent = 14,
            /// <summary>
            /// 生理报警伴随波形
            /// </summary>
            PhysiAlarmWave = 15,
            /// <summary>
            /// 量程输入设置
            /// </summary>
            VentAmScale = 16,
            /// <summary>
            /// 二次数据校准
            /// </summary>
            SecondFlag = 17,
            /// <summary>
            /// 患者信息查询报文
            /// </summary>
            QueryPatient = 18,
            /// <summary>
            /// 患者信息查询应答报文
            /// </summary>
            SubjoinPatient = 19,
            /// <summary>
            /// 被动式监测
            /// </summary>
            PointMonitorData = 20,
            /// <summary>
            /// 被动式监测数组
            /// 使用患者信息查询应答帧格式类似
            /// </summary>
            PatientInfoDic = 21,
            /// <summary>
            /// 报警内容展示器
            /// </summary>
            NetAlarmDescsInfo = 22,
            /// <summary>
            /// 自定义患者信息拓展 2020806
            /// </summary>
            PointDataUserDefined = 23,
            /// <summary>
            /// EcgClinicData = 24 sits between PatientInfoDic-related and score members only by
            /// number. The struct it names is the raw packet struct, not EcgClinicDataArray.
            /// </summary>
            EcgClinicData = 24,
            /// <summary>
            /// 评分结果数据类
            /// </summary>
            ScoreResultClass = 25,
            /// <summary>
            /// 自定义患者拓展信息
            /// </summary>
            PatientUserDefined = 26,
            COMPLETE
        }

        /// <summary>
        /// KeyOfButeryCoulomb has Num = 0 and the three readings 1 to 3, usable as keys in one
        /// small map.
        /// </summary>
        public enum KeyOfButeryCoulomb
        {
            Num = 0,
            Coulomb1 = 1,
            Coulomb2 = 2,    
            Coulomb3 = 3
        }


        /// <summary>
        /// CustomizedDataStruct carries one user-defined value as text with its type and precision,
        /// so a reader can format ValueStr by ValueType and ValuePrecision.
        /// </summary>
        public struct CustomizedDataStruct
        {
            public string NameStr;
            public string ValueStr;
            public FIELD_TYPE ValueType;
            public PRECISION_NUM ValuePrecision;
            public String ValueUnit;
            public String Comments;
        }

        #region enumSection

        /// <summary>
        /// No member here has an explicit value, so each is its position and not the hex number in
        /// its name. CMD_0x07D1 is 0, CMD_0x07DD is 11, CMD_0x07F0 is 12 and CMD_0x07DC is 15.
        /// </summary>
        public enum CMDType
        {
            CMD_0x07D1,//F14CMD_SENSOR_ALL_DATA_REQ,

            CMD_0x07D2,//F14CMD_REQ4_DATA_REQ,

            CMD_0x07D3,//F14CMD_SETTING_CHANGED_REPORT,

            CMD_0x07D4,//F14CMD_SETTING_CHANGED_RES,

            CMD_0x07D5,//F14CMD_ALARM_INFO_REPORT,

            CMD_0x07D6,//F14CMD_SET_METHOD_SWITCH,

            CMD_0x07D7,//F14CMD_SET_TIMESPAN,

            CMD_0x07D8,//F14CMD_SYSTEM_CONFIG

            CMD_0x07D9,//F14CMD_REQ_WIFI_SIGNAL

            CMD_0x07DA,//F14CMD_REQ_BATTERY_MESSAGE

            CMD_0x07DB,//F14CMD_REQ_SPKR_REGIST

            CMD_0x07DD,//F14CMD_TEST_LAN_CONFIG

            CMD_0x07F0,//FM_CMD_WIFI_ESSID   

            CMD_0x07F1,//FM_CMD_WIFI_KEY   

            CMD_0x07F2,

            CMD_0x07DC,//F14CMD_SIGNAL_CHANGE_REPORT

            /// <summary>
            /// Disconnect is 16 and PatientInfo 17, and the run continues to RunMode at 27.
            /// Inserting a member anywhere above shifts every value below it.
            /// </summary>
            Disconnect,

            // F14/F15 device reports, in the order of their decoders (function codes 2006, 2004,
            // 2002, 2008, 2011, 2009, 2005, 2007, 2033, 2034, 2013)
            PatientInfo,
            NIBPResult,
            DeviceModelConfig,
            CommonSetting,
            DeviceName,
            Note,
            AlarmSetting,
            RealtimeData,
            RealtimeDataError,
            RealtimeDataReload,
            RunMode,
        }
        /// <summary>
        /// FTS6CMDType is numbered by position from SetWindowIDUSID = 0 to Com_AllInfoSet = 21,
        /// with Com_SetNetInfo at 12.
        /// </summary>
        public enum FTS6CMDType
        {
            SetWindowIDUSID,
            SoundEnable,
            SoundSize,
            TocoBaseLine,
            TocoToZero,
            SetNameChinses,
            SetNameForeignLanguage,
            SetNameClear,
            SetWaveType,
            ShutDown,
            Bee,
            RequestReload,

            Com_SetNetInfo,
            Com_Poweroff,
            Com_WorkerModeSet,
            Com_QueryWareTypeID,
            Com_QuerySpeakerCount,
            Com_SpeakerIPSet,
            Com_QuerySpeakerBoardVersion,
            Com_RunStateOK,
            Com_APReset,
            Com_AllInfoSet
        }
        /// <summary>
        /// HRSource follows the same pattern as the other source enums: NullSignal -1, OFF 0, then
        /// ECG 1 and PR 2.
        /// </summary>
        public enum HRSource
        {
            NullSignal = -1,
            OFF = 0,
            ECG = 1,
            PR = 2
        }
        /// <summary>
        /// The values 1, 2 and 4 are single bits, so they can be combined with |, for example
        /// monitor | file = 5, even though the enum has no [Flags] attribute and ToString prints 5.
        /// </summary>
        public enum DeviceDataType
        {
            monitor = 0x01,
            record = 0x02,
            file = 0x04,
        }
        /// <summary>
        /// Position_Data_BothOK = 3 equals Position_Ok (1) | Data_OK (2).
        /// </summary>
        public enum FSpO2State
        {
            OFF = 0,
            Position_Ok = 1,
            Data_OK = 2,
            Position_Data_BothOK = 3
        }

        #endregion
        #endregion

        /// <summary>
        /// FIELD_TYPE values 0 to 4 are explicit, and TEXT (0) is the default for unset fields.
        /// </summary>
        public enum FIELD_TYPE
        {
            TEXT = 0,
            VALUE = 1,
            OPTION = 2,
            DATATIME = 3,
            VALUE_RANGE = 4

        }
        /// <summary>
        /// Each value equals the number of decimal places in its name, from INTEGER_DIGIT 0 to
        /// FOUR_DECIMAL_DIGIT 4, so the number can be used directly as a count of decimals.
        /// </summary>
        public enum PRECISION_NUM
        {
            INTEGER_DIGIT = 0,
            ONE_DECIMAL_DIGIT = 1,
            TWO_DECIMAL_DIGIT = 2,
            THREE_DECIMAL_DIGIT = 3,
            FOUR_DECIMAL_DIGIT = 4
        }

        #region 一级命令类型枚举
        /// <summary>
        /// These command ids are the high parts of many integer keys in this class: a key is id
        /// &lt;&lt; 8 plus a sub-index. For example, NET_CONTROL_NIBP 0x101 gives
        /// Key_PARA_NIBPSetting_Mode 0x010101, and NET_ANSWER_ID 0x605 gives Key_Answer_SourceCmd
        /// 0x60501.
        /// </summary>
        public enum NET_PROTOCOL_COMMAND_ID
        {
            NET_INVALID_CMD = 0x00,
            NET_PACKET_ACK = 0x01,
            NET_CONNECT_SUCCESS = 0x02,
            NET_PROTOCOL_HAND_SUCCESS = 0x03,
            NET_PROTOCOL_VERSION = 0x04,
            NET_KEEP_ACTIVE = 0x05,
            NET_NET_CONNECT_TYPE = 0x06,
            NET_PATIENT_GUID = 0x10,
            NET_PATIENT_INFO = 0x11,
            NET_LOAD_MODULE_CONFIG = 0x12,
            NET_CALL_PATIENT = 0x13,
            NET_BEDNUM_PREFIX = 0x14,
            NET_PATIENT_INFO_EXTD = 0x15,
            NET_OPERATOR_VERIFY = 0x16,
            NET_OPERATOR_VERIFY_RESULT = 0x17,

            /// <summary>
            /// The configuration ids 0x21 to 0x32 are the high bytes of Key_ECGConfig_value
            /// (0x2101), Key_RESPConfig_value (0x2201) and Key_SPO2Config_value (0x2501).
            /// </summary>
            NET_ECG_CONFIG = 0x21,
            NET_RESP_CONFIG = 0x22,
            NET_TEMP_CONFIG = 0x23,
            NET_QUICK_TEMP_CONFIG = 0x24,
            NET_SPO2_CONFIG = 0x25,
            NET_PR_CONFIG = 0x26,
            NET_NIBP_CONFIG = 0x27,
            NET_IBP_CONFIG = 0x28,
            NET_CO_CONFIG = 0x29,
            NET_CO2_CONFIG = 0x2A,
            NET_AG_CONFIG = 0x2B,
            NET_ICG_CONFIG = 0x2C,
            NET_BIS_CONFIG = 0x2D,
            NET_RM_CONFIG = 0x2E,
            NET_RMCO2_CONFIG = 0x2F,
            NET_VENT_CONFIG = 0x30,
            NET_AM_CONFIG = 0x31,
            NET_PPV_CONFIG = 0x32,

            NET_PHYS_ALARM_WAVE = 0x3E,
            NET_PHYS_ALARM_PARAM = 0x3F,

            NET_PARAM_ALARM_CONFIG = 0x40,
            NET_PHYS_ALARM_STRING_CONTENT = 0x41,
            NET_TECH_ALARM_CONFIG = 0x42,
            NET_TECH_ALARM_STRING_CONTENT = 0x43,
            NET_ARR_ALARM_CONFIG = 0x44,
            NET_ARR_ALARM_CONTENT = 0x45,

            NET_LIFE_ALARM_CONFIG = 0x46,
            NET_LIFE_ALARM_CONTENT = 0x47,

            NET_TECH_ALARM_CONTENT = 0x48,
            NET_TECH_ALARM_CONTENT_ARRAY = 0x49,

            NET_PARAM_ALARM_DELAY_CONFIG = 0x4A,
            NET_ARR_ALARM_DELAY_CONFIG = 0x4B,

            NET_PARAM_UNIT = 0x50,
            NET_PARAM_VALUE = 0x51,
            NET_WAVE_VALUE = 0x52,
            NET_ARR_ALARM_ATRIUM_CONTENT = 0x53,
            NET_ALARM_DESC_CONTENT = 0x59,

            NET_ECG_12LEAD_ANALYSIS_RESULT = 0x60,

            NET_CO_MEASURE_RESULT = 0x69,
            NET_PAWP_RESULT = 0x70,

            NET_SCORE_RESULT = 0x71, //201124 add 评分结果上传

            NET_DATA_STREAM_END = 0x80,

            NET_RECEIVE_PATIENT = 0x90,

            /// <summary>
            /// The control ids from 0x100 upward do not fit in one byte, so ids from this point on
            /// need at least 16 bits wherever they are stored.
            /// </summary>
            NET_CONTROL_PATIENT_INFO = 0x100,
            NET_CONTROL_NIBP = 0x101,
            NET_CONTROL_ALARM = 0x102,
            NET_CONTROL_ARR_ALARM = 0x103,
            NET_CONTROL_ECG_TODO = 0x104,
            NET_CONTROL1_FIRST_CLASS = 0x105,
            NET_CONTROL2_SECOND_CLASS = 0x106,
            NET_CONTROL_ALARM_DELAY = 0x107,
            NET_CONTROL_ARR_ALARM_DELAY = 0x108,
            NET_CONTROL_CHANGE_NEW_PATIENT = 0x110,
            NET_CONTROL_GUID = 0x111,
            NET_CONTROL_GET_AP = 0x112,
            NET_UPGRADE_REQ = 0x113,
            NET_CONTROL_UPGRADE_FILE = 0x114,
            NET_CONTROL_ONLINE_ALARM = 0x116,
            NET_CONTROL_RETURN = 0x120,
            NET_NEW_CONTROL_RETURN = 0x121,
            NET_MONITOR_OFFLINE = 0x150,
            NET_MONITOR_WIFI_LOG = 0x151,

            //0x200
            NET_MONITOR_MAINTAIN_INFO_ID = 0x200,
            //0x230
            NET_BROADCAST_LOCAL_IP_ADDRESS_ID = 0x230,
            NET_ECG_CONFIG_OPTION = 0x240,
            NET_RESP_CONFIG_OPTION = 0x241,
            NET_NIBP_CONFIG_OPTION = 0x242,
            NET_PR_CONFIG_OPTION = 0x243,
            NET_CO2_CONFIG_OPTION = 0x244,
            NET_AG_CONFIG_OPTION = 0x245,
            NET_CO_CONFIG_OPTION = 0x246,
            NET_ECG_CLINIC_DATA_STORE_ID = 0x260,
            //0x300 
            NET_VIEWBED_BROADCAST_INFO_ID = 0x300,
            //0x301
            NET_VIEWBED_REQUEST_DATA_ID = 0x301,
            //0x401
            NET_PARAM_ALARM_CONTENT = 0x401,
            NET_ALL_ALARM_CONFIG = 0x500,
            /// <summary>
            ///平板版本 20200612增加
            /// </summary>
            NET_PATIENT_INFO_ADDITIVE_ID = 0x600,
            NET_PATIENT_INFO_QUERY_ID = 0x601,
            NET_PATIENT_INFO_QUERY_RESULT_ID = 0x602,
            NET_ROUND_POINT_DATA_ID = 0x603,
            NET_NOTICE_NIFO_ID = 0x604,
            NET_ANSWER_ID = 0x605,
            NET_SERVER_TYPE = 0x606,
            NET_MONITOR_RECEIVE_SERIAL_NUMBER_ID = 0x607,
            NET_ASK_SERIAL_NUMBER_TO_MONITOR_ID = 0x608,
            NET_SEND_MONITOR_DEVICE_INFO_ID = 0x609,
            NET_CONNECTOR_INFO_ID = 0x610,
            NET_SET_SYNC_TIME = 0x611,
            NET_DATA_USER_DEFINED = (0x612), //> 20200421
            NET_PATIENT_INFO_QUERY_RESULT_EXTN_ID = (0x613), //20200806
            /// <summary>
            /// NET_CMD_MAX_ID is 0x614, one above the last real id 0x613, so a loop or range check
            /// using it as an exclusive end covers every member.
            /// </summary>
            NET_CMD_MAX_ID = (0x614) //20200612 add 
        }
        #endregion

        #region 参数报警下限逻辑
        /// <summary>
        /// NET_PHYSIOLOGY_ALARM_TYPE values 0x00 to 0x03 are explicit and pick upper, lower,
        /// arrhythmia or life alarms.
        /// </summary>
        public enum NET_PHYSIOLOGY_ALARM_TYPE
        {
            NET_ALARM_PARAM_UPPER = 0x00,
            NET_ALARM_PARAM_LOWER = 0x01,
            NET_ALARM_ARRHYTHMIA = 0x02,
            NET_ALARM_LIFE = 0x03,

        }

        /// <summary>
        /// The members are implicit between explicit checkpoints, and the count reaches each
        /// checkpoint exactly. ASYSTOLE is 1 before MISSED_BEATS = 0x02, and VT2 is 7 after RONT =
        /// 0x06. Adding a member between two checkpoints would make the explicit value repeat a
        /// number instead of continuing.
        /// </summary>
        public enum NET_ARRHYTHMIA_ALARM_TYPE
        {
            NET_ARRHYTHMIA_ALARM_NONE = 0x00,
            NET_ARRHYTHMIA_ALARM_ASYSTOLE,                    	//心搏停止
            NET_ARRHYTHMIA_ALARM_MISSED_BEATS = 0x02,              //高级漏跳
            NET_ARRHYTHMIA_ALARM_VFIBVTAC,                     	//V-fib V-tac
            NET_ARRHYTHMIA_ALARM_VFIB,								//V-fib 心室颤动
            NET_ARRHYTHMIA_ALARM_VTACH,                   			//V-tac 心室速
            NET_ARRHYTHMIA_ALARM_RONT = 0x06,                      //R on T
            NET_ARRHYTHMIA_ALARM_VT2,                      			//VT>= 2 连续性室速(V-tac)
            NET_ARRHYTHMIA_ALARM_VRHYTHM,                      		//V-rhythm 室性逸搏心律
            NET_ARRHYTHMIA_ALARM_COUPLET,							//Couplet   联律
            NET_ARRHYTHMIA_ALARM_PVC = 0x0A,                      	//PVC
            NET_ARRHYTHMIA_ALARM_BIGEMINY,                     		//二联律
            NET_ARRHYTHMIA_ALARM_TRIGEMINY,                     	//三联律
            NET_ARRHYTHMIA_ALARM_TACHY,								//Tachy  心动过速
            NET_ARRHYTHMIA_ALARM_BRADY,                       		//Brady  心动过缓
            /// <summary>
            /// Counting on from PVC = 0x0A gives BIGEMINY 0x0B, TRIGEMINY 0x0C, TACHY 0x0D and
            /// BRADY 0x0E, which lands on VBRADY = 0x0F as written.
            /// </summary>
            NET_ARRHYTHMIA_ALARM_VBRADY = 0x0F,                    //V-brady  心室停搏(V-brady)
            NET_ARRHYTHMIA_ALARM_IRR,                      			//Irr Rhythm  不规则心律
            NET_ARRHYTHMIA_ALARM_PNC,                      			//PNC 房性早搏现象
            NET_ARRHYTHMIA_ALARM_PNP,                      			//PNP 房性早搏现象
            NET_ARRHYTHMIA_ALARM_PAIRED_COUPLET = 0x13,            //成对联律
            NET_ARRHYTHMIA_ALARM_ACCIDENTAL_PVC,                 	//偶发心律
            NET_ARRHYTHMIA_ALARM_COMTINUE_VT2,                    	//连续性室速
            NET_ARRHYTHMIA_ALARM_IPVC,                      		//IPVc 自身联律间期的室性早搏
            NET_ARRHYTHMIA_ALARM_NONSUS_VTAC,                    	//Nonsus V-Tac 非持续性室速
            NET_ARRHYTHMIA_ALARM_EXTREME_TACHY = 0x18,                  //Extreme Tachy 极速性心动过速
            NET_ARRHYTHMIA_ALARM_EXTREME_BRADY,                    	//Extreme Brady 极度心动过缓
            NET_ARRHYTHMIA_ALARM_HR_PAUSE,                   		//HR Pause 心率暂停
            NET_ARRHYTHMIA_ALARM_MULTIFORM_PVC,					//Multiform PVC 多源性室性早搏
            NET_ARRHYTHMIA_ALARM_ACC_VENT,                   		//Acc Vent 室性加速(自主)心律
            NET_ARRHYTHMIA_ALARM_VEB,						 		//VEB 室性期前收缩
            NET_ARRHYTHMIA_ALARM_AFIB,							//AFib 心房颤动搏动发生
            NET_ARRHYTHMIA_ALARM_PAC_BIGEMINY,					//PAC Bigeminy 房性早搏二联律搏动发生
            /// <summary>
            /// Counting on from EXTREME_TACHY = 0x18 gives PAC_BIGEMINY 0x1F, so PAC_TRIGEMINY's
            /// 0x20 fits. The last real member, SUSTAINED_VT, is 0x23, and MAX is 0x24 = 36.
            /// </summary>
            NET_ARRHYTHMIA_ALARM_PAC_TRIGEMINY = 0x20,             //PAC Trigeminy 房性早搏三联律搏动发生
            NET_ARRHYTHMIA_ALARM_WIDE_QRS_TACHY,					//Wide QRS Tachy 宽QRS波群心动过速搏动发生
            NET_ARRHYTHMIA_ALARM_LOW_VOLTAGE,						//LOW VOLTAG 低电压搏动
            NET_ARRHYTHMIA_ALARM_SUSTAINED_VT,						//SUSTANED VT 持续性室性心动过速
            NET_ARRHYTHMIA_ALARM_MAX,
        }

        /// <summary>
        /// NET_ARRHYTHMIA_TYPE_CONFIG's _16 is 0 and _33 is 1, and MAX = 2 marks the end of the
        /// list.
        /// </summary>
        public enum NET_ARRHYTHMIA_TYPE_CONFIG
        {
            NET_ARRHYTHMIA_TYPE_CONFIG_16 = 0x00,
            NET_ARRHYTHMIA_TYPE_CONFIG_33,
            NET_ARRHYTHMIA_TYPE_CONFIG_MAX
        }
        #endregion

        #region 指令配置时的时间选项

        /// <summary>
        /// OPTION = 0 and USERDEFINE = 1 are the two allowed values of
        /// NetNibpMeasureTimeDescStruct.Type.
        /// </summary>
        public enum NET_NIBP_MEASURE_TIME_TYPE
        {
            NET_NIBP_TIME_OPTION = 0x00,
            NET_NIBP_TIME_USERDEFINE = 0X01
        }

        /// <summary>
        /// The sequence modes OFF, ON and CONTINUOUS are 0, 1 and 2.
        /// </summary>
        public enum NET_NIBP_SEQUENCE_MODE
        {
            NET_NIBP_SEQUENCE_MODE_OFF = 0x00,
            NET_NIBP_SEQUENCE_MODE_ON,
            NET_NIBP_SEQUENCE_MODE_CONTINUOUS
        }

        #endregion

        #region 报警控制报文

        /// <summary>
        /// NET_CONTROL_ALARM_VOICE_STATE_TYPE has only two states. The two enums below add a third
        /// value, MUTE = 2.
        /// </summary>
        public enum NET_CONTROL_ALARM_VOICE_STATE_TYPE
        {
            NET_CONTROL_ALARM_VOICE_NORMAL = 0x00,
            NET_CONTROL_ALARM_VOICE_SUSPEND,
        }

        /// <summary>
        /// NET_ALARM_SOUND_STATUS and NET_ALARM_VOICE_STATE share the same numbers (NORMAL 0, PAUSE
        /// 1, MUTE 2), so a cast between them keeps the meaning.
        /// </summary>
        public enum NET_ALARM_SOUND_STATUS
        {
            NET_ALARM_SOUND_NORMAL = 0x00,
            NET_ALARM_SOUND_PAUSE,
            NET_ALARM_SOUND_MUTE
        }

        public enum NET_ALARM_VOICE_STATE
        {
            NET_ALARM_VOICE_NORMAL = 0x00,
            NET_ALARM_VOICE_PAUSE,
            NET_ALARM_VOICE_MUTE
        }

        #endregion

        #region 报警报文_指向标准化

        #region New ConfigChange	

        /// <summary>
        /// 0X01 is also the low byte of Key_PARA_CONTROL_ECG (0x010401).
        /// </summary>
        public enum NET_CONTROL_ECG_COMMAND_ID
        {
            NET_CONTROL_ECG_12LEAD_ANALYSE_ID = 0X01
        }

        /// <summary>
        /// The six child ids 0X01 to 0X06 match, in order, the six groups of NET_CONTROL_CHILD_
        /// string keys at the top of this class.
        /// </summary>
        public enum NET_CONTROL_FirstClass_Child_ID
        {
            NET_CONTROL_ALARM_SOUND_SUSPEND = 0X01,
            NET_CONTROL_IPLIST = 0X02,
            NET_CONTROL_MONITOR_LABEL = 0X03,
            NET_CONTROL_SPO2_CONFIG = 0X04,
            NET_CONTROL_ALARM_LOCK = 0X05,
            NET_CONTROL_SYSTEM_STATUS = 0X06,
        }

        #endregion

        #region Net Failed State
        /// <summary>
        /// In NET_CTRL_RETURN_ID, NULL is 0 and the outcomes count from SUCCESSED 1 to NF 9. MAX =
        /// 10 ends the list.
        /// </summary>
        public enum NET_CTRL_RETURN_ID
        {
            NET_CTRL_RETURN_NULL = 0x00,
            NET_CTRL_RETURN_SUCCESSED,
            NET_CTRL_RETURN_FAILED,
            NET_CTRL_RETURN_UNKNOWN,
            NET_CTRL_RETURN_AE,
            NET_CTRL_RETURN_AR,
            NET_CTRL_RETURN_TO,
            NET_CTRL_RETURN_NS,
            NET_CTRL_RETURN_NC,
            NET_CTRL_RETURN_NF,
            NET_CTRL_RETURN_MAX
        }

        /// <summary>
        /// The message codes jump from 0x00 to 0x1000, so they never overlap the small
        /// NET_CTRL_RETURN_ID values.
        /// </summary>
        public enum NET_CTRL_RETURN_MSG
        {
            NET_CTRL_RETURN_MSG_NULL = 0x00,
            NET_ALARM_PARAM_NULL = 0x1000,						// 报警参数无有效值
            NET_ALARM_PARAM_MULTIPLE = 0x1001					// 报警参数多次修改，请等待3.2秒后再次请求	
        }

        #endregion

        #region F15ModuleConfig

        /// <summary>
        /// Each function is a single bit, 0x1 and 0x2, over BASE 0, so both together are 0x3.
        /// </summary>
        public enum NET_NIBP_MEASURE_FUNCTION_TYPE
        {
            NET_NIBP_FUNCTION_BASE = 0x00000000,
            NET_NIBP_FUNCTION_TIMEDESC_CONFIG = 0x00000001,	// bit 1	0:缺省界面，1：时间选择界面
            NET_NIBP_FUNCTION_SEQUENCE = 0x00000002,			// bit 2	0:不支持序列测量界面，1：支持序列测量选择

        }

        /// <summary>
        /// ST_ALARM_RELATIVE is bit 0x1 over BASE 0, so a state of 0 means only the base functions.
        /// </summary>
        public enum NET_ECG_FUNCTION_TYPE
        {
            NET_ECG_FUNCTION_BASE = 0x00000000,
            NET_ECG_FUNCTION_ST_ALARM_RELATIVE = 0x00000001
        }

        #endregion

        #endregion


        #region 控制报文指向标准化 NET_PROTOCOL_COMMAND_CONTROL

        #region 生命体征报警控制

        /// <summary>
        /// NET_IS_ALARM values 0 to 2 are explicit: none, vanished and occurred.
        /// </summary>
        public enum NET_IS_ALARM
        {
            NET_ALARM_NONE = 0X00,		//没有生命体征报警
            NET_ALARM_VANISH = 0X01,  	//生命体征报警解除	
            NET_ALARM_OCCUR = 0X02,		//生命体征报警发生
        }

        /// <summary>
        /// NET_DATA_ABNORMAL is 0, so default(NET_IS_ABNORMAL), and any PointDataValue whose flag
        /// was never set, reads as abnormal.
        /// </summary>
        public enum NET_IS_ABNORMAL
        {
            NET_DATA_ABNORMAL = 0X00, // BPM值无效,参考Flag解析详细信息
            NET_DATA_NORMAL = 0X01 // BPM值能用
        }

        /// <summary>
        /// NET_LIFE_ALARM_TYPE is numbered by position from NONE 0 to ECG_SUSTAINED_VT 10, and MAX
        /// is 11.
        /// </summary>
        public enum NET_LIFE_ALARM_TYPE
        {
            NET_LIFE_ALARM_NONE = 0x00,
            NET_LIFE_ALARM_RESP_APNOEA,
            NET_LIFE_ALARM_CO2_APNOEA,
            NET_LIFE_ALARM_AG_APNOEA,
            NET_LIFE_ALARM_AG_FIO2_LOW,
            NET_LIFE_ALARM_ASYSTOLE,
            NET_LIFE_ALARM_VFIBVTAC,
            NET_LIFE_ALARM_SPO2_NO_PULSE,
            NET_LIFT_ALARM_RM_APNOEA,
            NET_LIFE_ALARM_SPO2_EXTREMELY,
            NET_LIFT_ALARM_ECG_SUSTAINED_VT,
            NET_LIFE_ALARM_MAX
        }

        #endregion

        #region 参数报警控制


        /// <summary>
        /// 20200618 add
        /// </summary>
        public enum NET_SCORE_OXYGEN_STATE
        {

            /// <summary>
            /// Oxygen off is 0 and on is 1, so an unset state reads as no oxygen.
            /// </summary>
            NET_SCORE_OXYGEN_OFF = 0X00, 	//无氧
            NET_SCORE_OXYGEN_ON = 0X01,		//使用吸氧

        }

        /// <summary>
        /// The score parameter kinds are 0 to 3 and serve as keys of ScoreStruct.ScoreParamInput
        /// and ScoreParamResult.
        /// </summary>
        public enum NET_SCORE_PARAM_TYPE
        {
            NET_SCORE_PARAM_VALUE = 0x00, //参数值(3个)
            NET_SCORE_PARAM_AGE = 0x01, //年龄		
            NET_SCORE_PARAM_CONSCIOUSNESS = 0x02, //意识水平
            NET_SCORE_PARAM_OXYGEN = 0x03, //吸氧 		

        }

        /// <summary>
        /// NET_SCORE_CONSCIOUSNESS_TYPE values 0 to 4 are explicit, and SOBER = 0 is the default.
        /// </summary>
        public enum NET_SCORE_CONSCIOUSNESS_TYPE
        {

            NET_SCORE_CONSCIOUSNESS_SOBER = 0X00, 	//意识清醒
            NET_SCORE_CONSCIOUSNESS_VOICE = 0X01,		//意识障碍响应语音
            NET_SCORE_CONSCIOUSNESS_PAIN = 0X02, 	//意识障碍响应疼痛
            NET_SCORE_CONSCIOUSNESS_UNRESP = 0X03, 	//意识障碍完全无反应
            NET_SCORE_CONSCIOUSNESS_NC = 0X04, 		//意识服务气管插管

        }

        /// <summary>
        /// The score types are 0 to 2, and EWS = 0 is the default of ScoreStruct.ScoreType.
        /// </summary>
        public enum NET_SCORE_TYPE
        {

            NET_SCORE_TYPE_EWS = 0X00, //EWS	EWS的分值=体温分值+收缩压分值+心率分值+每分钟呼吸频率分值+呼吸音 与B类比较 4参数
            NET_SCORE_TYPE_NEWS = 0X01, //NEWS		NEWS的分值=体温分值+收缩压分值+心率分值+每分钟呼吸频率分值+血氧饱和度分值+吸氧分值+意识水平分值 与A分值比较7参数 3 7 5 3 3 2  3
            NET_SCORE_TYPE_MEWS = 0X02, //MEWS		 与C比较 4参数 2 2 3 3

        }

        #endregion

        #region 工作模式

        ///
        /// 20200826 前端监护仪和后端有3个状态，暂定了逻辑
        /// 1
        /// F14软件（主机）一共三个状态：待机（软硬按键同理）、演示、实时
        /// ProSoft）：一共三个状态：待机（等同于F14状态）、演示、实时
        /// WiFi： 
        /// 
        /// 睡眠（对应F14和ProSoft的待机状态）
        /// 演示
        /// 实时
        ///
        public enum NET_MONITOR_WORK_MODE
        {
			/// <summary>
			/// NET_MONITOR_WORK_MODE values 0 to 2 are explicit, and the default 0 is real-time
			/// monitoring.
			/// </summary>
			NET_REAL_TIME_MONITOR_MODE = 0x00,	//实时监测
			NET_WARD_ROUND_MODE = 0x01 ,						//查房模式
			NET_POINT_MEASURE_MODE = 0x02,					//定点测量模式
        }

        /// <summary>
        /// ICG在IT中是DO模块拆分的，是作为生理量和生理波形存在的
        /// </summary>
        public enum NET_FUNCTION_STATE
        {

            /// <summary>
            /// UNSUPPORT = 0, so a function state that was never set reads as unsupported.
            /// </summary>
            NET_FUNCTION_UNSUPPORT = 0x00,
            NET_FUNCTION_SUPPORT = 0x01,
        }

        #region 模块类型

        /// <summary>
        /// Each IBP module number is its NET_IBP_MARK value plus 7: ART mark 0 is module 7 and P2
        /// mark 7 is module 14. MAX, without an explicit value, follows PPV = 28 and is 29.
        /// </summary>
        public enum NET_PARAMETR_MODULE_TYPE
        {
            NET_PARAMETER_MODULE_NO = 0,	// 目前波形参数、技术报警、模块信息、音量大小均不指向模块，由NET_PARAMETER_MODULE_NO给出

            NET_PARAMETER_MODULE_ECG = 1,
            NET_PARAMETER_MODULE_RESP = 2,

            NET_PARAMETER_MODULE_NIBP = 3,
            NET_PARAMETER_MODULE_SPO2 = 4,
            NET_PARAMETER_MODULE_TEMP = 5,
            NET_PARAMETER_MODULE_QUICK_TEMP = 6,

            NET_PARAMETER_MODULE_IBP_ART = 7, //IBP模块类型_ART
            NET_PARAMETER_MODULE_IBP_PA = 8, //IBP模块类型_PA
            NET_PARAMETER_MODULE_IBP_CVP = 9, //IBP模块类型_CVP
            NET_PARAMETER_MODULE_IBP_RAP = 10, //IBP模块类型_RAP
            NET_PARAMETER_MODULE_IBP_LAP = 11, //IBP模块类型_LAP
            NET_PARAMETER_MODULE_IBP_ICP = 12, //IBP模块类型_ICP
            NET_PARAMETER_MODULE_IBP_P1 = 13, //IBP模块类型_P1
            NET_PARAMETER_MODULE_IBP_P2 = 14, //IBP模块类型_P2

            NET_PARAMETER_MODULE_CO = 15,

            NET_PARAMETER_MODULE_CO2 = 16,
            NET_PARAMETER_MODULE_RM = 17,
            NET_PARAMETER_MODULE_BIS = 18,
            NET_PARAMETER_MODULE_RM_CO2 = 19,
            NET_PARAMETER_MODULE_ICG = 20,
            NET_PARAMETER_MODULE_PR = 21,

            NET_PARAMETER_MODULE_AG_AA = 22,
            NET_PARAMETER_MODULE_AG_CO2 = 23,
            NET_PARAMETER_MODULE_AG_N2O = 24,
            NET_PARAMETER_MODULE_AG_O2 = 25,


            NET_PARAMETER_MODULE_VENT = 26,
            NET_PARAMETER_MODULE_AM = 27,
            NET_PARAMETER_MODULE_PPV = 28,
            NET_PARAMETER_MODULE_MAX
        }

        public enum NET_PHYSIOLOGY_WAVES_TYPE
        {


            NET_PHYSIOLOGY_WAVE_ECG_I = 0,
            NET_PHYSIOLOGY_WAVE_ECG_II = 1,
            NET_PHYSIOLOGY_WAVE_ECG_III,
            NET_PHYSIOLOGY_WAVE_ECG_AVR,
            NET_PHYSIOLOGY_WAVE_ECG_AVL,
            NET_PHYSIOLOGY_WAVE_ECG_AVF,
            NET_PHYSIOLOGY_WAVE_ECG_V1,
            NET_PHYSIOLOGY_WAVE_ECG_V2,
            NET_PHYSIOLOGY_WAVE_ECG_V3,
            NET_PHYSIOLOGY_WAVE_ECG_V4,
            NET_PHYSIOLOGY_WAVE_ECG_V5,
            NET_PHYSIOLOGY_WAVE_ECG_V6,

            NET_PHYSIOLOGY_WAVE_RESP = 12,
            NET_PHYSIOLOGY_WAVE_PLETH = 13, // spo2
            NET_PHYSIOLOGY_WAVE_IBP_ART = 14,
            NET_PHYSIOLOGY_WAVE_IBP_PA = 15,
            NET_PHYSIOLOGY_WAVE_IBP_CVP = 16,
            NET_PHYSIOLOGY_WAVE_IBP_RAP = 17,
            NET_PHYSIOLOGY_WAVE_IBP_LAP = 18,
            NET_PHYSIOLOGY_WAVE_IBP_ICP = 19,
            NET_PHYSIOLOGY_WAVE_IBP_P1 = 20,
            NET_PHYSIOLOGY_WAVE_IBP_P2 = 21,
            NET_PHYSIOLOGY_WAVE_CO2_CO2 = 22,
            NET_PHYSIOLOGY_WAVE_AG_CO2 = 23,
            NET_PHYSIOLOGY_WAVE_AG_O2 = 24,
            NET_PHYSIOLOGY_WAVE_AG_N2O = 25,
            NET_PHYSIOLOGY_WAVE_AG_HAL = 26,
            NET_PHYSIOLOGY_WAVE_AG_ENF = 27,
            NET_PHYSIOLOGY_WAVE_AG_ISO = 28,
            NET_PHYSIOLOGY_WAVE_AG_SEV = 29,
            NET_PHYSIOLOGY_WAVE_AG_DES = 30,
            NET_PHYSIOLOGY_WAVE_AG_AX = 31,

            NET_PHYSIOLOGY_WAVE_RM_CO2 = 32,
            NET_PHYSIOLOGY_WAVE_RM_PAW = 33,
            NET_PHYSIOLOGY_WAVE_RM_FLOW = 34,
            NET_PHYSIOLOGY_WAVE_RM_VOL = 35,
            NET_PHYSIOLOGY_WAVE_BIS_EEG = 36,
            NET_PHYSIOLOGY_WAVE_ICG = 37,


            NET_PHYSIOLOGY_WAVE_VENT_PAW = 38,
            NET_PHYSIOLOGY_WAVE_VENT_FLOW = 39,
            NET_PHYSIOLOGY_WAVE_VENT_ETCO2 = 40,
            NET_PHYSIOLOGY_WAVE_AM_PAW = 41,
            NET_PHYSIOLOGY_WAVE_AM_FLOW = 42,
            NET_PHYSIOLOGY_WAVE_AM_CO2 = 43,
            NET_PHYSIOLOGY_WAVE_AM_O2 = 44,
            NET_PHYSIOLOGY_WAVE_AM_N2O = 45,
            NET_PHYSIOLOGY_WAVE_AM_HAL = 46,
            NET_PHYSIOLOGY_WAVE_AM_ENF = 47,
            NET_PHYSIOLOGY_WAVE_AM_ISO = 48,
            NET_PHYSIOLOGY_WAVE_AM_DES = 49,
            NET_PHYSIOLOGY_WAVE_AM_SEV = 50,
            NET_PHYSIOLOGY_WAVE_AM_AX = 51,
            /// <summary>
            /// PACE jumps to 100, so ISBASE_FIRST is 101, ISBASE_SECOND 102 and MAX 103. A loop up
            /// to MAX would pass through 52 to 99, which have no members.
            /// </summary>
            NET_PHYSIOLOGY_WAVE_ECG_PACE = 100,
            NET_PHYSIOLOGY_WAVE_ECG_ISBASE_FIRST,
            NET_PHYSIOLOGY_WAVE_ECG_ISBASE_SECOND,
            NET_PHYSIOLOGY_WAVE_MAX
        }

        /// <summary>
        /// Implicit members between explicit checkpoints count exactly onto each checkpoint. HR 0
        /// through ST_V6 13 and RR 14 land on NIBP_SYS = 15. The IBP block, eight channels of
        /// sys/dia/mean from 21 to 44 plus eight PR values from 45 to 52, lands on T1 = 53.
        /// </summary>
        public enum NET_PHYSIOLOGY_PARAMS_TYPE
        {
            NET_PHYSIOLOGY_PARAM_HR = 0,
            NET_PHYSIOLOGY_PARAM_PVCs,
            NET_PHYSIOLOGY_PARAM_ST_I,
            NET_PHYSIOLOGY_PARAM_ST_II,
            NET_PHYSIOLOGY_PARAM_ST_III,
            NET_PHYSIOLOGY_PARAM_ST_AVR,
            NET_PHYSIOLOGY_PARAM_ST_AVL,
            NET_PHYSIOLOGY_PARAM_ST_AVF,
            NET_PHYSIOLOGY_PARAM_ST_V1,
            NET_PHYSIOLOGY_PARAM_ST_V2,
            NET_PHYSIOLOGY_PARAM_ST_V3,
            NET_PHYSIOLOGY_PARAM_ST_V4,
            NET_PHYSIOLOGY_PARAM_ST_V5,
            NET_PHYSIOLOGY_PARAM_ST_V6,
            NET_PHYSIOLOGY_PARAM_RR,

            NET_PHYSIOLOGY_PARAM_NIBP_SYS = 15,
            NET_PHYSIOLOGY_PARAM_NIBP_DIA,
            NET_PHYSIOLOGY_PARAM_NIBP_MEAN,
            NET_PHYSIOLOGY_PARAM_NIBP_PR,

            NET_PHYSIOLOGY_PARAM_SPO2 = 19,
            NET_PHYSIOLOGY_PARAM_PR,

            NET_PHYSIOLOGY_PARAM_IBP_ART_SYS = 21,
            NET_PHYSIOLOGY_PARAM_IBP_ART_DIA,
            NET_PHYSIOLOGY_PARAM_IBP_ART_MEAN,
            NET_PHYSIOLOGY_PARAM_IBP_PA_SYS,
            NET_PHYSIOLOGY_PARAM_IBP_PA_DIA,
            NET_PHYSIOLOGY_PARAM_IBP_PA_MEAN,
            NET_PHYSIOLOGY_PARAM_IBP_CVP_SYS,
            NET_PHYSIOLOGY_PARAM_IBP_CVP_DIA,
            NET_PHYSIOLOGY_PARAM_IBP_CVP_MEAN,
            NET_PHYSIOLOGY_PARAM_IBP_RAP_SYS,
            NET_PHYSIOLOGY_PARAM_IBP_RAP_DIA,
            NET_PHYSIOLOGY_PARAM_IBP_RAP_MEAN,
            NET_PHYSIOLOGY_PARAM_IBP_LAP_SYS,
            NET_PHYSIOLOGY_PARAM_IBP_LAP_DIA,
            NET_PHYSIOLOGY_PARAM_IBP_LAP_MEAN,
            NET_PHYSIOLOGY_PARAM_IBP_ICP_SYS,
            NET_PHYSIOLOGY_PARAM_IBP_ICP_DIA,
            NET_PHYSIOLOGY_PARAM_IBP_ICP_MEAN,
            NET_PHYSIOLOGY_PARAM_IBP_P1_SYS,
            NET_PHYSIOLOGY_PARAM_IBP_P1_DIA,
            NET_PHYSIOLOGY_PARAM_IBP_P1_MEAN,
            NET_PHYSIOLOGY_PARAM_IBP_P2_SYS,
            NET_PHYSIOLOGY_PARAM_IBP_P2_DIA,
            NET_PHYSIOLOGY_PARAM_IBP_P2_MEAN,
            NET_PHYSIOLOGY_PARAM_IBP_ART_PR,
            NET_PHYSIOLOGY_PARAM_IBP_PA_PR,
            NET_PHYSIOLOGY_PARAM_IBP_CVP_PR,
            NET_PHYSIOLOGY_PARAM_IBP_RAP_PR,
            NET_PHYSIOLOGY_PARAM_IBP_LAP_PR,
            NET_PHYSIOLOGY_PARAM_IBP_ICP_PR,
            NET_PHYSIOLOGY_PARAM_IBP_P1_PR,
            NET_PHYSIOLOGY_PARAM_IBP_P2_PR,

            /// <summary>
            /// T1 53, T2 54, TD 55 and QuickT 56 land on CO = 57. CO and TB (58) land on CO2_EtCO2
            /// = 59, and the three CO2 values land on AG_EtCO2 = 62.
            /// </summary>
            NET_PHYSIOLOGY_PARAM_T1 = 53,
            NET_PHYSIOLOGY_PARAM_T2,
            NET_PHYSIOLOGY_PARAM_TD,
            NET_PHYSIOLOGY_PARAM_QuickT,

            NET_PHYSIOLOGY_PARAM_CO = 57,
            NET_PHYSIOLOGY_PARAM_TB,

            NET_PHYSIOLOGY_PARAM_CO2_EtCO2 = 59,
            NET_PHYSIOLOGY_PARAM_CO2_FiCO2,
            NET_PHYSIOLOGY_PARAM_CO2_AwRR,

            /// <summary>
            /// The twenty AG members run 62 to 81, so MAC is 81 and RM_PEEP = 82 follows directly.
            /// </summary>
            NET_PHYSIOLOGY_PARAM_AG_EtCO2 = 62,
            NET_PHYSIOLOGY_PARAM_AG_FiCO2,
            NET_PHYSIOLOGY_PARAM_AG_EtO2,
            NET_PHYSIOLOGY_PARAM_AG_FiO2,
            NET_PHYSIOLOGY_PARAM_AG_EtN2O,
            NET_PHYSIOLOGY_PARAM_AG_FiN2O,
            NET_PHYSIOLOGY_PARAM_AG_EtHAL,
            NET_PHYSIOLOGY_PARAM_AG_FiHAL,
            NET_PHYSIOLOGY_PARAM_AG_EtENF,
            NET_PHYSIOLOGY_PARAM_AG_FiENF,
            NET_PHYSIOLOGY_PARAM_AG_EtISO,
            NET_PHYSIOLOGY_PARAM_AG_FiISO,
            NET_PHYSIOLOGY_PARAM_AG_EtSEV,
            NET_PHYSIOLOGY_PARAM_AG_FiSEV,
            NET_PHYSIOLOGY_PARAM_AG_EtDES,
            NET_PHYSIOLOGY_PARAM_AG_FiDES,
            NET_PHYSIOLOGY_PARAM_AG_EtAX,
            NET_PHYSIOLOGY_PARAM_AG_FiAX,
            NET_PHYSIOLOGY_PARAM_AG_AwRR,
            NET_PHYSIOLOGY_PARAM_AG_MAC,

            /// <summary>
            /// RM_PEEP 82 to RM_FICO2 95 fill fourteen numbers. 96 to 99 are free before
            /// QuickT_DISPLAY = 100.
            /// </summary>
            NET_PHYSIOLOGY_PARAM_RM_PEEP = 82,
            NET_PHYSIOLOGY_PARAM_RM_PIP,
            NET_PHYSIOLOGY_PARAM_RM_PPLAT,
            NET_PHYSIOLOGY_PARAM_RM_PMEAN,
            NET_PHYSIOLOGY_PARAM_RM_AwRR,
            NET_PHYSIOLOGY_PARAM_RM_PIF,
            NET_PHYSIOLOGY_PARAM_RM_PEF,
            NET_PHYSIOLOGY_PARAM_RM_TVI,
            NET_PHYSIOLOGY_PARAM_RM_TVE,
            NET_PHYSIOLOGY_PARAM_RM_MVI,
            NET_PHYSIOLOGY_PARAM_RM_MVE,
            NET_PHYSIOLOGY_PARAM_RM_ETCO2,
            NET_PHYSIOLOGY_PARAM_RM_FICO2,

            NET_PHYSIOLOGY_PARAM_QuickT_DISPLAY = 100,
            NET_PHYSIOLOGY_PARAM_PI = 101, // spo2

            NET_PHYSIOLOGY_PARAM_BIS_BIS = 102,
            NET_PHYSIOLOGY_PARAM_BIS_SQI = 103,
            NET_PHYSIOLOGY_PARAM_BIS_EMG = 104,
            NET_PHYSIOLOGY_PARAM_BIS_SR = 105,
            NET_PHYSIOLOGY_PARAM_BIS_TP = 106,
            NET_PHYSIOLOGY_PARAM_BIS_SEF = 107,
            NET_PHYSIOLOGY_PARAM_BIS_BC = 108,

            NET_PHYSIOLOGY_PARAM_ICG_CI = 110,
            NET_PHYSIOLOGY_PARAM_ICG_HR,
            NET_PHYSIOLOGY_PARAM_ICG_SV,
            NET_PHYSIOLOGY_PARAM_ICG_SVRI,
            NET_PHYSIOLOGY_PARAM_ICG_SI,
            NET_PHYSIOLOGY_PARAM_ICG_CO,
            NET_PHYSIOLOGY_PARAM_ICG_TFC,
            NET_PHYSIOLOGY_PARAM_ICG_SVR,
            NET_PHYSIOLOGY_PARAM_ICG_QI,
            NET_PHYSIOLOGY_PARAM_ICG_DO2I,

            NET_PHYSIOLOGY_PARAM_RM_P01 = 120,
            NET_PHYSIOLOGY_PARAM_RM_NIP,
            NET_PHYSIOLOGY_PARAM_RM_IE,
            NET_PHYSIOLOGY_PARAM_RM_CDYN,
            NET_PHYSIOLOGY_PARAM_RM_CSTATIC,
            NET_PHYSIOLOGY_PARAM_RM_RAWI,
            NET_PHYSIOLOGY_PARAM_RM_RAWE,
            NET_PHYSIOLOGY_PARAM_RM_RSBI,

            NET_PHYSIOLOGY_PARAM_IBP_ICP_CPP = 128,

            /// <summary>
            /// The fourteen VENT members run 129 to 142, just before AM_MAP = 143.
            /// </summary>
            NET_PHYSIOLOGY_PARAM_VENT_MAP = 129,
            NET_PHYSIOLOGY_PARAM_VENT_PEEP,
            NET_PHYSIOLOGY_PARAM_VENT_PIP,
            NET_PHYSIOLOGY_PARAM_VENT_AWRR,
            NET_PHYSIOLOGY_PARAM_VENT_VTI,
            NET_PHYSIOLOGY_PARAM_VENT_VTE,
            NET_PHYSIOLOGY_PARAM_VENT_MVI,
            NET_PHYSIOLOGY_PARAM_VENT_MVE,
            NET_PHYSIOLOGY_PARAM_VENT_FICO2_MMHG,
            NET_PHYSIOLOGY_PARAM_VENT_FICO2_PERCENT,
            NET_PHYSIOLOGY_PARAM_VENT_FICO2_KPA,
            NET_PHYSIOLOGY_PARAM_VENT_ETCO2_MMHG,
            NET_PHYSIOLOGY_PARAM_VENT_ETCO2_PERCENT,
            NET_PHYSIOLOGY_PARAM_VENT_ETCO2_KPA,

            /// <summary>
            /// The thirty-one AM members run 143 to 173, with MAC at 173, so PPV = 174 comes
            /// straight after. Adding an AM member would push MAC onto 174.
            /// </summary>
            NET_PHYSIOLOGY_PARAM_AM_MAP = 143,
            NET_PHYSIOLOGY_PARAM_AM_PEEP,
            NET_PHYSIOLOGY_PARAM_AM_PIP,
            NET_PHYSIOLOGY_PARAM_AM_AWRR,
            NET_PHYSIOLOGY_PARAM_AM_VTI,
            NET_PHYSIOLOGY_PARAM_AM_VTE,
            NET_PHYSIOLOGY_PARAM_AM_MVI,
            NET_PHYSIOLOGY_PARAM_AM_MVE,
            NET_PHYSIOLOGY_PARAM_AM_FICO2_MMHG,
            NET_PHYSIOLOGY_PARAM_AM_FICO2_PERCENT,
            NET_PHYSIOLOGY_PARAM_AM_FICO2_KPA,
            NET_PHYSIOLOGY_PARAM_AM_ETCO2_MMHG,
            NET_PHYSIOLOGY_PARAM_AM_ETCO2_PERCENT,
            NET_PHYSIOLOGY_PARAM_AM_ETCO2_KPA,
            NET_PHYSIOLOGY_PARAM_AM_EtO2,
            NET_PHYSIOLOGY_PARAM_AM_FiO2,
            NET_PHYSIOLOGY_PARAM_AM_EtN2O,
            NET_PHYSIOLOGY_PARAM_AM_FiN2O,
            NET_PHYSIOLOGY_PARAM_AM_EtHAL,
            NET_PHYSIOLOGY_PARAM_AM_FiHAL,
            NET_PHYSIOLOGY_PARAM_AM_EtENF,
            NET_PHYSIOLOGY_PARAM_AM_FiENF,
            NET_PHYSIOLOGY_PARAM_AM_EtISO,
            NET_PHYSIOLOGY_PARAM_AM_FiISO,
            NET_PHYSIOLOGY_PARAM_AM_EtSEV,
            NET_PHYSIOLOGY_PARAM_AM_FiSEV,
            NET_PHYSIOLOGY_PARAM_AM_EtDES,
            NET_PHYSIOLOGY_PARAM_AM_FiDES,
            NET_PHYSIOLOGY_PARAM_AM_EtAX,
            NET_PHYSIOLOGY_PARAM_AM_FiAX,
            NET_PHYSIOLOGY_PARAM_AM_MAC,
            NET_PHYSIOLOGY_PARAM_PPV = 174,
            NET_PHYSIOLOGY_PARAM_PAUSE_MINUTE = 175,
            NET_PHYSIOLOGY_PARAM_NELLCOR_ALARM = 180,
            NET_PHYSIOLOGY_PARAM_MAX = 181
        }

        #endregion

        #endregion

        #endregion

        #region ALARM
        /// <summary>
        /// NET_ALARM_LEVEL starts at LOW = 0, one below AlarmLevelF14.Lower = 1, so converting
        /// between the two needs an offset and not a cast.
        /// </summary>
        public enum NET_ALARM_LEVEL
        {
            NET_ALARM_LEVEL_LOW = 0x00,					// 低级报警
            NET_ALARM_LEVEL_MED,							// 中级报警
            NET_ALARM_LEVEL_HIGH,							// 高级报警
            NET_ALARM_LEVEL_HINT_INFO					// 提示信息，只记录报警事件，不产生报警
        }

        /// <summary>
        /// DISABLED = 0 makes an unset NET_ALARM_SWITCH read as off.
        /// </summary>
        public enum NET_ALARM_SWITCH
        {
            NET_ALARM_DISABLED = 0x00,					// 参数报警关闭
            NET_ALARM_ENABLED							// 参数报警开启
        }


        #endregion



        #region 配置选项报文 F14CMD_CONFIG_CONTROL

        #region HR


        /// <summary>
        /// The four HR alarm sources are numbered 0 to 3 in a row.
        /// </summary>
        public enum NET_ECG_HR_ALARM_SOURCE
        {
            NET_HR_ALARM_HR = 0x00,
            NET_HR_ALARM_PR,
            NET_HR_ALARM_AUTO_HR,
            NET_HR_ALARM_AUTO_PR
        }

        /// <summary>
        /// Here AUTO_HR and AUTO_PR are 0x03 and 0x04 and 0x02 is unused. The same-named members of
        /// NET_ECG_HR_ALARM_SOURCE are 2 and 3, so convert between the two enums by name and not by
        /// cast.
        /// </summary>
        public enum NET_PR_ALARM_SOURCE
        {
            NET_PR_ALARM_HR = 0x00,
            NET_PR_ALARM_PR = 0x01,
            NET_PR_ALARM_AUTO_HR = 0x03,
            NET_PR_ALARM_AUTO_PR = 0x04
        }
        #endregion
        #region ECG
        /// <summary>
        /// NET_ECG_DISPLAY_MODE values 0 to 2 are consecutive, with NORMAL as the default.
        /// </summary>
        public enum NET_ECG_DISPLAY_MODE
        {
            NET_ECG_DISPLAY_NORMAL = 0x00,
            NET_ECG_DISPLAY_MULTIPLE_LEAD,
            NET_ECG_DISPLAY_HALF_MULTIPLE_LEAD
        }
        // 滤波
        public enum NET_ECG_FILTER
        {
            NET_ECG_FILTER_MONIROT = 0x00,	//监护
            NET_ECG_FILTER_DIAGNOSE,		//诊断
            NET_ECG_FILTER_SURGERY			//手术
        }
        #endregion

        #region Set_Time_Freq
        /// <summary>
        /// NET_FREQUENCY_FILTER values are OFF 0, 50HZ 1 and 60HZ 2; the values are positions, not
        /// frequencies.
        /// </summary>
        public enum NET_FREQUENCY_FILTER
        {
            NET_ECG_FILTER_OFF = 0x00,
            NET_ECG_FILTER_50HZ,
            NET_ECG_FILTER_60HZ
        }
        #endregion

        #region HR /从什么地方取值情况

        /// <summary>
        /// NET_ECG_HR_FROM_SOURCE values are ECG 0, SPO2 1, BOTH 2 and AUTO 3.
        /// </summary>
        public enum NET_ECG_HR_FROM_SOURCE
        {
            NET_ECG_HR_FROM_ECG = 0x00,
            NET_ECG_HR_FROM_SPO2,
            NET_ECG_HR_FROM_BOTH,
            NET_ECG_HR_FROM_AUTO
        }
        #endregion


        #region 指令配置选项
        /// <summary>
        /// The values are positions, not lead counts: 3 leads is 0, 5 leads 1, 12 leads 2 and 6
        /// leads 3.
        /// </summary>
        public enum NET_ECG_LEAD_SYSTEM
        {
            NET_ECG_LEAD_3 = 0x00, //三导联
            NET_ECG_LEAD_5 = 0x01, //五导联
            NET_ECG_LEAD_12 = 0x02, //十二导联
            NET_ECG_LEAD_6 = 0x03 //六导联
        }

        #region 导联类型
        /// <summary>
        /// NET_ECG_LEAD_STYLE_TYPE has AHA = 0 and IEC = 1.
        /// </summary>
        public enum NET_ECG_LEAD_STYLE_TYPE
        {
            NET_ECG_LEAD_STYLE_AHA = 0X00,
            NET_ECG_LEAD_STYLE_IEC = 0X01,
        }
        #endregion


        #region  St模式
        /// <summary>
        /// NET_ECG_ST_ALARM_MODE has REAL_TIME = 0 and RELATIVE = 1.
        /// </summary>
        public enum NET_ECG_ST_ALARM_MODE
        {
            NET_ECG_ST_ALARM_MODE_REAL_TIME = 0x00,
            NET_ECG_ST_ALARM_MODE_RELATIVE = 0x01,
        }
        #endregion

        /// <summary>
        /// The fixed gains run 0 to 10, X_0125 to X_8. Each automatic gain is its fixed gain plus
        /// 20, so X_AUTO_1 is 3 + 20 = 23. NONE = 100 stands apart from both runs.
        /// </summary>
        public enum NET_WAVE_GAIN_TYPE
        {
            NET_WAVE_GAIN_X_0125 = 0x00,
            NET_WAVE_GAIN_X_025,
            NET_WAVE_GAIN_X_05,
            NET_WAVE_GAIN_X_1,
            NET_WAVE_GAIN_X_2,
            NET_WAVE_GAIN_X_3,
            NET_WAVE_GAIN_X_4,
            NET_WAVE_GAIN_X_5,
            NET_WAVE_GAIN_X_6,
            NET_WAVE_GAIN_X_7,
            NET_WAVE_GAIN_X_8,
            NET_WAVE_GAIN_X_AUTO_0125 = 20,
            NET_WAVE_GAIN_X_AUTO_025,
            NET_WAVE_GAIN_X_AUTO_05,
            NET_WAVE_GAIN_X_AUTO_1,
            NET_WAVE_GAIN_X_AUTO_2,
            NET_WAVE_GAIN_X_AUTO_3,
            NET_WAVE_GAIN_X_AUTO_4,
            NET_WAVE_GAIN_X_AUTO_5,
            NET_WAVE_GAIN_X_AUTO_6,
            NET_WAVE_GAIN_X_AUTO_7,
            NET_WAVE_GAIN_X_AUTO_8,
            NET_WAVE_GAIN_X_NONE = 100
        }

        /// <summary>
        /// TECH_ALARM_CO_START is 0 and END is 5, so four CO alarms lie between them.
        /// </summary>
        public enum NET_CO_TECH_ALARM_TYPE
        {
            TECH_ALARM_CO_START = 0x00,
            TECH_ALARM_CO_TB_SENSOR_OFF,
            TECH_ALARM_CO_TI_SENSOR_OFF,
            TECH_ALARM_CO_TB_EXCEED,
            TECH_ALARM_CO_INIT_ERR,
            TECH_ALARM_CO_END
        }

        #endregion

        #region DISPLAY MODEL
        /// <summary>
        /// NET_PR_FROM_SOURCE has NULL = 0. SPO2 is 1, and the four IBP sources follow as 2 to 5.
        /// </summary>
        public enum NET_PR_FROM_SOURCE
        {
            NET_PR_FROM_NULL = 0x00,
            NET_PR_FROM_SPO2 = 0x01,
            NET_PR_FROM_IBP_ART,
            NET_PR_FROM_IBP_PA,
            NET_PR_FROM_IBP_P1,
            NET_PR_FROM_IBP_P2
        }
        #endregion

        #endregion


        #region IBP
        /// <summary>
        /// NET_IBP_MARK numbers ART 0 through P2 7, with MAX 8. Adding 7 gives the module type and
        /// adding 14 gives the wave type.
        /// </summary>
        public enum NET_IBP_MARK
        {
            NET_IBP_MARK_ART = 0x00,
            NET_IBP_MARK_PA,
            NET_IBP_MARK_CVP,
            NET_IBP_MARK_RAP,
            NET_IBP_MARK_LAP,
            NET_IBP_MARK_ICP,
            NET_IBP_MARK_P1,
            NET_IBP_MARK_P2,
            NET_IBP_MARK_MAX
        }
        #endregion

        #region CO2
       
        /// <summary>
        /// NET_SCALE_MODE starts at 1, so a default NET_SCALE_MODE of 0 is neither auto nor manual.
        /// </summary>
        public enum NET_SCALE_MODE
        {
            NET_SCALE_AUTO = 0x01,
            NET_SCALE_MANUAL = 0x02
        }

        /// <summary>
        /// In NET_CO2_SCALE_TYPE, HIGH is 0 and LOW is 1.
        /// </summary>
        public enum NET_CO2_SCALE_TYPE
        {
            NET_CO2_SCALE_HIGH = 0x00,
            NET_CO2_SCALE_LOW
        }

        /// <summary>
        /// In NET_CO2_MODULE_TYPE, MAINSTREAM is 0 and SIDESTREAM is 1.
        /// </summary>
        public enum NET_CO2_MODULE_TYPE
        {
            NET_CO2_MODULE_MAINSTREAM = 0x00,
            NET_CO2_MODULE_SIDESTREAM
        }

        /// <summary>
        /// In NET_CO2_INTUBATION_MODE, END is 0 and START is 1, so an unset mode reads as ended.
        /// </summary>
        public enum NET_CO2_INTUBATION_MODE
        {
            NET_CO2_INTUBATION_END = 0x00,
            NET_CO2_INTUBATION_START
        }
        #endregion


        #region RESP

        /// <summary>
        /// In NET_RESP_LEAD_TYPE, LEAD_I is 0 and LEAD_II is 1.
        /// </summary>
        public enum NET_RESP_LEAD_TYPE
        {
            NET_RESP_LEAD_I = 0x00,
            NET_RESP_LEAD_II
        }
        #endregion


        #region TEMP

        /// <summary>
        /// NET_TEMP_SENSOR has two sensor types, 0 and 1.
        /// </summary>
        public enum NET_TEMP_SENSOR
        {
            NET_TEMP_SENSOR_YSI10K = 0x00,
            NET_TEMP_SENSOR_YSI2252K
        }

        /// <summary>
        /// NET_TEMP_MEASURE_POSITION has SKIN = 0 and CAVITY = 1.
        /// </summary>
        public enum NET_TEMP_MEASURE_POSITION
        {
            NET_TMEP_MEASURE_SKIN = 0x00,
            NET_TMEP_MEASURE_CAVITY
        }

        /// <summary>
        /// T1 is 1 and T2 is 2, so the third member, 3, equals T1 | T2.
        /// </summary>
        public enum NET_TEMP_NUM
        {
            NET_TEMP_T1 = 0x01,
            NET_TEMP_T2,
            NET_TEMP_T2ANDT2
        }

        /// <summary>
        /// NET_QUICK_TEMP_MEASURE_MODE has FORECAST = 0 and MONITOR = 1.
        /// </summary>
        public enum NET_QUICK_TEMP_MEASURE_MODE
        {
            NET_QUICK_TMEP_MEASURE_FORECAST = 0x00,
            NET_QUICK_TMEP_MEASURE_MONITOR
        }

        /// <summary>
        /// NET_QUICK_TEMP_MEASURE_POSITION numbers the three measuring positions 0 to 2.
        /// </summary>
        public enum NET_QUICK_TEMP_MEASURE_POSITION
        {
            NET_QUICK_TMEP_MEASURE_ORAL_CAVITY = 0x00,
            NET_QUICK_TMEP_MEASURE_AXILLARY,
            NET_QUICK_TMEP_MEASURE_RECTUM
        }

        #endregion


        #region SPO2

        /// <summary>
        /// NET_SPO2_SENSITIVE puts HIGH at 0, MID at 1 and LOW at 2, so lower numbers mean higher
        /// sensitivity.
        /// </summary>
        public enum NET_SPO2_SENSITIVE
        {
            NET_SPO2_SENSITIV_HIGH = 0x00,
            NET_SPO2_SENSITIV_MID,
            NET_SPO2_SENSITIV_LOW
        }

        /// <summary>
        /// Each value equals the number in its name, and OFF is 0xFF = 255, so it cannot be
        /// confused with any real value.
        /// </summary>
        public enum NET_SPO2_SATSECONDS
        {
            NET_SPO2_SATSECONDS_0 = 0,
            NET_SPO2_SATSECONDS_10 = 10,
            NET_SPO2_SATSECONDS_25 = 25,
            NET_SPO2_SATSECONDS_50 = 50,
            NET_SPO2_SATSECONDS_100 = 100,
            NET_SPO2_SATSECONDS_OFF = 0xFF
        }

        #endregion


        #region PPV

        /// <summary>
        /// NULL = 0 turns PPV off, and 1 to 3 pick its data source.
        /// </summary>
        public enum NET_PPV_FROM_SOURCE
        {
            NET_PPV_FROM_NULL = 0x00, //关闭PPV
            NET_PPV_FROM__IBP_ART = 0x01, //PPV打开 使用ART_SYS作为计算PPV的数据源
            NET_PPV_FROM_IBP_P1 = 0x02, //PPV打开 使用IBP_P1作为计算PPV的数据源
            NET_PPV_FROM_IBP_P2 = 0x03, //PPV打开 使用IBP_P2作为计算PPV的数据源
        }

        #endregion

        #region AG

        /// <summary>
        /// NET_AG_MODULE_TYPE values run 0 to 3.
        /// </summary>
        public enum NET_AG_MODULE_TYPE
        {
            NET_AG_MODULE_MAINSTREAM = 0x00, //主流模块
            NET_AG_MODULE_SIDESTREAM_OXYGEN, //旁流有氧模块
            NET_AG_MODULE_SIDESTREAM_NO_OXYGEN, // 旁流无氧
            NET_AG_MODULE_USER_0		// 预留不可用
        }

        /// <summary>
        /// Here SEV is 3 and DES is 4, but NET_AM_ANESTHETIC swaps them (DES 3, SEV 4). Map between
        /// the two by name.
        /// </summary>
        public enum NET_AG_ANESTHETIC
        {
            NET_AG_ANESTHETIC_HAL = 0x00,	// HAL
            NET_AG_ANESTHETIC_ENF,			// ENF
            NET_AG_ANESTHETIC_ISO,			// ISO
            NET_AG_ANESTHETIC_SEV,			// SEV
            NET_AG_ANESTHETIC_DES,			// DES
            NET_AG_ANESTHETIC_AX			// AX
        }
        #endregion
        #region NIBP

        /// <summary>
        /// NET_NIBP_ASSIST_VENIPUNCTURE has END = 0 and START = 1.
        /// </summary>
        public enum NET_NIBP_ASSIST_VENIPUNCTURE
        {
            NET_NIBP_ASSIST_VENIPUNCTURE_END = 0x00,
            NET_NIBP_ASSIST_VENIPUNCTURE_START,
        }

        /// <summary>
        /// NET_NIBP_MEASURE_MODE values are MANUAL 0, AUTO 1, CONTINUAL 2 and SEQUENCE 3. MANUAL is
        /// the default for NibpMTDStruct and ParaConfig.
        /// </summary>
        public enum NET_NIBP_MEASURE_MODE
        {
            NET_NIBP_MANUAL = 0x00,
            NET_NIBP_AUTO,
            NET_NIBP_CONTINUAL,
            NET_NIBP_SEQUENCE,
        }

        /// <summary>
        /// NET_NIBP_MEASURE_STATUS numbers WAITING 0, MEASURING 1 and NONE 2, so an unset status
        /// reads as waiting.
        /// </summary>
        public enum NET_NIBP_MEASURE_STATUS
        {
            NET_NIBP_STATUS_WAITING = 0x00,
            NET_NIBP_STATUS_MEASURING,
            NET_NIBP_STATUS_NONE,
        }
        #endregion

        #region CO

        /// <summary>
        /// NEW_RESULT is 1 and UPDATE_RESULT is 2, so 0 matches neither.
        /// </summary>
        public enum NET_PAWP_RESULT_TYPE
        {
            NET_NEW_RESULT = 0x01,
            NET_UPDATE_RESULT
        }

        #endregion

        /// <summary>
        /// ParaConfig中EnumStr获取的枚举KEY值，根据C程序更改
        /// </summary>
        public enum NET_MONITOR_DEVICE_INFO_TYPE
        {
            /// <summary>
            /// The device info types start at 0X01 and count on to 3.
            /// </summary>
            SERIAL_NUMBER = 0X01,	// 监护仪设备序列号(主板序列号)
            MANUFACTURES_MAC_ADDRESS,		//CMS厂商分配MAC地址，监护仪如果有WiFi连接，必须回传
            USER_MAC_ADDRESS		// 模块设置的自定义MAC地址
        };

        /// <summary>
        /// 在ParaConfig中用到的枚举自定义数据
        /// </summary>
        #region ParaConfig设计的枚举
        public enum NET_RESP_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// These sub-ids start at 1. 0X01 and 0X02 are the middle bytes of
            /// Key_PARA_RESP_LeadType and Key_PARA_RESP_ApneaTime, and 0X01 is also the low byte of
            /// Key_RESPConfig_value.
            /// </summary>
            NET_RESP_LEAD_TYPE_ID = 0X01,					// 导联选导配置选项
            NET_RESP_APNEA_TIME_ID,							// 窒息报警延迟配置选项
            NET_RESP_WAVE_GAIN_ID							// 呼吸波形增益
        }

        public enum NET_TEMP_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// NET_TEMP_CONFIG_COMMAND_ID numbers its three options 1 to 3.
            /// </summary>
            NET_TEMP_SENSOR_TYPE_ID = 0X01,					// 传感器类型配置选项
            NET_TEMP_MEASURE_POSITION_ID,					// 测试点配置选项
            NET_TEMP_NUM
        }

        public enum NET_QUICK_TEMP_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// NET_QUICK_TEMP_CONFIG_COMMAND_ID numbers its options 1 to 5.
            /// </summary>
            NET_QUICK_TEMP_MEASURE_MODE_ID = 0X01,    		// 测量模式配置选项
            NET_QUICK_TEMP_MEASURE_POSITION_ID,				// 测试点配置选项
            NET_QUICK_TEMP_MONITOR_TIME_ID,					// 监测模式剩余时间配置选项
            NET_QUICK_TEMP_MONITOR_CLOCK_ID,				// 监测模式剩余时间(钟表)配置选项
            NET_QUICK_TEMP_MONITOR_REFERNCE					// 当前监测温度配置选项
        }

        public enum NET_IBP_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// NET_IBP_CONFIG_COMMAND_ID numbers its options 1 to 5, and the new scale option is 5.
            /// </summary>
            NET_IBP_EXTEND_MARK_P1_TYPE_ID = 0x01,			// ibp扩展标识配置选项P1
            NET_IBP_EXTEND_MARK_P2_TYPE_ID,					// ibp扩展标识配置选项P2
            NET_IBP_SCALE_ID,								// ibp扩展标识配置选项ART 以及其它4通道
            NET_IBP_NAME_CONFLICT_ID,						// ibp标识名字冲突报警配置选项
            NET_IBP_SCALE_ID_NEW							// ibp标识 ART 以及其它4通道 增加波形类型by20120224
        }
        public enum NET_PPV_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// NET_PPV_CONFIG_COMMAND_ID has a single option, 0x01.
            /// </summary>
            NET_PPV_FROM_SOURCE_ID = 0x01,					// PPV数据来源

        }

        public enum NET_CO2_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// NET_CO2_CONFIG_COMMAND_ID numbers its options 1 to 6, with INTUBATION_MODE at 6.
            /// </summary>
            NET_CO2_MODULE_TYPE_ID = 0x01,					// CO2 CO2模块类型配置选项
            NET_CO2_APNEA_TIME_ID,							// CO2 窒息报警配置选项配置选项
            NET_CO2_ATMOSPHERIC_ID,							// CO2 大气压
            NET_CO2_SCALE_ID,								// CO2 量程选项
            NET_CO2_SCALE_ID_NEW,							// CO2 量程选项 增加scale模式  by20120224
            NET_CO2_INTUBATION_MODE_ID						// CO2 插管模式 by20120227

        }

        public enum NET_AG_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// NET_AG_CONFIG_COMMAND_ID numbers its options 1 to 7, with AUTOFLAG at 7.
            /// </summary>
            NET_AG_ANESTHETIC_TYPE_ID = 0x01,				// 麻醉药类型选择收到：ENF/ISO/HAL/N20/AXphana/SEV/DES/AUTO
            NET_AG_MODULE_TYPE_ID,							// AG 模块类型配置选项
            NET_AG_APNEA_TIME_ID,							// AG 窒息报警配置选项配置选项
            NET_AG_ATMOSPHERIC_ID,							// AG 大气压
            NET_AG_SCALE_ID,								// AG 量程选项
            NET_AG_SCALE_ID_NEW,							// AG 量程选项 增加波形类型
            NET_AG_AUTOFLAG_ID								// AG 自动辨识开关
        }

        public enum NET_VENT_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// NET_VENT_CONFIG_COMMAND_ID has a single option, 0X01.
            /// </summary>
            NET_VENT_SCALE_ID = 0X01						// VENT量程设置
        }

        public enum NET_AM_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// This enum reuses the name NET_VENT_SCALE_ID. Both copies are 1, but they belong to
            /// different enums and need their enum name to tell them apart.
            /// </summary>
            NET_VENT_SCALE_ID = 0x01,						// AM 量程设置
            NET_AM_ATMOSPHERIC_ID,							// AM 大气压
            NET_AM_ANESTHETIC_TYPE_ID						// 麻醉药类型选择收到：ENF/ISO/HAL/N20/AXphana/SEV/DES/AUTO
        }


        public enum NET_RM_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// NET_RM_CONFIG_COMMAND_ID has a single option, 0x01.
            /// </summary>
            NET_RM_SCALE_ID = 0x01							// RM 量程选项
        }

        public enum NET_RMCO2_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// NET_RMCO2_CONFIG_COMMAND_ID has a single option, 0x01.
            /// </summary>
            NET_RMCO2_SCALE_ID = 0x01						// RMCO2 量程选项
        }

        public enum NET_BIS_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// NET_BIS_CONFIG_COMMAND_ID has a single option, 0x01.
            /// </summary>
            NET_BIS_SCALE_ID = 0x01							// BIS量程配置选项
        }

        public enum NET_NIBP_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// The options run 0x01 to 0x0A, then 0x10 to 0x13, then 0x200. MEASURE_MODE_ID 0x01
            /// and FUNCNTION_CONFIG_ID 0x200 equal the ushort constants
            /// Key_CMD_NIBP_MEASURE_MODE_ID and Key_CMD_NIBP_MEASURE_FUNCNTION_CONFIG_ID.
            /// </summary>
            NET_NIBP_MEASURE_MODE_ID = 0x01,				// 血压测量模式配置选项
            NET_NIBP_MEASURE_STATUS_ID,						// 血压测量状态配置选项
            NET_NIBP_DISPLAY_MODE_ID,						// 血压显示模式配置选项
            NET_NIBP_ONE_MEASURE,							// 一次成功测量结果
            NET_NIBP_INFLATION_MODE_ID,						// 血压充气模式配置选项
            NET_NIBP_INFLATION_VALUE_ID,					// 血压充气压力配置选项
            NET_NIBP_PR_SWITCH,								// 是否显示脉率值
            NET_NIBP_MEASURE_TIMEEX_ID,						// 血压测量周期配置选项
            NET_NIBP_MEASURE_CLOCK_ID,						// 倒计时时间
            NET_NIBP_ASSIST_VENIPUNCTURE_ID,				// 辅助穿刺模式
            NET_NIBP_MEASURE_TIMEEX_CONFIG_ID = 0x10,		// 血压测量周期可配置选项
            NET_NIBP_MEASURE_SEQUENCE_COUNT_RANGE_ID,		// 最大序列阶段个数配置选项
            NET_NIBP_MEASURE_SEQUENCE_PHASE_RANGE_ID,		// 序列各阶段可选范围配置选项
            NET_NIBP_MEASURE_SEQUENCE_CONFIG_ID,			// 序列各阶段配置选项
            NET_NIBP_MEASURE_FUNCNTION_CONFIG_ID = 0x200	// CMD FunConfig NIBP
        }

        public enum NET_ECG_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// The sub-ids run 0X01 to 0x0E and then 0X10 to 0x17. Several of them are the middle
            /// byte of a Key_PARA_ECG_ constant: 0x0C is ARR_ANALYSIS_ID in
            /// Key_PARA_ECG_ARRSwitchStatus 0x220C01, and 0x13 is WAVE_GAIN in
            /// Key_PARA_ECG_Wavegain 0x221302.
            /// </summary>
            NET_ECG_LEAD_SYSTEM_ID = 0X01,					// 导联系统收到：3导/5导/12导配置选项
            NET_ECG_CALCULATE_LEAD_ID,						// 计算导联收到：I/II/III/AvR/AvF
            NET_ECG_HR_ALARM_SOURCE_ID,						// HR报警源配置选项
            NET_ECG_LINK_ID,								// 心电连接配置选项
            NET_ECG_DISPLAY_MODE_ID,						// 心电显示模式配置选项
            NET_ECG_FREQUENCY_FILTER_MODE_ID,				// 信号频率滤波模式配置
            NET_ECG_FILTER_MODE_ID,							// 诊断监护滤波模式配置选项
            NET_ECG_INTELLIGENT_MODE_ID,					// 智能频率模式配置选项，暂不支持
            NET_ECG_SYNCHRO_THROB_ID,						// 同步起搏信号处理配置选项
            NET_ECG_PACE_SWITCH_ID,							// 起搏检测开关控制 
            NET_ECG_ST_ANALYSIS_ID,							// ST分析开关控制 
            NET_ECG_ARR_ANALYSIS_ID,						// 心律失常分析开关控制 
            NET_ECG_CHANNEL_ID,								// 上传波形配置选项
            NET_ECG_HR_FROM_SOURCE,
            /// <summary>
            /// Counting on from AJUST = 0X0010 gives ARR_SELF_LEARN 0x11, LEAD_STYLE 0x12,
            /// WAVE_GAIN 0x13, ARR_TYPE_CONFIG_ID 0x14, VA 0x15, VB 0x16 and ST_ALARM_MODE_ID 0x17.
            /// </summary>
            NET_ECG_AJUST = 0X0010, 						// ECG调节选项
            NET_ECG_ARR_SELF_LEARN,							// 心律失常报警自学习配置选项
            NET_ECG_LEAD_STYLE,								// 导联类型
            NET_ECG_WAVE_GAIN,								// ECG波形增益选项
            NET_ECG_ARR_TYPE_CONFIG_ID,						// 心律失常报警组合配置选项
            NET_ECG_VA_SET_LEAD_TYPE,						// VA设定导联
            NET_ECG_VB_SET_LEAD_TYPE,						// VB设定导联
            NET_ECG_ST_ALARM_MODE_ID,						// ST报警模式选项
            NET_ECG_FUNCNTION_CONFIG_ID = 0X200				// CMD FunConfig ECG

        }
        /// <summary>
        /// NET_BATTERY_COULOMB_TYPE numbers five battery levels 0 to 4.
        /// </summary>
        public enum NET_BATTERY_COULOMB_TYPE
        {
            NET_BATTERY_0 = 0X00,
            NET_BATTERY_1,
            NET_BATTERY_2,
            NET_BATTERY_3,
            NET_BATTERY_4,
        }

        /// <summary>
        /// NET_SIGNAL_1 is 0, so each value is its bar number minus one, and LAN is 0XFF, outside
        /// that range.
        /// </summary>
        public enum NET_SIGNAL_INTENSITY_TYPE
        {
            NET_SIGNAL_1 = 0X00,
            NET_SIGNAL_2,
            NET_SIGNAL_3,
            NET_SIGNAL_4,
            NET_SIGNAL_5,
            NET_LAN = 0XFF,
        }

        /// <summary>
        /// NET_SPO2_CONFIG_COMMAND_ID numbers its options 1 to 4. SENSITIVE_ID = 1 is the low byte
        /// of Key_SPO2Config_value.
        /// </summary>
        public enum NET_SPO2_CONFIG_COMMAND_ID
        {
            NET_SPO2_SENSITIVE_ID = 0X01,					//探头选择：灵敏度选项
            NET_SPO2_PITCH_SWITCH_ID,						// 探头选择：变调是否开启
            NET_SPO2_SATSECONDS_ID,							// SATSECONDS.
            NET_SPO2_DESATLIMIT_ID,							// DESAT LIMIT.
        }

        public enum NET_PR_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// NET_PR_CONFIG_COMMAND_ID has two options, 1 and 2.
            /// </summary>
            NET_PR_FROM_SOURCE_ID = 0X01,					// PR波形来源配置选项
            NET_PR_ALARM_SOURCE_ID							// PR报警来源配置选项
        }

        public enum NET_MAINTAIN_CONFIG_COMMAND_ID
        {
            /// <summary>
            /// The options run 0x01 to 0x0A, then 0x50 to 0x5A, then 0x60 to 0x62. LABEL 0x50,
            /// WIFI_SETTING 0x53, SERVER_IP 0x56 and WIFI_EXTRA_SETTING 0x57 are the low bytes of
            /// the Key_PARA_ configuration keys built on 0x200.
            /// </summary>
            NET_MAINTAIN_MACHINE_ID = 0x01,
            NET_MAINTAIN_MANUFACTURER_ID,
            NET_MAINTAIN_SYSTEM_SOFTWARE_ID,
            NET_MONITOR_DEMO,
            NET_LOAD_MODULE_COLOR,
            NET_ALARM_VOICE_STATE,
            NET_FACTORY_MODULE_CONFIG,
            NET_MONITOR_NFC,
            NET_MONITOR_DEVICE_DEPARTMENT,
            NET_ALARM_VOICE_STATE_CONFIG,
            /// <summary>
            /// Counting on from MONITOR_LABEL = 0x50 gives BATTERY_COULOMB 0x51, SIGNAL_INTENSITY
            /// 0x52 and so on up to MONITOR_BATTERY_COULOMB 0x5A.
            /// </summary>
            NET_MONITOR_LABEL = 0x50,
            NET_BATTERY_COULOMB,
            NET_SIGNAL_INTENSITY,
            NET_WIFI_SETTING,
            NET_AP_SCAN_RESULT,
            NET_CALL_NURSE,
            NET_SERVER_IP,
            NET_WIFI_EXTRA_SETTING,
            NET_ALARM_LATCH,
            NET_RECONNECT_TIME,
            NET_MONITOR_BATTERY_COULOMB,
            NET_MONITOR_MODE = 0x60,
            NET_MONITOR_WORK_TYPE,
            NET_MODULE_INFO
        }

        public enum NET_PATIENT_INFO_QUERY_COMMAND_ID
        {
            /// <summary>
            /// NET_PATIENT_INFO_QUERY_COMMAND_ID has ONE_PATIENT 1 and IMPORT_MULTI 2.
            /// </summary>
            NET_ONE_PATIENT_INFO_QUERY_ID = 0x01,
            NET_IMPORT_MULTI_PATIENT_INFO_ID
        }

        public enum NET_AUTHENTI_MODE
        {
            /// <summary>
            /// NET_AUTHENTI_MODE values run OPEN 0 to EAP_WPA2 5.
            /// </summary>
            NET_AUTHENTI_OPEN = 0x00,						// AUTHENTU_OPEN
            NET_AUTHENTI_WEP,								// WEP
            NET_AUTHENTI_WPA,								// WPA
            NET_AUTHENTI_WPA2,								// WPA2
            NET_AUTHENTI_EAP_WPA,							// EAP_WPA
            NET_AUTHENTI_EAP_WPA2,							// EAP_WPA2
        }




        public enum NET_WIFI_BAND_MODE
        {
            /// <summary>
            /// NET_WIFI_BAND_MODE has 2.4G = 0, 5G = 1 and DUAL = 2.
            /// </summary>
            NET_WIFI_BAND_24G = 0X00,// 2.4G
            NET_WIFI_BAND_5G,// 5G
            NET_WIFI_BAND_DUAL     // 双频
        }
        public enum NET_WIFI_IBSS_CHANNEL
        {
            /// <summary>
            /// Each channel value equals its channel number, 1 to 14, and ALL = 0 means automatic.
            /// </summary>
            NET_WIFI_IBSS_CHANNEL_ALL = 0X00,// 自动
            NET_WIFI_IBSS_CHANNEL_1 = 1,
            NET_WIFI_IBSS_CHANNEL_2,
            NET_WIFI_IBSS_CHANNEL_3,
            NET_WIFI_IBSS_CHANNEL_4,
            NET_WIFI_IBSS_CHANNEL_5,
            NET_WIFI_IBSS_CHANNEL_6,
            NET_WIFI_IBSS_CHANNEL_7,
            NET_WIFI_IBSS_CHANNEL_8,
            NET_WIFI_IBSS_CHANNEL_9,
            NET_WIFI_IBSS_CHANNEL_10,
            NET_WIFI_IBSS_CHANNEL_11,
            NET_WIFI_IBSS_CHANNEL_12,
            NET_WIFI_IBSS_CHANNEL_13,
            NET_WIFI_IBSS_CHANNEL_14,
        }


        public enum NET_POWER
        {
            /// <summary>
            /// NET_POWER has LOW 0, MID 1 and HIGHT 2.
            /// </summary>
            NET_POWER_LOW = 0X00,// 低
            NET_POWER_MID,// 中
            NET_POWER_HIGHT     // 高
        }

        public enum NET_IP_GET_MODE
        {
            /// <summary>
            /// NET_IP_GET_MODE has STATIC = 0 and DHCP = 1.
            /// </summary>
            NET_IP_STATIC = 0X00,// 静态
            NET_IP_DHCP     // DHCP
        }

        public enum NET_WIFI_TRANSMISSION_DATARATE
        {
            /// <summary>
            /// The values are positions, not rates: NET_DATARATE_6M is 5 and NET_DATARATE_54M is
            /// 12. Reading a speed needs a lookup, not the number itself.
            /// </summary>
            NET_DATARATE_AUTO = 0x00,				// 自动
            NET_DATARATE_1M,					// 1M
            NET_DATARATE_2M,					// 2M
            NET_DATARATE_5_5M,					// 5.5M
            NET_DATARATE_11M,					// 11M
            NET_DATARATE_6M,					// 6M
            NET_DATARATE_9M,					// 9M
            NET_DATARATE_12M,					// 12M
            NET_DATARATE_18M,					// 18M
            NET_DATARATE_25M,					// 25M
            NET_DATARATE_36M,					// 36M
            NET_DATARATE_48M,					// 48M
            NET_DATARATE_54M					// 54M
        }

        public enum NET_WIFI_BAND_RATE        // 802 11 b 兼容速率
        {
            /// <summary>
            /// NET_WIFI_BAND_RATE has B_G_N = 0 and B_G = 1.
            /// </summary>
            NET_BAND_RATE_B_G_N = 0x00,				// APP 2.4G 802 11 b g n
            NET_BAND_RATE_B_G						// APP 2.4G 802 11 b g
        }


        public enum NET_WIFI_5G_CHANNEL
        {
            /// <summary>
            /// Each 5G value equals its channel number, from 36 to 165, and ALL = 0 means
            /// automatic.
            /// </summary>
            NET_WIFI_5G_CHANNEL_ALL = 0X00,				// 自动
            NET_WIFI_5G_CHANNEL_36 = 36,
            NET_WIFI_5G_CHANNEL_40 = 40,
            NET_WIFI_5G_CHANNEL_44 = 44,
            NET_WIFI_5G_CHANNEL_48 = 48,
            NET_WIFI_5G_CHANNEL_100 = 100,
            NET_WIFI_5G_CHANNEL_104 = 104,
            NET_WIFI_5G_CHANNEL_108 = 108,
            NET_WIFI_5G_CHANNEL_112 = 112,
            NET_WIFI_5G_CHANNEL_116 = 116,
            NET_WIFI_5G_CHANNEL_132 = 132,
            NET_WIFI_5G_CHANNEL_136 = 136,
            NET_WIFI_5G_CHANNEL_140 = 140,

            NET_WIFI_5G_CHANNEL_149 = 149,
            NET_WIFI_5G_CHANNEL_153 = 153,
            NET_WIFI_5G_CHANNEL_157 = 157,
            NET_WIFI_5G_CHANNEL_161 = 161,
            NET_WIFI_5G_CHANNEL_165 = 165
        }

        public enum NET_REGION
        {
            /// <summary>
            /// NET_REGION starts at 0x01, so a default NET_REGION, for example in
            /// NetWifiExtraConfig, is 0 and matches no region.
            /// </summary>
            NET_US_DOMAIN = 0x01,    					// 美国
            NET_EUROPE_DOMAIN,						// 欧洲
            NET_CHINA_DOMAIN,						// 中国
            NET_OTHERS_DOMAIN						// 其他
        }

        public enum NET_ON_OFF
        {
            /// <summary>
            /// NET_ON_OFF has OFF = 0 and ON = 1.
            /// </summary>
            NET_OFF = 0x00,							// 无
            NET_ON									// 有
        }

        public enum NET_RECONNECT_TIME_TYPE
        {
            /// <summary>
            /// The values are positions 0 to 3, not durations.
            /// </summary>
            NET_TIME_5SEC = 0x00,					// 5秒
            NET_TIME_30SEC,						// 30秒
            NET_TIME_1MIN,							// 1分钟
            NET_TIME_3MIN							// 3分钟
        }

        public enum NET_NET_CONNECT_TYPE_ENUM
        {
            /// <summary>
            /// NET_NET_CONNECT_TYPE_ENUM has MONITOR = 0 and TELEMETRY = 1.
            /// </summary>
            NET_NET_MONITOR = 0x00,
            NET_NET_TELEMETRY
        }
        #endregion

        #region Agparas
        public enum NET_AG_TECH_ALARM_TYPE
        {
            /// <summary>
            /// TECH_ALARM_AG_START is 0 and END is 9, so eight AG alarms lie between them.
            /// </summary>
            TECH_ALARM_AG_START = 0x00,
            TECH_ALARM_AG_WATERTRAP_OFF,
            TECH_ALARM_AG_WATERTRAP_CHANGE,
            TECH_ALARM_AG_WATERTRAP_TYPE_ERROR,
            TECH_ALARM_AG_WATERTRAP_OCCLUDE,
            TECH_ALARM_AG_CALIBRATE_FAIL,
            TECH_ALARM_AG_ZERO_FAIL,
            TECH_ALARM_AG_NO_OXYGEN_SENSOR,
            TECH_ALARM_AG_CHANGE_OXYGEN_SENSOR,
            TECH_ALARM_AG_END
        }

        public enum NET_AM_ANESTHETIC
        {
            /// <summary>
            /// Here DES is 3 and SEV is 4, the reverse of NET_AG_ANESTHETIC; the other four members
            /// match.
            /// </summary>
            NET_AM_ANESTHETIC_HAL = 0x00,	// HAL
            NET_AM_ANESTHETIC_ENF,			// ENF
            NET_AM_ANESTHETIC_ISO,			// ISO
            NET_AM_ANESTHETIC_DES,			// DES
            NET_AM_ANESTHETIC_SEV,			// SEV
            NET_AM_ANESTHETIC_AX			// AX
        }



        #endregion


        #region BisParas

        public enum NET_BIS_SCALE_VALUE_ENUM
        {
            /// <summary>
            /// NET_BIS_SCALE_VALUE_ENUM starts at 0x01, so 0 is not a named scale.
            /// </summary>
            NET_BIS_VAL_50 = 0x01,				// BIS上下限为0-50
            NET_BIS_VAL_100 = 0x02,				// BIS上下限为0-100
            NET_BIS_VAL_200 = 0x03,				// BIS上下限为0-200
            NET_BIS_VAL_500 = 0x04				// BIS上下限为0-500
        }


        #endregion

        #region System Configuration 

        /// <summary>
        /// This enum is private, so it can only be named from inside CommonEnumConst.
        /// </summary>
        private enum NET_MONITOR_NFC_STATE
        {
            NET_MONITOR_IS_NOT_NFC = 0x00,
            NET_MONITOR_IS_NFC
        }


        /// <summary>
        /// NET_MONITOR_STATE values run NORMAl 0 to NIGHT 3.
        /// </summary>
        public enum NET_MONITOR_STATE
        {
            NET_MONITOR_IS_NORMAl = 0x00,
            NET_MONITOR_IS_STANDBY,
            NET_MONITOR_IS_PRIVACY,
            NET_MONITOR_IS_NIGHT
        }

        /// <summary>
        /// NET_MONITOR_DEMO_STATE has NOT_DEMO = 0 and DEMO = 1.
        /// </summary>
        public enum NET_MONITOR_DEMO_STATE
        {
            NET_MONITOR_IS_NOT_DEMO = 0x00,
            NET_MONITOR_IS_DEMO
        }
        #endregion

        #region ALarm__1
        /// <summary>
        /// START is 0 and END is one past the last real member, so END − START − 1 gives the number
        /// of alarm members: here END is 16, giving 15.
        /// </summary>
        public enum NET_ECG_TECH_ALARM_TYPE
        {
            NET_TECH_ALARM_ECG_START = 0x00,
            NET_TECH_ALARM_ECG_LEAD_OFF,
            NET_TECH_ALARM_ECG_V_LEAD_OFF,
            NET_TECH_ALARM_ECG_LL_LEAD_OFF,
            NET_TECH_ALARM_ECG_LA_LEAD_OFF,
            NET_TECH_ALARM_ECG_RA_LEAD_OFF,
            NET_TECH_ALARM_ECG_SIGNAL_NOISE,
            NET_TECH_ALARM_ECG_SIGNAL_EXCEED,
            NET_TECH_ALARM_ECG_SELF_LEARNING,
            NET_TECH_ALARM_ECG_CHECK_ACCESSORY,
            NET_TECH_ALARM_ECG_KEY_ARR_OFF,
            NET_ARRHYTHMIA_ALARM_VFIBVTAC_OFF,
            NET_ARRHYTHMIA_ALARM_EXTREME_TACHY_OFF,
            NET_ARRHYTHMIA_ALARM_EXTREME_BRADY_OFF,
            NET_ARRHYTHMIA_ALARM_VTACH_OFF,
            NET_ARRHYTHMIA_ALARM_VBRADY_OFF,
            NET_TECH_ALARM_ECG_END
        }

        /// <summary>
        /// RESP END is 4, so three alarms lie between START and END.
        /// </summary>
        public enum NET_RESP_TECH_ALARM_TYPE
        {
            NET_TECH_ALARM_RESP_START = 0x00,
            NET_TECH_ALARM_RESP_BEAT_NOISE,
            NET_TECH_ALARM_RESP_SIGNAL_NOISE,
            NET_TECH_ALARM_RESP_NOT_IN_RANGE,
            NET_TECH_ALARM_RESP_END
        }

        /// <summary>
        /// NIBP END is 12, so eleven alarms lie between START and END.
        /// </summary>
        public enum NET_NIBP_TECH_ALARM_TYPE
        {
            TECH_ALARM_NIBP_START = 0x00,
            TECH_ALARM_NIBP_LOOSE_CUFF,
            TECH_ALARM_NIBP_AIR_LEAK,
            TECH_ALARM_NIBP_WEAK_SIGNAL,
            TECH_ALARM_NIBP_EXCESSIVE_MOTION,
            TECH_ALARM_NIBP_OVER_PRESSURE,
            TECH_ALARM_NIBP_SIGNAL_SATURATED,
            TECH_ALARM_NIBP_PNEUMATIC_LEAK,
            TECH_ALARM_NIBP_TIME_OUT,
            TECH_ALARM_NIBP_ILLEGAL_RESET,
            TECH_ALARM_NIBP_MEASUREMENT_ABEND,
            TECH_ALARM_NIBP_INIT_PRESSURE_HIGH,
            TECH_ALARM_NIBP_END
        }

        /// <summary>
        /// SPO2 END is 8, so seven alarms lie between START and END.
        /// </summary>
        public enum NET_SPO2_TECH_ALARM_TYPE
        {
            NET_TECH_ALARM_SPO2_START = 0x00,
            NET_TECH_ALARM_SPO2_SENSOR_OFF,
            NET_TECH_ALARM_SPO2_NO_SENSOR,
            NET_TECH_ALARM_SPO2_SENSOR_BREAK,
            NET_TECH_ALARM_SPO2_WEAK_PERFUSION,
            NET_TECH_ALARM_SPO2_SIGNAL_NOISE,
            NET_TECH_ALARM_SPO2_STRONG_LIGHT,
            NET_TECH_ALARM_PR_SEARCHING_PULSE,
            NET_TECH_ALARM_SPO2_END
        }

        /// <summary>
        /// TEMP END is 5, so four alarms lie between START and END.
        /// </summary>
        public enum NET_TEMP_TECH_ALARM_TYPE
        {
            TECH_ALARM_TEMP_START = 0x00,
            TECH_ALARM_TEMP1_SENSOR_OFF,
            TECH_ALARM_TEMP2_SENSOR_OFF,
            TECH_ALARM_TEMP1_EXCEED,
            TECH_ALARM_TEMP2_EXCEED,
            TECH_ALARM_TEMP_END
        }

        /// <summary>
        /// IBP END is 9. The eight lead-off alarms follow NET_IBP_MARK order, so mark m is alarm m
        /// + 1.
        /// </summary>
        public enum NET_IBP_TECH_ALARM_TYPE
        {
            TECH_ALARM_IBP_START = 0x00,
            TECH_ALARM_IBP_ART_LEAD_OFF,
            TECH_ALARM_IBP_PA_LEAD_OFF,
            TECH_ALARM_IBP_CVP_LEAD_OFF,
            TECH_ALARM_IBP_RAP_LEAD_OFF,
            TECH_ALARM_IBP_LAP_LEAD_OFF,
            TECH_ALARM_IBP_ICP_LEAD_OFF,
            TECH_ALARM_IBP_P1_LEAD_OFF,
            TECH_ALARM_IBP_P2_LEAD_OFF,
            TECH_ALARM_IBP_END
        }



        /// <summary>
        /// SYSTEM END is 3, so two alarms lie between START and END.
        /// </summary>
        public enum NET_SYSTEM_TECH_ALARM_TYPE
        {
            NET_TECH_ALARM_SYS_START = 0x00,
            NET_TECH_ALARM_SYS_BATTERY_COULOMB_LOW,
            NET_TECH_ALARM_SYS_WIFI_SIGNAL_WEAK,    
            NET_TECH_ALARM_SYS_END
        }

        /// <summary>
        /// PR END is 2, so one alarm lies between START and END.
        /// </summary>
        public enum NET_PR_TECH_ALARM_TYPE
        {
            NET_TECH_ALARM_PR_START = 0x00,
            NET_TECH_ALARM_PR_SEARCHING_PULSE,
            NET_TECH_ALARM_PR_END
        }

        /// <summary>
        /// CO2 END is 8, so seven alarms lie between START and END.
        /// </summary>
        public enum NET_CO2_TECH_ALARM_TYPE
        {
            TECH_ALARM_CO2_START = 0x00,
            TECH_ALARM_CO2_SENSOR_LEAD_OFF,
            TECH_ALARM_CO2_SENSOR_ERROR,
            TECH_ALARM_CO2_SENSOR_TEMP_HIGH,
            TECH_ALARM_CO2_SENSOR_TEMP_LOW,
            TECH_ALARM_CO2_WATERTRAP_OFF,
            TECH_ALARM_CO2_WATERTRAP_OCCLUDE,
            TECH_ALARM_CO2_CHECK_ADAPTER,
            TECH_ALARM_CO2_END
        }



        #endregion

        #region IBP（20200610设计的，使用指向标准化）
        public enum NET_IBP_EXTEND_MARK_TYPE
        {
            /// <summary>
            /// VEIN is 0x1 and ARTERY is 0x2, so 0 is neither.
            /// </summary>
            NET_IBP_VEIN = 0x1,
            NET_IBP_ARTERY = 0x2
        }

        #endregion

        #region 数据与通知

        public enum NET_UNITS
        {
            /// <summary>
            /// NET_UNITS numbers run NONE 0 to MV 13. These numbers differ from AlarmUnit, where
            /// mmHg is 2 and bpm is 1.
            /// </summary>
            NET_UNIT_NONE = 0x00,
            NET_UNIT_MMHG,
            NET_UNIT_KPA,
            NET_UNIT_PERCENT,
            NET_UNIT_CENTIGRADE,
            NET_UNIT_FAHRENHEIT,
            NET_UNIT_CM,
            NET_UNIT_INCH,
            NET_UNIT_KG,
            NET_UNIT_POUND,
            NET_UNIT_MILLIMETER,
            NET_UNIT_BPM,
            NET_UNIT_RPM,
            NET_UNIT_MV
        }

        /// <summary>
        /// NET_MANUAL_CONFIRM has NOT_MANUAL_CONFIRM = 0, so an unset flag reads as not confirmed.
        /// </summary>
        public enum NET_MANUAL_CONFIRM
        {
            NET_IS_NOT_MANUAL_CONFIRM = 0x00,
            NET_IS_MANUAL_CONFIRM
        }

        public enum PACKET_DATA_TYPE
        {
            /// <summary>
            /// POINT_DATA is 1 and PERIOD_DATA is 2.
            /// </summary>
            POINT_DATA = 0x01,
            PERIOD_DATA
        }

        public enum NOTICE_TYPE
        {
            /// <summary>
            /// The notices come in explicit blocks: 0x01 to 0x05, 0x20 to 0x28, 0x41 to 0x43 and
            /// 0x50 to 0x52. NET_CTRL_RETURN_SUCCESSED here is 0x41 but is 1 in NET_CTRL_RETURN_ID,
            /// so values must not be cast between the two enums.
            /// </summary>
            CAN_NOT_CONNECT_HIS = 0x01,
            DATA_TRANSFER_FAILURE,
            SERVER_UNAUTHORIZED,
            SERVER_ABNORMAL,
            MONITOR_DEVICE_ID_CONFLICT,
            PATIENT_INTO_CHANGED = 0x20,
            PATIENT_LEAVE_HOSPITAL,
            PATIENT_ASK_FOR_LEAVE,
            PATIENT_BED_CHANGE,
            PATIENT_DISCHARGE,
            DEVICE_OFFLINE,
            DEVICE_WITHOUT_DATA,
            HARDWARE_INFO_OK,
            HARDWARE_INFO_ABSENT,
            NET_CTRL_RETURN_SUCCESSED = 0x41,
            NET_CTRL_RETURN_FAILED,
            NET_CTRL_REFUSE,
            UN_USED_1 = 0x50,
            UN_USED_2,
            UN_USED_3
        }

        public enum PATIENT_INFO_EXTD_TYPE
        {
            /// <summary>
            /// The standard fields run 0 to 23 (OPERATOR_SUR_NAME is 23), and the ten user-defined
            /// fields are 100 to 109.
            /// </summary>
            PATINFO_EXTN_BEDNO_NET = 0x00,
            PATINFO_EXTN_BEDNO,
            PATINFO_EXTN_PATIENT_TYPE,
            PATINFO_EXTN_SEX,
            PATINFO_EXTN_BLOOD,
            PATINFO_EXTN_WEIGHT,
            PATINFO_EXTN_HEIGHT,
            PATINFO_EXTN_PACE_FLAG,
            PATINFO_EXTN_BIRTH,
            PATINFO_EXTN_ADMIT,
            PATINFO_EXTN_CASE_HISTORY,
            PATINFO_EXTN_CASE_HISTORY_SEC,
            PATINFO_EXTN_PATIENT_NAME,
            PATINFO_EXTN_PATIENT_MID_NAME,
            PATINFO_EXTN_PATIENT_SUR_NAME,
            PATINFO_EXTN_DOCTOR_NAME,
            PATINFO_EXTN_DOCTOR_SUR_NAME,
            PATINFO_EXTN_OFFICE,
            PATINFO_EXTN_WEIGHT_LB,
            PATINFO_EXTN_HEIGHT_INCH,
            PATINFO_EXTN_PATIENT_INFO_SOURCE,
            PATINFO_EXTN_OPERATOR_ID,
            PATINFO_EXTN_OPERATOR_NAME,
            PATINFO_EXTN_OPERATOR_SUR_NAME,
            PATINFO_EXTN_USER_DEF1 = 100,
            PATINFO_EXTN_USER_DEF2,
            PATINFO_EXTN_USER_DEF3,
            PATINFO_EXTN_USER_DEF4,
            PATINFO_EXTN_USER_DEF5,
            PATINFO_EXTN_USER_DEF6,
            PATINFO_EXTN_USER_DEF7,
            PATINFO_EXTN_USER_DEF8,
            PATINFO_EXTN_USER_DEF9,
            PATINFO_EXTN_USER_DEF10
        }

        #endregion

        #region 十二导诊断结果

        /// <summary>
        /// Every member is positional, from RECORD_QUALITY_POOR 0 to ERROR_CODE 120. Inserting or
        /// removing any member changes the number of every result after it.
        /// </summary>
        public enum NET_TWELVE_LEAD_DIAGNOSE_RESULT
        {
            NET_TWELVE_LEAD_RECORD_QUALITY_POOR = 0x00,
            NET_TWELVE_LEAD_ARM_LEADS_REVERSED,
            NET_TWELVE_LEAD_OFF,
            NET_TWELVE_LEAD_COUNTER_CLOCK_WISE_ROTATION,
            NET_TWELVE_LEAD_CLOCK_WISE_ROTATION,
            NET_TWELVE_LEAD_LOW_VOLTAGE_LIMB,
            NET_TWELVE_LEAD_LOW_VOLTAGE_CHEST,
            NET_TWELVE_LEAD_LOW_VOLTAGE,
            NET_TWELVE_LEAD_QT_PROLONGATION,
            NET_TWELVE_LEAD_SHORT_QT,
            NET_TWELVE_LEAD_DEXTROCARDIA,
            NET_TWELVE_LEAD_HIGH_T,
            NET_TWELVE_LEAD_ST_ELEVATION,
            NET_TWELVE_LEAD_INDETERMINATE_AXIS,
            NET_TWELVE_LEAD_MILD_LEFT_AXIS_DEVIATION,
            NET_TWELVE_LEAD_RIGHT_AXIS_DEVIATION,
            NET_TWELVE_LEAD_MARKED_RIGHT_AXIS_DEVIATION,
            NET_TWELVE_LEAD_LEFT_AXIS_DEVIATION,
            NET_TWELVE_LEAD_S1_S2_S3_PATIERN,
            NET_TWELVE_LEAD_HIGH_VOLTAGE,
            NET_TWELVE_LEAD_POSITIVE_T_IN_V1,
            NET_TWELVE_LEAD_RIGHT_VENTRICULAR_HYPE_SUS,
            NET_TWELVE_LEAD_LEFT_VENTRICULAR_HYPE_SUS,
            NET_TWELVE_LEAD_LVH,
            NET_TWELVE_LEAD_RIGHT_VENTRICULAR_HYPE,
            NET_TWELVE_LEAD_LEFT_ATRIAL_ENLA,
            NET_TWELVE_LEAD_RIGHT_ATRIAL_ENLA,
            NET_TWELVE_LEAD_RIGHT_VENTRICULAR_HYPE_PUL,
            NET_TWELVE_LEAD_LAE_RAE,
            NET_TWELVE_LEAD_RVH_RAE,
            NET_TWELVE_LEAD_RVH_LAE,
            NET_TWELVE_LEAD_LVH_LAE,
            NET_TWELVE_LEAD_LVH_RVH,
            NET_TWELVE_LEAD_LEFT_VENTRICULAR_HYPE,
            NET_TWELVE_LEAD_EXCESS_OVERLOAD_OF_LEFT_ATRIUM,
            NET_TWELVE_LEAD_SHORT_PR_INTERVAL,
            NET_TWELVE_LEAD_WPW_SYNDROME,
            NET_TWELVE_LEAD_AV_BLOCK_I,
            NET_TWELVE_LEAD_AV_BLOCK_II_WEN,
            NET_TWELVE_LEAD_AV_BLOCK_II_MO,
            NET_TWELVE_LEAD_AV_BLOCK_21,
            NET_TWELVE_LEAD_COMPLETE_AV_BLOCK,
            NET_TWELVE_LEAD_ARTIFICIAL_PACEMAKER_RHYTHM,
            NET_TWELVE_LEAD_RSP_PATTERN,
            NET_TWELVE_LEAD_IRBBB,
            NET_TWELVE_LEAD_IVCD,
            NET_TWELVE_LEAD_CRBBB,
            NET_TWELVE_LEAD_CLBBB,
            NET_TWELVE_LEAD_ICLBBB,
            NET_TWELVE_LEAD_SUSPECT_LEFT_ANTERIOR_HEMI_BLOCK,
            NET_TWELVE_LEAD_LAH,
            NET_TWELVE_LEAD_LPH,
            NET_TWELVE_LEAD_BBBB,
            NET_TWELVE_LEAD_TBBB,
            NET_TWELVE_LEAD_PERI_INFARCTION_BLOCK,
            NET_TWELVE_LEAD_FLAT_T,
            NET_TWELVE_LEAD_NEGATIVE_T,
            NET_TWELVE_LEAD_SLIGHT_STT_ABNORMAL_SUS,
            NET_TWELVE_LEAD_SLIGHT_STT_SBNORMAL,
            NET_TWELVE_LEAD_STT_ABNORMALITY,
            NET_TWELVE_LEAD_POOR_R_PROGRESSION,
            NET_TWELVE_LEAD_ABNORMAL_Q,
            NET_TWELVE_LEAD_SUBEND_INFARCTION,
            NET_TWELVE_LEAD_SUSPECT_ANTERIOR_INFARCT,
            NET_TWELVE_LEAD_POSSIBLE_ANTERIOR_INFARCT,
            NET_TWELVE_LEAD_ANTERIOR_INFARCT,
            NET_TWELVE_LEAD_ANTERIOR_INFARCT_RECENT,
            NET_TWELVE_LEAD_ANTERIOR_INFARCT_ACUTE,
            NET_TWELVE_LEAD_SUSPECT_ANTEROSEP_INFARCT,
            NET_TWELVE_LEAD_POSSIBLE_ANTEROSEP_INFARCT,
            NET_TWELVE_LEAD_ANTEROSEPTAL_INFARCT,
            NET_TWELVE_LEAD_ANTEROSEPTAL_INFARCT_RECENT,
            NET_TWELVE_LEAD_SUSPECT_LATERAL_INFARCT,
            NET_TWELVE_LEAD_POSSIBLE_LATERAL_INFARCT,
            NET_TWELVE_LEAD_LATERAL_INFARCT,
            NET_TWELVE_LEAD_LATERAL_INFARCT_RECENT,
            NET_TWELVE_LEAD_LATERAL_INFARCT_ACUTE,
            NET_TWELVE_LEAD_SUSPECT_INFERIOR_INFARCT,
            NET_TWELVE_LEAD_POSSIBLE_INFERIOR_INFARCT,
            NET_TWELVE_LEAD_INFERIOR_INFARCT,
            NET_TWELVE_LEAD_INFERIOR_INFARCT_RECENT,
            NET_TWELVE_LEAD_INFERIOR_INFARCT_ACUTE,
            NET_TWELVE_LEAD_SUSPECT_HIGHPOST_MI_CCW,
            NET_TWELVE_LEAD_POSSIBLE_HIGHPOST_INFARCT,
            NET_TWELVE_LEAD_SINUS_RHYTHM,
            NET_TWELVE_LEAD_CORONARY_SINUS_RHYTHM,
            NET_TWELVE_LEAD_SUSPECT_LEFT_ATRICAL_RHYTHM,
            NET_TWELVE_LEAD_AV_JUNCTIONAL_RHYTHM,
            NET_TWELVE_LEAD_AV_DISSOCIATION,
            NET_TWELVE_LEAD_MARKED_SINUS_BRADYCARDIA,
            NET_TWELVE_LEAD_SINUS_BRADYCARDIA,
            NET_TWELVE_LEAD_SINUS_TACHYCARDIA,
            NET_TWELVE_LEAD_TACHYCARDIA,
            NET_TWELVE_LEAD_BRADYCARDIA,
            NET_TWELVE_LEAD_EXTREME_TACHYCARDIA,
            NET_TWELVE_LEAD_EXTERME_BRADYCARDIA,
            NET_TWELVE_LEAD_SINUS_ARRHYTHMIA,
            NET_TWELVE_LEAD_ESCAPE_BEAT,
            NET_TWELVE_LEAD_DIAG_PAC,
            NET_TWELVE_LEAD_FREQUENT_PAC,
            NET_TWELVE_LEAD_PAC_BIGEMINY,
            NET_TWELVE_LEAD_PAC_TRIGEMINY,
            NET_TWELVE_LEAD_PVC2,
            NET_TWELVE_LEAD_FREQUENT_PVC,
            NET_TWELVE_LEAD_PVC_BIGEMINY,
            NET_TWELVE_LEAD_PVC_TRIGEMINY,
            NET_TWELVE_LEAD_RUNS_OF_PAC,
            NET_TWELVE_LEAD_RUNS_OF_PVC,
            NET_TWELVE_LEAD_SA_BLOCK,
            NET_TWELVE_LEAD_BLOCKED_PAC,
            NET_TWELVE_LEAD_PAIR_PAC,
            NET_TWELVE_LEAD_PAIR_PVC,
            NET_TWELVE_LEAD_SUPRAVENTRICULAR_TACHYCARDIA,
            NET_TWELVE_LEAD_VENTRICULAR_TACHYCARDIA,
            NET_TWELVE_LEAD_VENTRICULAR_ESCAPE_RHYTHM,
            NET_TWELVE_LEAD_VENTRICULAR_RHYTHM,
            NET_TWELVE_LEAD_ATRICAL_FIBRILLATION,
            NET_TWELVE_LEAD_ATRIAL_FLUTTER,
            NET_TWELVE_LEAD_UNDEFINED_ARRHYTHMIA,
            NET_TWELVE_LEAD_ASYSTOLE,
            NET_TWELVE_LEAD_ERROR_CODE
        }

        #endregion
    }
}
