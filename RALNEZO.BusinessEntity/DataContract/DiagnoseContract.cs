/*
 * Defines the data contracts for a fetal-monitoring diagnosis. DiagnoseRequestContract carries the
 * inputs. DiagnoseResultContract carries the graded outcome: per-item results and scores, counts,
 * baselines and a list of CTGPeak entries. The result repeats several request members by name
 * (order, StartPos, EndPos, GesWeek, GesDay, Criterion), so those values can be copied across from
 * request to result. Only DiagnoseResultContract and CTGPeak are also [Serializable], which lets
 * them go through binary serialization as well as DataContractSerializer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// Input for one diagnosis run. It has no constructor, so every member starts at its type
    /// default until the caller sets it.
    /// </summary>
    [DataContract]
    public class DiagnoseRequestContract
    {
        [DataMember]
        public int order { get; set; }

        [DataMember]
        public Enum_Data_Type EnumDataType { get; set; }

        [DataMember]
        public bool IsMoreDiagnose { get; set; }

        [DataMember]
        public int LeastDataMinutes { get; set; }

        [DataMember]
        public int Granularity { get; set; }

        [DataMember]
        public int FhChoose { get; set; }

        [DataMember]
        public int ExamSaveDBk { get; set; }

        [DataMember]
        public int DeviceId { get; set; }

        /// <summary>
        /// StartPos and EndPos are plain ints with no check here that StartPos is at most EndPos,
        /// so a caller must supply an ordered range.
        /// </summary>
        [DataMember]
        public int StartPos { get; set; }

        [DataMember]
        public int EndPos { get; set; }

        /// <summary>
        /// The same GradeCriterion type also appears on DiagnoseResultContract.Criterion.
        /// </summary>
        [DataMember]
        public GradeCriterion Criterion { get; set; }

        [DataMember]
        public int GesWeek { get; set; }

        [DataMember]
        public int GesDay { get; set; }

        /// <summary>
        /// Not nullable, so an unset value travels as DateTime.MinValue rather than as missing.
        /// </summary>
        [DataMember]
        public DateTime ExamStartTime { get; set; }

    }

    /// <summary>
    /// Output of one diagnosis run. The [Serializable] mark means every type it holds, including
    /// CTGPeak, must also be serializable for binary serialization to succeed.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DiagnoseResultContract
    {
        [DataMember]
        public int order { get; set; }
        [DataMember]
        public long DBK { get; set; }
        [DataMember]
        public string StaEndTime { get; set; }
        /// <summary>
        /// Nullable, so a result can report no value here, which is different from a value of 0.
        /// </summary>
        [DataMember]
        public float? FHR_SL { get; set; }
        [DataMember]
        public int GesWeek { get; set; }
        [DataMember]
        public int GesDay { get; set; }
        /// <summary>
        /// The constructor sets this to an empty string, so a freshly built result has a non-null
        /// ErrorStr.
        /// </summary>
        [DataMember]
        public string ErrorStr { get; set; }
        [DataMember]
        public int StartPos { get; set; }
        [DataMember]
        public int EndPos { get; set; }
        /***************************复杂诊断信息******************/
        [DataMember]
        public int SelectSegmentTime { get; set; }

        /// <summary>
        /// 基线水平
        /// </summary>
        [DataMember]
        public String FHRBaseLineResult { get; set; }

        /// <summary>
        /// Each ...Result string in this class sits next to a nullable ...Score, so a text result
        /// can be present while its score is null.
        /// </summary>
        [DataMember]
        public int? FHRBaseLineScore { get; set; }

        /// <summary>
        /// LTV幅度
        /// </summary>
        [DataMember]
        public String LTVAmplitudeResult { get; set; }

        [DataMember]
        public int? LTVAmplitudeScore { get; set; }

        /// <summary>
        /// LTV频率
        /// </summary>
        [DataMember]
        public String LTVFrequencyResult { get; set; }

        [DataMember]
        public int? LTVFrequencyScore { get; set; }

        /// <summary>
        /// 加速
        /// </summary>
        [DataMember]
        public String AccelerationResult { get; set; }

        [DataMember]
        public int? AccelerationScore { get; set; }

        /// <summary>
        /// 减速结果
        /// </summary>
        [DataMember]
        public String DecelerationResult { get; set; }

        [DataMember]
        public int? DecelerationScore { get; set; }

        /// <summary>
        /// 胎动评分
        /// </summary>
        [DataMember]
        public String FetalMovementResult { get; set; }

        [DataMember]
        public int? FetalMovementScore { get; set; }

        /// <summary>
        /// 胎动持续时间
        /// </summary>
        [DataMember]
        public String AscingTimeOfFetalResult { get; set; }

        [DataMember]
        public int? AscingTimeOfFetalScore { get; set; }

        /// <summary>
        /// 胎动振幅 
        /// </summary>
        [DataMember]
        public String AscingAmplitudeOfFetalResult { get; set; }

        [DataMember]
        public int? AscingAmplitudeOfFetalScore { get; set; }


        /// <summary>
        /// 监护开始时间 
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 监护持续时间
        /// </summary>
        [DataMember]
        public String CTGDuration { get; set; }

        /// <summary>
        /// 试验类型
        /// </summary>
        [DataMember]
        public String TestType { get; set; }

        /// <summary>
        /// 胎心基线结果 
        /// </summary>
        [DataMember]
        public String TestResult { get; set; }

        /// <summary>
        /// 自动判图标准
        /// </summary>
        [DataMember]
        public GradeCriterion Criterion { get; set; }

        /// <summary>
        /// 判图时间 
        /// </summary>
        [DataMember]
        public DateTime? GradeTime { get; set; }

        /// <summary>
        ///  总分
        /// </summary>
        [DataMember]
        public int? TotalGrade { get; set; }

        /// <summary>
        /// 宫颈评分
        /// </summary>
        [DataMember]
        public float? Cervix { get; set; }

        /// <summary>
        /// 短变异分
        /// </summary>
        [DataMember]
        public float? STV { get; set; }

        /// <summary>
        /// 减速次数
        /// </summary>
        [DataMember]
        public int? EDCount { get; set; }

        /// <summary>
        /// 晚期减速次数
        /// </summary>
        [DataMember]
        public int? LDCount { get; set; }

        /// <summary>
        /// 可变减速次数
        /// </summary>
        [DataMember]
        public int? VDCount { get; set; }

        /// <summary>
        ///  血峰持续数
        /// </summary>
        [DataMember]
        public int? UCCount { get; set; }

        /// <summary>
        /// 振幅
        /// </summary>
        [DataMember]
        public int? UCAmplitude { get; set; }

        /// <summary>
        ///  宫缩时间
        /// </summary>
        [DataMember]
        public int? DurationTime { get; set; }

        /// <summary>
        /// 宫缩间隔时间
        /// </summary>
        [DataMember]
        public float? IntervalTime { get; set; }

        /// <summary>
        /// 结论 
        /// </summary>
        [DataMember]
        public string DiagnoseResult { get; set; }

        /// <summary>
        /// 判图人
        /// </summary>
        [DataMember]
        public String DiagnoseBy { get; set; }

        /// <summary>
        /// 判图时间
        /// </summary>
        [DataMember]
        public DateTime? DiagnoseTime { get; set; }

        /// <summary>
        /// 执行人
        /// </summary>
        [DataMember]
        public String PerformedBy { get; set; }

        /// <summary>
        /// 执行时间
        /// </summary>
        [DataMember]
        public DateTime? PerformedTime { get; set; }

        /// <summary>
        /// FHR基线算法  改版3.1加入
        /// </summary>
        [DataMember]
        public int FHRChoose { get; set; }

        /// <summary>
        /// DFHR基线存储数组
        /// </summary>
        [DataMember]
        public byte[] DfhrBaseLine { get; set; }

        /// <summary>
        /// DUA基线存储数组
        /// </summary>
        [DataMember]
        public byte[] DuaBaseLine { get; set; }

        /// <summary>
        /// 峰的时间列表诊断结果
        /// </summary>
        [DataMember]
        public List<CTGPeak> CTGPeakList { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime InTime { get; set; }

        /// <summary>
        /// 诊断方式
        /// </summary>
        [DataMember]
        public DiagnoseType DiagType { get; set; }

        /// <summary>
        /// Sets defaults so a new result has non-null members. DataContractSerializer does not run
        /// constructors when it deserializes, so a received instance keeps only the values that
        /// were actually sent.
        /// </summary>
        public DiagnoseResultContract()
        {
            ErrorStr = "";
            // Both baseline arrays start with length 1 (one zero byte), not length 0, so code that
            // tests Length sees 1 until real data is assigned.
            DfhrBaseLine = new byte[1];
            DuaBaseLine = new byte[1];
            // The peak list starts empty rather than null, so callers can Add without a null check
            // on a freshly built result.
            CTGPeakList = new List<CTGPeak>();
        }
    }

    /// <summary>
    /// One element of DiagnoseResultContract.CTGPeakList. It must stay [Serializable] so that the
    /// [Serializable] parent can be binary-serialized with its list.
    /// </summary>
    [Serializable]
    [DataContract]
    /// <summary>
    /// 针对每一个峰的时间列表诊断结果
    /// </summary>
    public class CTGPeak 
    {
        /// <summary>
        /// All seven members are ints with no ranges enforced, so any value set by the producer is
        /// passed through unchanged.
        /// </summary>
        [DataMember]
        public int Style { get; set; }
        [DataMember]
        public int StyleEx { get; set; }
        [DataMember]
        public int Start { get; set; }
        [DataMember]
        public int Keep { get; set; }
        [DataMember]
        public int Height { get; set; }
        [DataMember]
        public int MidValPtr { get; set; }
        [DataMember]
        public int MidVal { get; set; }
    }
}
