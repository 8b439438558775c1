/*
 * Defines the history-search request and the records it returns. HistorySearch carries the
 * criteria. HistoryResult pairs one patient with a list of HistoryExam records, and each exam may
 * hold a list of VmiComments entries. HistoryExam gathers patient details, exam timing, alarm
 * limits, raw waveform byte arrays and many free-text report fields in one contract. None of these
 * classes has a constructor, so every list, array and string starts as null until it is set.
 * MailUser is a separate plain class with no serialization attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    [DataContract]
    public class HistorySearch
    {
        [DataMember]
        public int SearchType { get; set; }

        /// <summary>
        /// SearchType (int) and EnumHis are both sent, and nothing here ties one to the other.
        /// </summary>
        [DataMember]
        public EnumHistory EnumHis { get; set; }

        [DataMember]
        public string Content { get; set; }

        /// <summary>
        /// The serialized member name follows the property name as written, IsFistLoad, not the
        /// IsFirstLoad used by DeletedDataSearch.
        /// </summary>
        [DataMember]
        public bool IsFistLoad { get; set; }

        /// <summary>
        /// StartTime and EndTime are both nullable, so a caller may supply either bound, both or
        /// neither. No check here keeps StartTime before EndTime.
        /// </summary>
        [DataMember]
        public DateTime? StartTime{get;set;}

        [DataMember]
        public DateTime? EndTime{get;set;}

        /// <summary>
        /// MaterID and ExamsaveID are strings here, while HistoryExam uses int keys for ID and
        /// PatId.
        /// </summary>
        [DataMember]
        public string MaterID { get; set; }

        [DataMember]
        public string ExamsaveID { get; set; }
    }
    /// <summary>
    /// 搜索结果
    /// </summary>
    [DataContract]
    public class HistoryResult
    {
        /// <summary>
        /// 患者信息
        /// </summary>
        [DataMember]
        public MaterInfo patient { get; set; }
        /// <summary>
        /// 检查历史
        /// </summary>
        [DataMember]
        public List<HistoryExam> examSave { get; set; }
    }

    /// <summary>
    /// 检查医生
    /// </summary>
    [DataContract]
    public class VmiComments
    {
        /// <summary>
        /// key值
        /// </summary>
        [DataMember]
        public int DbKey { get; set; }

        /// <summary>
        /// 检查key值
        /// </summary>
        [DataMember]
        public int ExamDbKey { get; set; }

        /// <summary>
        /// 输入时间
        /// </summary>
        [DataMember]
        public DateTime InputTime { get; set; }

        /// <summary>
        /// 检查医生
        /// </summary>
        [DataMember]
        public string Comments { get; set; }

        /// <summary>
        /// 编辑医生key
        /// </summary>
        [DataMember]
        public int? EditUser { get; set; }

        /// <summary>
        /// 编辑医生姓名
        /// </summary>
        [DataMember]
        public string EditUserName { get; set; }

        /// <summary>
        /// 最后编辑时间
        /// </summary>
        [DataMember]
        public DateTime EditTime { get; set; }

        /// <summary>
        /// 备用字符串1
        /// </summary>
        [DataMember]
        public string Resaveds1 { get; set; }

        /// <summary>
        /// 备用字符串2
        /// </summary>
        [DataMember]
        public string Resaveds2 { get; set; }

        /// <summary>
        /// 备用数字1
        /// </summary>
        [DataMember]
        public decimal? Resavedn1 { get; set; }

        /// <summary>
        /// 备用数字2
        /// </summary>
        [DataMember]
        public decimal? Resavedn2 { get; set; }
    }

    /// <summary>
    /// One exam record. Without a constructor, VmiCommentses and every byte[] member are null until
    /// filled, so consumers must check for null before reading Length or Count.
    /// </summary>
    [DataContract]
    public class HistoryExam
    {
        /// <summary>
        /// 序号 客户端添加 
        /// </summary>
        [DataMember]
        public int Num { get; set; }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int PatId { get; set; }

        [DataMember]
        public string Organize { get; set; }

        [DataMember]
        public string orgContact { get; set; }

        [DataMember]
        public string PatNum { get; set; }

        [DataMember]
        public string PatName { get; set; }

        [DataMember]
        public string PatAlias { get; set; }

        /// <summary>
        /// PatAge and PatBirthday are both nullable and stored separately, so nothing here derives
        /// one from the other or keeps them consistent.
        /// </summary>
        [DataMember]
        public int? PatAge { get; set; }

        [DataMember]
        public DateTime? PatBirthday { get; set; }

        /// <summary>
        /// 预产期
        /// </summary>
        [DataMember]
        public DateTime? EDC { get; set; }

        [DataMember]
        public string ClinicID { get; set; }

        [DataMember]
        public string InHospID { get; set; }

        /// <summary>
        /// FetationTimes and LaborTimes are nullable ints, so an unknown count is null rather than
        /// 0.
        /// </summary>
        [DataMember]
        public int? FetationTimes { get; set; }

        [DataMember]
        public int? LaborTimes { get; set; }

        /// <summary>
        /// GesWeek and GesDay are kept alongside the string GesWeekAndDay, and nothing in this
        /// class keeps the three in step.
        /// </summary>
        [DataMember]
        public int? GesWeek { get; set; }

        [DataMember]
        public int? GesDay { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember]
        public DateTime? Start { get; set; }

        /// <summary>
        /// 时间长度
        /// </summary>
        [DataMember]
        public int? TimeLen { get; set; }

        /// <summary>
        /// 床号
        /// </summary>
        [DataMember]
        public string BedNo { get; set; }

        /// <summary>
        /// 症状
        /// </summary>
        [DataMember]
        public string Symptom { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Memo { get; set; }

        /// <summary>
        /// 检查事由
        /// </summary>
        [DataMember]
        public string Reason { get; set; }

        /// <summary>
        /// FHR报警下限
        /// </summary>
        [DataMember]
        public int? FHRAlarmLower { get; set; }

        /// <summary>
        /// FHR报警上限
        /// </summary>
        [DataMember]
        public int? FHRAlarmUpper { get; set; }

        /// <summary>
        /// FHR1转换后数据
        /// </summary>
        [DataMember]
        public byte[] FHR1 { get; set; }

        /// <summary>
        /// 备份FHR1
        /// </summary>
        [DataMember]
        public byte[] FHR2 { get; set; }

        /// <summary>
        /// UA, AFM, MHR and MSPO2, like FHR1 and FHR2, are raw byte arrays passed through as-is.
        /// This class checks no length or format for them.
        /// </summary>
        [DataMember]
        public byte[] UA { get; set; }

        [DataMember]
        public byte[] AFM { get; set; }

        [DataMember]
        public byte[] MHR { get; set; }

        [DataMember]
        public byte[] MSPO2 { get; set; }

        [DataMember]
        public string GesWeekAndDay { get; set; }

        /// <summary>
        /// DevNo is nullable, so an exam can arrive with no device number.
        /// </summary>
        [DataMember]
        public int? DevNo { get; set; }

        /// <summary>
        /// BaseId is a string key separate from the int ID and PatId above.
        /// </summary>
        [DataMember]
        public string BaseId { get; set; }

        /// <summary>
        /// 检查医生
        /// </summary>
        [DataMember]
        public string StrDoctor { get; set; }

        /// <summary>
        /// 诊断类型
        /// </summary>
        [DataMember]
        public string strDiagnose { get; set; }

        /// <summary>
        /// 检查医生列表
        /// </summary>
        [DataMember]
        public List<VmiComments> VmiCommentses { get; set; }

        /// <summary>
        /// 检查机构
        /// </summary>
        [DataMember]
        public string StrStation { get; set; }

        /// <summary>
        /// 主诊专家
        /// </summary>
        [DataMember]
        public string StrExpert { get; set; }

        /// <summary>
        /// 监护仪系统
        /// </summary>
        [DataMember]
        public string StrSystem { get; set; }

        /// <summary>
        /// 开单医生
        /// </summary>
        [DataMember]
        public string StrOrderingPhysician { get; set; }

        /// <summary>
        /// 主检医生
        /// </summary>
        [DataMember]
        public string StrReferringPhysician { get; set; }

        /// <summary>
        /// 经管医生
        /// </summary>
        [DataMember]
        public string StrMedician { get; set; }

        /// <summary>
        /// 母亲脉率
        /// </summary>
        [DataMember]
        public int? MaternalPulse { get; set; }

        /// <summary>
        /// 血压
        /// </summary>
        [DataMember]
        public string BloodPressure { get; set; }

        /// <summary>
        /// FHR基线A
        /// </summary>
        [DataMember]
        public int? BaselineA { get; set; }

        /// <summary>
        /// FHR基线B
        /// </summary>
        [DataMember]
        public int? BaselineB { get; set; }

        /// <summary>
        /// FHR模式A
        /// </summary>
        [DataMember]
        public string PatternA { get; set; }

        /// <summary>
        /// FHR模式B
        /// </summary>
        [DataMember]
        public string PatternB { get; set; }

        /// <summary>
        /// FHR变异A
        /// </summary>
        [DataMember]
        public string VariabilityA { get; set; }

        /// <summary>
        /// FHR变异B
        /// </summary>
        [DataMember]
        public string VariabilityB { get; set; }

        /// <summary>
        /// UA宫缩情况A
        /// </summary>
        [DataMember]
        public string ContractionsA { get; set; }

        /// <summary>
        /// UA宫缩情况B
        /// </summary>
        [DataMember]
        public string ContractionsB { get; set; }

        /// <summary>
        /// FHR综合分析
        /// </summary>
        [DataMember]
        public string Interpretation { get; set; }

        /// <summary>
        /// 检查结果数据备注
        /// </summary>
        [DataMember]
        public string Recommendation { get; set; }

        /// <summary>
        /// 解读医生
        /// </summary>
        [DataMember]
        public string PerformedBy { get; set; }

        /// <summary>
        /// 检查事由
        /// </summary>
        [DataMember]
        public string ReasonForStudy { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        [DataMember]
        public bool? IfDeleted { get; set; }

        /// <summary>
        /// 对应的文件路径
        /// </summary>
        [DataMember]
        public string FilePath { get; set; }

        /// <summary>
        /// 医生备注信息
        /// </summary>
        [DataMember]
        public string StrComments { get; set; }

        /// <summary>
        /// 检查类型
        /// </summary>
        [DataMember]
        public string ExamStyle { get; set; }
    }
    /// <summary>
    /// Carries no [DataContract] or [Serializable] attribute, unlike the other classes here, and
    /// holds only plain public properties.
    /// </summary>
    public class MailUser
    {
       public int Id { get; set; }
       public string MailuserName { get; set; }
       public string MailUserAddress { get; set; }
       /// <summary>
       /// OperateUserId and OperateDateTime are non-nullable, so unset values read as 0 and
       /// DateTime.MinValue.
       /// </summary>
       public int OperateUserId { get; set; }
       public DateTime OperateDateTime { get; set; }
    }
}
