/*
 * Serializable data contract carrying one CTG reading result: the analysed sample range,
 * per-feature findings as enums and IsNotOrOther flags, free-text report fields, and the baselines
 * and peak list behind them. Its only logic is the constructor, which fills the list and
 * byte-array members and sets a default FHR safety band of 110 to 160. The IsNotOrOther members
 * start null. Criterion here is a string, unlike the GradeCriterion enum used by
 * DiagnoseResultContract.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace RALNEZO.BusinessEntity.DataContractNew
{
    /// <summary>
    /// 胎儿电子监护判图结果请求契约
    /// </summary>
    [Serializable]
    [DataContract]
    public class NewDiagnoseContract
    {
        [DataMember]
        public DateTime InTime { get; set; }

        [DataMember]
        public int ExamDBK { get; set; }


       /// <summary>
        /// 判图主键
        /// </summary>
        [DataMember]
        public long NewDiagnoseDBK { get; set; }
        /// <summary>
        /// 是否为实时判图
        /// </summary>
        [DataMember]
        public bool IsRealDataDiag { get; set; }
        /// <summary>
        /// 起始下标
        /// </summary>
        [DataMember]
        public int StartPos { get; set; }
        /// <summary>
        /// 终止下标
        /// </summary>
        [DataMember]
        public int EndPos { get; set; }
        /// <summary>
        /// 通道选择
        /// </summary>
        [DataMember]
        public int FhChoose { get; set; }
        /// <summary>
        /// 基线diagnose
        /// </summary>
        [DataMember]
        public BaseLineDiagnose BaseLineDiagnose { get; set; }
        /// <summary>
        /// 基线与Stv diagnose
        /// </summary>
        [DataMember]
        public BaseLineStvDiagnose BaseLineStvDiagnose { get; set; }
        /// <summary>
        /// 加速检测
        /// </summary>
        [DataMember]
        public IsNotOrOther AccelerationDiagnose { get; set; }
        /// <summary>
        /// 早期减速
        /// </summary>
        [DataMember]
        public IsNotOrOther EarlyDeceleration { get; set; }
        /// <summary>
        /// 基线伴变异减速
        /// </summary>
        [DataMember]
        public StvDeceleration StvDeceleration { get; set; }

        /// <summary>
        /// 延长减速
        /// </summary>
        [DataMember]
        public IsNotOrOther ExtendDeceleration { get; set; }
        /// <summary>
        /// 晚期减速
        /// </summary>
        [DataMember]
        public IsNotOrOther LaterDeceleration { get; set; }
        /// <summary>
        /// 正弦波
        /// </summary>
        [DataMember]
        public IsNotOrOther SineCurve { get; set; }
        /// <summary>
        /// 胎动评价
        /// </summary>
        [DataMember]
        public FMDiagnoseResult FMDiagnoseResult { get; set; }
        /// <summary>
        /// 开始结束时间
        /// </summary>
        [DataMember]
        public string BeginEndTime { get; set; }

        /// <summary>
        /// 胎监持续时间。
        /// </summary>
        [DataMember]
        public string CTGDuration { get; set; }

        /// <summary>
        /// 无应激试验类型。
        /// </summary>
        [DataMember]
        public string TestType { get; set; }

        /// <summary>
        /// 无应激试验结果。
        /// </summary>
        [DataMember]
        public string TestResult { get; set; }

        /// <summary>
        /// 判读标准。
        /// </summary>
        [DataMember]
        public string Criterion { get; set; }

        /// <summary>
        /// 判读时间。
        /// </summary>
        [DataMember]
        public DateTime? GradeTime { get; set; }

        /// <summary>
        /// CTG诊断意见。
        /// </summary>
        [DataMember]
        public string DiagnoseResult { get; set; }

        /// <summary>
        /// CTG诊断医生。
        /// </summary>
        [DataMember]
        public string DiagnoseBy { get; set; }

        /// <summary>
        /// CTG诊断时间。
        /// </summary>
        [DataMember]
        public DateTime? DiagnoseTime { get; set; }

        /// <summary>
        /// CTG操作人。
        /// </summary>
        [DataMember]
        public string PerformedBy { get; set; }

        /// <summary>
        /// CTG操作时间。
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
        [DataMember]
        public int SelectSegmentTime { get; set; }

        /// <summary>
        /// Upper FHR safety bound, defaulted to 160 by the constructor; as UInt32 it cannot hold a
        /// negative value.
        /// </summary>
        [DataMember]
        public UInt32 FHRSafeUpper { get; set; }

        [DataMember]
        public UInt32 FHRSafeLower { get; set; }

        /// <summary>
        /// The constructor sets a one-element zero array, so Length is 1 rather than 0 until real
        /// data is assigned, and a Length-based emptiness check will not catch the default.
        /// </summary>
        [DataMember]
        public byte[] DfhrBaseLine { get; set; }

        [DataMember]
        public byte[] DuaBaseLine { get; set; }

        /// <summary>
        /// The constructor supplies an empty list, so a newly built instance can be appended to
        /// without a null check.
        /// </summary>
        [DataMember]
        public List<CTGPeak> CTGPeakList { get; set; }

        /// <summary>
        /// When true, Style values in CTGPeakList read as enmBRALETIA_FMExpert_CTGPEAK codes rather
        /// than enmCTGPeak flags, per the CTGPeak documentation.
        /// </summary>
        [DataMember]
        public bool FmExpert { get; set; }

        /// <summary>
        /// These defaults apply only to instances created in code; DataContractSerializer builds
        /// objects without running constructors, so a deserialized contract holds only what the
        /// sender supplied.
        /// </summary>
        public NewDiagnoseContract()
        {
            CTGPeakList = new List<CTGPeak>();
            DfhrBaseLine = new byte[1];
            DuaBaseLine = new byte[1];
            // Only the StvDeceleration wrapper is created here; its own IsNotOrOther and the other
            // IsNotOrOther members stay null.
            StvDeceleration = new StvDeceleration();
            FHRSafeLower = 110;
            FHRSafeUpper = 160;
        }

    }
}
