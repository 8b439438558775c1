using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 费舍尔评分诊断结果
    /// </summary>
    [Serializable]
    [DataContract]
    public enum FMDiagnoseResult
    {
        /// <summary>
        /// 没有
        /// </summary>
        [EnumMember]
        None = 0,
        /// <summary>
        /// 健康
        /// </summary>
        [EnumMember]
        Healthiness = 1,
        /// <summary>
        /// 可疑
        /// </summary>
        [EnumMember]
        Shadiness = 2,
        /// <summary>
        /// 患病
        /// </summary>
        [EnumMember]
        Illness = 3,
    }
}
