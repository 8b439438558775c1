using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    ///  基线诊断结果
    /// </summary>
    [Serializable]
    [DataContract]
    public enum BaseLineDiagnose : int
    {
        /// <summary>
        /// 没有
        /// </summary>
        [EnumMember]
        None,
        /// <summary>
        /// 过缓
        /// </summary>
        [EnumMember]
        BaselineOverSLow,
        /// <summary>
        /// 正常
        /// </summary>
        [EnumMember]
        BaselineUsual,
        /// <summary>
        /// 过速
        /// </summary>
        [EnumMember]
        BaselineOverFase,
    }

    /// <summary>
    /// 基线短变异诊断结果
    /// </summary>
    [Serializable]
    [DataContract]
    public enum BaseLineStvDiagnose : int
    {
        /// <summary>
        /// 没有
        /// </summary>
        [EnumMember]
        None,
        /// <summary>
        /// 缺乏
        /// </summary>
        [EnumMember]
        BaselineStvLack,
        /// <summary>
        /// 轻度
        /// </summary>
        [EnumMember]
        BaselineStvTitle,
        /// <summary>
        /// 中度
        /// </summary>
        [EnumMember]
        BaselineStvModeration,
        /// <summary>
        /// 明显
        /// </summary>
        [EnumMember]
        BaselineStvSalient,
    }
}
