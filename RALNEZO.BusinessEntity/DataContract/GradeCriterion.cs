using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 分级标准
    /// </summary>
    [DataContract]
    public enum GradeCriterion
    {
        /// <summary>
        /// Krebs评分法
        /// </summary>
        [EnumMember]
        KREBS = 0,
        /// <summary>
        /// Fisher评分法
        /// </summary>
        [EnumMember]
        Fischer = 1,
        /// <summary>
        ///Fisher评分法扩展项
        /// </summary>
        [EnumMember]
        FischerEx = 2,
        /// <summary>
        /// NST评分法
        /// </summary>
        [EnumMember]
        NST = 3,
        /// <summary>
        /// KOLD评分法
        /// </summary>
        [EnumMember]
        KOLD = 4,
    }
}
