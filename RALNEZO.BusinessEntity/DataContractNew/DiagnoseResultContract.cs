#region

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace RALNEZO.BusinessEntity.DataContractNew
{
    /// <summary>
    /// 胎儿电子监护评分结果契约
    /// </summary>
    [Serializable]
    [DataContract]
    public class DiagnoseResultContract
    {
        /// <summary>
        /// 第几次分析
        /// </summary>
        [DataMember]
        public int order { get; set; }

        /// <summary>
        /// 检查单主键
        /// </summary>
        [DataMember]
        public long DBK { get; set; }

        /// <summary>
        /// 开始结束时间
        /// </summary>
        [DataMember]
        public string StaEndTime { get; set; }

        /// <summary>
        /// 基线
        /// </summary>
        [DataMember]
        public float? FHR_SL { get; set; }
        /// <summary>
        /// Gestational week, carried through from the request so the result can be read without it.
        /// </summary>
        [DataMember]
        public int GesWeek { get; set; }
        /// <summary>
        /// Extra days past GesWeek; together with the week it gives the gestational age.
        /// </summary>
        [DataMember]
        public int GesDay { get; set; }
        /// <summary>
        /// 低于可分析数据段报错信息
        /// </summary>
        [DataMember]
        public string ErrorStr { get; set; }

        /// <summary>
        /// 起始下标。
        /// </summary>
        [DataMember]
        public int StartPos { get; set; }

        /// <summary>
        /// 终止下标。
        /// </summary>
        [DataMember]
        public int EndPos { get; set; }

        /// <summary>
        /// Length of the analysed segment between StartPos and EndPos.
        /// </summary>
        [DataMember]
        public int SelectSegmentTime { get; set; }

        /// <summary>
        /// 胎心率基线异常评分结果。
        /// </summary>
        [DataMember]
        public string FHRBaseLineResult { get; set; }

        /// <summary>
        /// 胎心率基线异常评分。
        /// </summary>
        [DataMember]
        public int? FHRBaseLineScore { get; set; }

        /// <summary>
        /// 基线STV异常评分结果。
        /// </summary>
        [DataMember]
        public string LTVAmplitudeResult { get; set; }

        /// <summary>
        /// 胎心率 - 基线STV异常评分。
        /// </summary>
        [DataMember]
        public int? LTVAmplitudeScore { get; set; }

        /// <summary>
        /// 胎心率 - 基线波动异常评分结果。
        /// </summary>
        [DataMember]
        public string LTVFrequencyResult { get; set; }

        /// <summary>
        /// 胎心率 - 基线波动异常评分。
        /// </summary>
        [DataMember]
        public int? LTVFrequencyScore { get; set; }

        /// <summary>
        /// 胎心率 - 胎心加速异常评分结果。
        /// </summary>
        [DataMember]
        public string AccelerationResult { get; set; }

        /// <summary>
        /// 胎心率 - 胎心加速异常评分。
        /// </summary>
        [DataMember]
        public int? AccelerationScore { get; set; }

        /// <summary>
        /// ECD异常评分结果。
        /// </summary>
        [DataMember]
        public string DecelerationResult { get; set; }

        /// <summary>
        /// ECD异常评分。
        /// </summary>
        [DataMember]
        public int? DecelerationScore { get; set; }

        /// <summary>
        /// 胎动胎心同步性异常评分结果。
        /// </summary>
        [DataMember]
        public string FetalMovementResult { get; set; }

        /// <summary>
        /// 胎动胎心同步性异常评分。
        /// </summary>
        [DataMember]
        public int? FetalMovementScore { get; set; }

        /// <summary>
        /// 胎心率 - 胎心率上升时间异常评分结果。
        /// </summary>
        [DataMember]
        public string AscingTimeOfFetalResult { get; set; }

        /// <summary>
        /// 胎心率 - 胎心率上升时间异常评分。
        /// </summary>
        [DataMember]
        public int? AscingTimeOfFetalScore { get; set; }

        /// <summary>
        /// 胎心率 - 胎心率上升幅度异常评分结果。
        /// </summary>
        [DataMember]
        public string AscingAmplitudeOfFetalResult { get; set; }


        /// <summary>
        /// 胎心率 - 胎心率上升幅度异常评分。
        /// </summary>
        [DataMember]
        public int? AscingAmplitudeOfFetalScore { get; set; }

        /// <summary>
        /// 检查开始时间。
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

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
        public GradeCriterion Criterion { get; set; }

        /// <summary>
        /// 判读时间。
        /// </summary>
        [DataMember]
        public DateTime? GradeTime { get; set; }

        /// <summary>
        /// 总评分。
        /// </summary>
        [DataMember]
        public int? TotalGrade { get; set; }

        /// <summary>
        /// 宫颈评分。
        /// </summary>
        [DataMember]
        public float? Cervix { get; set; }

        /// <summary>
        /// STV评分。
        /// </summary>
        [DataMember]
        public float? STV { get; set; }

        /// <summary>
        /// 早减。
        /// </summary>
        [DataMember]
        public int? EDCount { get; set; }

        /// <summary>
        /// 晚减。
        /// </summary>
        [DataMember]
        public int? LDCount { get; set; }

        /// <summary>
        /// 变减。
        /// </summary>
        [DataMember]
        public int? VDCount { get; set; }

        /// <summary>
        /// 宫缩次数。
        /// </summary>
        [DataMember]
        public int? UCCount { get; set; }

        /// <summary>
        /// 宫缩幅值。
        /// </summary>
        [DataMember]
        public int? UCAmplitude { get; set; }

        /// <summary>
        /// 宫缩时间。
        /// </summary>
        [DataMember]
        public int? DurationTime { get; set; }

        /// <summary>
        /// 宫缩间期。
        /// </summary>
        [DataMember]
        public float? IntervalTime { get; set; }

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
        /// Which heart-rate channel was scored, mirroring FhChoose on the request.
        /// </summary>
        [DataMember]
        public int FHRChoose { get; set; }

        /// <summary>
        /// Heart-rate baseline as raw bytes. The constructor puts a one-byte array here, so a fresh
        /// result is never null, but its length alone does not show that a baseline was computed.
        /// </summary>
        [DataMember]
        public byte[] DfhrBaseLine { get; set; }

        /// <summary>
        /// Contraction baseline as raw bytes, defaulted to one byte in the same way as
        /// DfhrBaseLine.
        /// </summary>
        [DataMember]
        public byte[] DuaBaseLine { get; set; }

        /// <summary>
        /// Waveform markers found in the segment. The list starts empty and is never null after
        /// construction.
        /// </summary>
        [DataMember]
        public List<CTGPeak> CTGPeakList { get; set; }

        [DataMember]
        public DateTime InTime { get; set; }

        /// <summary>
        /// Kind of diagnosis that produced this result.
        /// </summary>
        [DataMember]
        public DiagnoseType DiagType { get; set; }

        /// <summary>
        /// When true, the Style values in CTGPeakList read as enmBRALETIA_FMExpert_CTGPEAK codes rather
        /// than enmCTGPeak flags.
        /// </summary>
        [DataMember]
        public bool FmExpert { get; set; }

        /// <summary>
        /// Defaults to 160 in the constructor, forming the 110–160 band with FHRSafeLower.
        /// </summary>
        [DataMember]
        public UInt32 FHRSafeUpper { get; set; }

        [DataMember]
        public UInt32 FHRSafeLower { get; set; }

        /// <summary>
        /// 系统评分标准。
        /// </summary>
        [DataMember]
        public int? ISMET_CRITERIA { get; set; }

        /// <summary>
        /// A marker counts as present once any one of these fields is above -1, so -1 in every
        /// field marks an empty slot. MidValPtr is not checked, and the first field above -1
        /// decides the result.
        /// </summary>
        public bool isValid(CTGPeak ctgPeak)
        {
            if (ctgPeak.Height > -1) return true;
            if (ctgPeak.Keep > -1) return true;
            if (ctgPeak.MidVal > -1) return true;
            if (ctgPeak.Start > -1) return true;
            if (ctgPeak.Style > -1) return true;
            if (ctgPeak.StyleEx > -1) return true;
            return false;
        }

        /// <summary>
        /// Serialized members start with non-null values, so callers can index the arrays and add
        /// to the list without null checks.
        /// </summary>
        public DiagnoseResultContract()
        {
            // An empty string means the segment was long enough to analyse.
            ErrorStr = string.Empty;
            DfhrBaseLine = new byte[1];
            DuaBaseLine = new byte[1];
            CTGPeakList = new List<CTGPeak>();
            // Default safe band of 110–160, used whenever the sender does not set the bounds.
            FHRSafeLower = 110;
            FHRSafeUpper = 160;
        }
    }
}
