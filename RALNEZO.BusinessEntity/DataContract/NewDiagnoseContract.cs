namespace RALNEZO.BusinessEntity.DataContract
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Diagnosis result for one exam segment, carried as a WCF data contract. Every public property
    /// is a DataMember, so renaming or removing one changes the wire contract seen by services and
    /// clients. The nested result objects are left null by the constructor, except StvDeceleration,
    /// so readers must check them for null.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NewDiagnoseContract
    {
        /// <summary>
        /// 评估时间
        /// </summary>
        [DataMember]
        public DateTime InTime { get; set; }

        /// <summary>
        /// 检查号
        /// </summary>
        [DataMember]
        public int ExamDBK { get; set; }

        /// <summary>
        /// 诊断结论的ID
        /// </summary>
        [DataMember]
        public long NewDiagnoseDBK { get; set; }

        /// <summary>
        /// 对数据库自动评估的数据判断是否是真实的数据
        /// </summary>
        [DataMember]
        public bool IsRealDataDiag { get; set; }

        /// <summary>
        /// 起点时间
        /// </summary>
        [DataMember]
        public int StartPos { get; set; }

        /// <summary>
        /// 终点时间
        /// </summary>
        [DataMember]
        public int EndPos { get; set; }

        /// <summary>
        /// STV的选择方式
        /// </summary>
        [DataMember]
        public int FhChoose { get; set; }

        /// <summary>
        /// 基线工具
        /// </summary>
        [DataMember]
        public BaseLineDiagnose BaseLineDiagnose { get; set; }

        /// <summary>
        /// STV基线工具
        /// </summary>
        [DataMember]
        public BaseLineStvDiagnose BaseLineStvDiagnose { get; set; }

        /// <summary>
        /// 加速诊断
        /// </summary>
        [DataMember]
        public IsNotOrOther AccelerationDiagnose { get; set; }

        /// <summary>
        /// 早期减速诊断
        /// </summary>
        [DataMember]
        public IsNotOrOther EarlyDeceleration { get; set; }

        /// <summary>
        /// STV减速诊断
        /// </summary>
        [DataMember]
        public StvDeceleration StvDeceleration { get; set; }

        /// <summary>
        /// 晚期减速诊断
        /// </summary>
        [DataMember]
        public IsNotOrOther LaterDeceleration { get; set; }

        /// <summary>
        /// 正弦曲线
        /// </summary>
        [DataMember]
        public IsNotOrOther SineCurve { get; set; }

        /// <summary>
        /// 连续型数据诊断结果
        /// </summary>
        [DataMember]
        public FMDiagnoseResult FMDiagnoseResult { get; set; }

        /// <summary>
        /// 检查时间
        /// </summary>
        [DataMember]
        public string BeginEndTime { get; set; }

        /// <summary>
        /// 检查持续时间
        /// </summary>
        [DataMember]
        public string CTGDuration { get; set; }

        /// <summary>
        /// 评估类型
        /// </summary>
        [DataMember]
        public string TestType { get; set; }

        /// <summary>
        /// 评估结论
        /// </summary>
        [DataMember]
        public string TestResult { get; set; }

        /// <summary>
        ///评估依据
        /// </summary>
        [DataMember]
        public string Criterion { get; set; }

        /// <summary>
        /// 评分时间
        /// </summary>
        [DataMember]
        public DateTime? GradeTime { get; set; }

        /// <summary>
        /// 评估结果
        /// </summary>
        [DataMember]
        public string DiagnoseResult { get; set; }

        /// <summary>
        /// 评估者名
        /// </summary>
        [DataMember]
        public string DiagnoseBy { get; set; }

        /// <summary>
        /// 评估时间
        /// </summary>
        [DataMember]
        public DateTime? DiagnoseTime { get; set; }

        /// <summary>
        /// 检查者
        /// </summary>
        [DataMember]
        public string PerformedBy { get; set; }

        /// <summary>
        /// 检查时间
        /// </summary>
        [DataMember]
        public DateTime? PerformedTime { get; set; }

        /// <summary>
        /// 孕周
        /// </summary>
        [DataMember]
        public int GesWeek { get; set; }

        /// <summary>
        /// 孕天
        /// </summary>
        [DataMember]
        public int GesDay { get; set; }

        /// <summary>
        /// 评估范围的时间长度
        /// </summary>
        [DataMember]
        public int SelectSegmentTime { get; set; }

        /// <summary>
        /// HFR安全上限
        /// </summary>
        [DataMember]
        public uint FHRSafeUpper { get; set; }

        /// <summary>
        /// HFR安全下限
        /// </summary>
        [DataMember]
        public uint FHRSafeLower { get; set; }

        /// <summary>
        /// 基线值
        /// </summary>
        [DataMember]
        public byte[] DfhrBaseLine { get; set; }

        /// <summary>
        /// 基线值
        /// </summary>
        [DataMember]
        public byte[] DuaBaseLine { get; set; }

        /// <summary>
        /// 手工反向导入的波峰波谷
        /// </summary>
        [DataMember]
        public List<CTGPeak> CTGPeakList { get; set; }

        /// <summary>
        /// The constructor seeds non-null defaults so a freshly created contract can be read
        /// without null checks on these members. DataContractSerializer does not run constructors
        /// when it deserializes, so on a received instance these members hold only what the sender
        /// wrote.
        /// </summary>
        public NewDiagnoseContract()
        {
            // An empty peak list lets callers add peaks or enumerate straight away.
            CTGPeakList = new List<CTGPeak>();
            // Each baseline array starts as a single element rather than empty, so a new
            // contract's baseline arrays never have length zero. Code that measures real baseline
            // data by array length has to allow for this one-element placeholder.
            DfhrBaseLine = new byte[1];
            DuaBaseLine = new byte[1];
            // Only StvDeceleration is created here. Its own IsNotOrOther member stays null, and
            // the other result members (BaseLineDiagnose, AccelerationDiagnose, FMDiagnoseResult
            // and so on) stay null until they are set.
            this.StvDeceleration = new StvDeceleration();
        }
    }

    /// <summary>
    /// Tri-state answer expressed as three separate flags. Nothing in this type stops more than one
    /// flag being true, or all three being false, so any exclusivity has to be enforced by whoever
    /// sets them.
    /// </summary>
    [Serializable]
    [DataContract]
    public class IsNotOrOther
    {
        /// <summary>
        /// 是否
        /// </summary>
        [DataMember]
        public bool Have { get; set; }

        /// <summary>
        /// 否
        /// </summary>
        [DataMember]
        public bool NotHave { get; set; }

        /// <summary>
        /// 其他
        /// </summary>
        [DataMember]
        public bool Other { get; set; }
    }

    /// <summary>
    /// Deceleration result for STV analysis. It combines a yes/no/other answer with two independent
    /// flags.
    /// </summary>
    [Serializable]
    [DataContract]
    public class StvDeceleration
    {
        /// <summary>
        /// 是/否
        /// </summary>
        [DataMember]
        public IsNotOrOther IsNotOrOther { get; set; }

        /// <summary>
        /// 延长减速
        /// </summary>
        [DataMember]
        public bool ExtendDeceleration { get; set; }

        /// <summary>
        /// 是/否
        /// </summary>
        [DataMember]
        public bool NotDifferDeceleration { get; set; }
    }
}
