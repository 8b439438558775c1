using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 查询病人条件类型
    /// </summary>
    [DataContract]
    public enum Enum_SearchType
    {
        /// <summary>
        /// 诊断类型
        /// </summary>
        [EnumMember]
        Type,
        /// <summary>
        /// 操作员
        /// </summary>
        [EnumMember]
        PerformedBy,
        /// <summary>
        /// 病人姓名
        /// </summary>
        [EnumMember]
        MaterName,
        /// <summary>
        /// 删除日期
        /// </summary>
        [EnumMember]
        DelDate,
    }
    /// <summary>
    /// 查询病人条件类型
    /// </summary>
    public enum Enum_SearchType_Cont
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
        /// 实时诊断
        /// </summary>
        [EnumMember]
        RealTimeDiagnose
    }
}
