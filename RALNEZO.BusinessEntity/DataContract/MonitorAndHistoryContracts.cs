/*
 * Declares message contracts for alarm sound control, device transfer, real-time monitoring, CTG
 * display settings, exam-screen operations and history requests. None has methods or derives from
 * BaseContract, so they only carry values and have no Clone. Most classes use fields instead of
 * properties, and the serializer treats both alike. Several history contracts declare their
 * members private or with no access modifier. The serializer still reads and writes those members,
 * but other code cannot set them directly.
 */
using System.Runtime.Serialization;
using System;
using System.Collections.Generic;
namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 警报声控制类
    /// </summary>
    [DataContract]
    public class AlarmSoundContract
    {
        /// <summary>
        /// Both members are enums, and their serialized form follows those enums' definitions.
        /// Renaming an enum value can change what is sent.
        /// </summary>
        [DataMember]
        public ALARM_STATUS alarmSoundStatus;

        [DataMember]
        public ALARM_SOUND_Switch alarmSwitch;
    }

    [DataContract]
    public class TransferContract
    {
        /// <summary>
        /// 传输模式（医院工作站或发送到Router）
        /// </summary>
        [DataMember]
        public int TransferMode;

        [DataMember]
        public int DevNo;

        /// <summary>
        /// Nullable, unlike DevNo, so a transfer can be sent with no target device, and receivers
        /// must handle null.
        /// </summary>
        [DataMember]
        public int? TargetDevNo;
    }

    /// <summary>
    /// 实时胎心监护协定
    /// </summary>
    [DataContract]
    public class NSTContract
    {
        [DataMember]
        public int DevNo;

        /// <summary>
        /// Nothing here limits DevNo or TimeLen; any int, including 0 or a negative value, passes
        /// through serialization unchanged.
        /// </summary>
        [DataMember]
        public int TimeLen;
    }

    /// <summary>
    /// 胎心监护属性协定
    /// </summary>
    [DataContract]
    public class CTGAttrContrct
    {
        #region 系统配置

        /// <summary>
        /// Unsigned, so the flow rate cannot be negative, though the type still allows 0.
        /// </summary>
        [DataMember]
        public uint FlowRatePerMin;

        /// <summary>
        /// Each IsShow flag is false in a new instance, so every curve starts hidden until it is
        /// set.
        /// </summary>
        [DataMember]
        public bool IsShowFHR1Curve;

        [DataMember]
        public bool IsShowFHR2Curve;

        [DataMember]
        public bool IsShowUACurve;

        [DataMember]
        public bool IsShowAFMCurve;

        [DataMember]
        public bool IsShowHRCurve;

        [DataMember]
        public bool IsShowSPO2Curve;

        [DataMember]
        public bool IsShowFHRSafeRange;

        [DataMember]
        public bool IsShowGrid;

        [DataMember]
        public bool IsnShowUAArea;

        [DataMember]
        public ushort FHR2Offset;

        /// <summary>
        /// PaperStyle is an enum, but TimeScaleStyle and GridStyle below are plain ushort codes
        /// whose values are not checked here.
        /// </summary>
        [DataMember]
        public CTG_PAPER_STYLE PaperStyle;

        /// <summary>
        /// 编解码使用
        /// </summary>
        [DataMember]
        public ushort TimeScaleStyle;

        /// <summary>
        /// 选择的时间长度
        /// </summary>
        [DataMember]
        public ushort SelectTimeLen;

        /// <summary>
        /// 指针指在的位置
        /// </summary>
        [DataMember]
        public ushort SelectPosition;

        [DataMember]
        public ushort GridStyle;
        /// <summary>
        /// 编解码使用
        /// </summary>
        [DataMember]
        public ushort NSTTimer;

        /// <summary>
        /// 如果打印时放置的是患者姓名
        /// </summary>
        [DataMember]
        public bool IfShowPName;

        /// <summary>
        /// 是否分段显示时间长度
        /// </summary>
        [DataMember]
        public uint FixTimeLen;

        [DataMember]
        public uint DECGToFHR;
        /// <summary>
        /// 是否显示胎动
        /// </summary>
        [DataMember]
        public bool IfShowFMovCount;


        /// <summary>
        /// 是否显示时间
        /// </summary>
        [DataMember]
        public bool IfShowTimeLength;
        #endregion

        #region AFM

        /// <summary>
        /// AFMShowMode, AFMThreshold and AFMBlockHeight are uint, while AFMBlockWidth is float, so
        /// the width can be fractional but the height is whole.
        /// </summary>
        [DataMember]
        public uint AFMShowMode;

        [DataMember]
        public uint AFMThreshold;

        [DataMember]
        public float AFMBlockWidth;

        [DataMember]
        public uint AFMBlockHeight;

        #endregion
    }

    /// <summary>
    /// 病历界面操作的协定
    /// </summary>    
    [DataContract]
    public class OperateDataContrct
    {
        [DataMember]
        public int BedNo;

        [DataMember]
        public int examID;

        [DataMember]
        public int FinishPoint;


        /// <summary>
        /// 初始化病历使用，确定当前的时间
        /// </summary>
        [DataMember]
        public System.DateTime NewRTime;

        [DataMember]
        public int TarDedNo;

        [DataMember]
        public ClientOperate operation;

        /// <summary>
        /// SuccessFlag starts false, while IsRealTime and AddNewEvent below start true through
        /// field initializers. Those initializers run only when code calls new, because
        /// DataContractSerializer skips them. On receipt, all three take the sent values, and a
        /// message lacking them leaves false.
        /// </summary>
        [DataMember]
        public bool SuccessFlag;

        /// <summary>
        /// 默认值
        /// </summary>
        [DataMember]
        public bool IsRealTime = true;

        /// <summary>
        /// 是否添加新事件
        /// </summary>
        [DataMember]
        public bool AddNewEvent = true;

        /// <summary>
        /// Carries a full TrcContract record along with the operation. It is null unless set, since
        /// no initializer creates one.
        /// </summary>
        [DataMember]
        public TrcContract NewExamInfo;

    }

    /// <summary>
    /// 请求历史记录
    /// </summary>
    [DataContract]
    public class RequestHistoryContrct
    {
        /// <summary>
        /// 请求的记录数
        /// </summary>
        [DataMember]
        public uint RecordNumber;

        /// <summary>
        /// 每次最大请求的记录数
        /// </summary>
        [DataMember]
        public uint MaxRecordNumber;
    }

    [DataContract]
    public class RequestHistoryResultContrct
    {
        /// <summary>
        /// Private, so only the serializer fills this list; no member of the class exposes it to
        /// callers.
        /// </summary>
        [DataMember]
        private List<HistoryRecordContract> HistoryRecordList;

    }

    /// <summary>
    /// 历史记录查询
    /// </summary>
    [DataContract]
    public class HistoryQueryContrct
    {
        /// <summary>
        /// Members with no access modifier are private. They are still serialized because they
        /// carry [DataMember].
        /// </summary>
        [DataMember]
        uint ExamID;

        [DataMember]
        string PatientName;

        [DataMember]
        DateTime ExamDate;

        /// <summary>
        /// ClinicID is ulong here but a string in ExamSaveDB, so matching the two needs a
        /// conversion.
        /// </summary>
        [DataMember]
        ulong ClinicID;
    }

    /// <summary>
    /// 修改历史记录
    /// </summary>
    [DataContract]
    public class HistoryUpdateContrct
    {
        [DataMember]
        List<HistoryRecordContract> UpdateRecordList;
    }

    /// <summary>
    /// 备份历史病历
    /// </summary>
    [DataContract]
    public class HistoryBackupSettingContrct
    {
        [DataMember]
        uint RemindDays;
    }

    [DataContract]
    public class HistoryLoadContrct
    {
        [DataMember]
        private HistoryRecordContract LoadRecord;
    }

    [DataContract]
    public class HistoryDeleteContrct
    {
        [DataMember]
        private List<HistoryRecordContract> LoadRecord;
    }

    /// <summary>
    /// 备份历史病例
    /// </summary>
    [DataContract]
    public class HistoryBackupContrct
    {
        /// <summary>
        /// Typed as object: a primitive value serializes as-is, but any other concrete type must be
        /// registered as a known type, or serialization throws.
        /// </summary>
        [DataMember]
        private object o;
    }

    /// <summary>
    /// 历史数据统计状况
    /// </summary>
    [DataContract]
    public class HistoryStasticsContrct
    {
        [DataMember]
        private DateTime StartDate;

        /// <summary>
        /// StartDate and EndDate are set independently, and nothing here requires StartDate to come
        /// before EndDate.
        /// </summary>
        [DataMember]
        private DateTime EndDate;
    }

    /// <summary>
    /// 病历摘要信息
    /// </summary>
    [DataContract]
    public class HistoryRecordContract
    {
        #region 病历首页信息
        /// <summary>
        /// 病历号
        /// </summary>
        [DataMember]
        public long RecordID { get; set; }

        /// <summary>
        /// 患者唯一身份标识
        /// </summary>
        [DataMember]
        public int PatientID { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        [DataMember]
        public DateTime Birthday { get; set; }

        /// <summary>
        /// 年龄
        /// </summary>
        [DataMember]
        public ushort Age { get; set; }

        /// <summary>
        /// 孕次
        /// </summary>
        [DataMember]
        public ushort FetationTimes { get; set; }

        /// <summary>
        /// 产次
        /// </summary>
        [DataMember]
        public ushort LaborTimes { get; set; }

        /// <summary>
        /// 预产期
        /// </summary>
        [DataMember]
        public DateTime EDC { get; set; }

        /// <summary>
        /// 孕周
        /// </summary>
        [DataMember]
        public ushort GesWeek { get; set; }

        /// <summary>
        /// 孕天
        /// </summary>
        [DataMember]
        public ushort GesDay { get; set; }

        /// <summary>
        /// 住院号
        /// </summary>
        [DataMember]
        public string HospitalNo { get; set; }

        /// <summary>
        /// 床号
        /// </summary>
        [DataMember]
        public string BedNo { get; set; }

        /// <summary>
        /// 门诊号
        /// </summary>
        [DataMember]
        public string ClinicNo { get; set; }

        /// <summary>
        /// 病历类型
        /// </summary>
        public string Style { get; set; }

        /// <summary>
        /// 监护起始时间
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 监护时间长度
        /// </summary>
        [DataMember]
        public uint TimeLen { get; set; }

        /// <summary>
        /// 产监设备编号
        /// </summary>
        [DataMember]
        public uint DeviceNo { get; set; }
        #endregion
    }

}
