using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// PrintType用来显示打印时候 表示打印类型
    /// </summary>
    [DataContract]
    public enum PrintType
    {
        /// <summary>
        /// CTG 打印
        /// </summary>
        [EnumMember]
        CTGPrint = 0,
        /// <summary>
        /// 趋势回顾打印
        /// </summary>
        [EnumMember]
        TrendLookBackPrint = 1,
        /// <summary>
        /// NIBP回顾打印
        /// </summary>
        [EnumMember]
        NIBPLookBackPrint = 2,
        /// <summary>
        /// 事件回顾打印
        /// </summary>
        [EnumMember]
        EventLookBackPrint = 3,
        /// <summary>
        /// 产程信息打印
        /// </summary>
        [EnumMember]
        LaborInfoPrint = 4,
        /// <summary>
        /// 产程图打印
        /// </summary>
        [EnumMember]
        PartogramPrint = 5,
        /// <summary>
        /// 诊断打印
        /// </summary>
        [EnumMember]
        DiagnosePrint = 6,
    }
}
