using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 记录类型类
    /// </summary>
    [DataContract]
    public enum Enum_RecordType
    {
        /// <summary>
        /// 实时检查
        /// </summary>
        [EnumMember]
        RealTimeExam,
        /// <summary>
        /// 历史检查
        /// </summary>
        [EnumMember]
        HistoryExam,
        /// <summary>
        /// Krebs分级诊断
        /// </summary>
        [EnumMember]
        GradeDiagnose,
        /// <summary>
        /// NICHD诊断
        /// </summary>
        [EnumMember]
        NICHDDiagnose,
        /// <summary>
        /// CTG诊断
        /// </summary>
        [EnumMember]
        CTGDiagnose
    }
}
