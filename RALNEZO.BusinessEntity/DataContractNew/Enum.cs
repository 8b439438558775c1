#region

using System;
using System.Runtime.Serialization;

#endregion

namespace RALNEZO.BusinessEntity.DataContractNew
{
    /// <summary>
    /// 数据类型
    /// </summary>
    [DataContract]
    public enum Enum_Data_Type
    {
        /// <summary>
        /// 实时数据
        /// </summary>
        [EnumMember]
        RealtimeData = 0,

        /// <summary>
        /// 历史数据
        /// </summary>
        [EnumMember]
        HistoryData = 1,

        /// <summary>
        /// 已删除数据
        /// </summary>
        [EnumMember]
        DeletedData = 2,
    }


    /// <summary>
    /// 评分标准
    /// </summary>
    [DataContract]
    public enum GradeCriterion
    {
        /// <summary>
        /// 纪伯特(KREBS)评分法
        /// </summary>
        [EnumMember]
        KREBS = 0,

        /// <summary>
        /// 费歇评分法(Fischer)
        /// </summary>
        [EnumMember]
        Fischer = 1,

        /// <summary>
        /// 费歇评分法(Fischer)(扩展)
        /// </summary>
        [EnumMember]
        FischerEx = 2,

        /// <summary>
        /// NST评分法
        /// </summary>
        [EnumMember]
        NST = 3,

        /// <summary>
        /// 王氏评分
        /// </summary>
        [EnumMember]
        KOLD = 4,
    }

    /// <summary>
    /// Baseline level finding. None, value 0, is also what an unset member deserializes to.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum BaseLineDiagnose
    {
        /// <summary>
        /// No finding given; this is the default value.
        /// </summary>
        [EnumMember]
        None = 0,
        /// <summary>
        /// 偏低
        /// </summary>
        [EnumMember]
        BaselineOverSLow = 1,

        /// <summary>
        /// 正常
        /// </summary>
        [EnumMember]
        BaselineUsual = 2,

        /// <summary>
        /// 偏高
        /// </summary>
        [EnumMember]
        BaselineOverFase = 3
    }

    /// <summary>
    /// Baseline variability finding. None, the default, means no finding was given.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum BaseLineStvDiagnose
    {
        /// <summary>
        /// No variability finding given.
        /// </summary>
        [EnumMember]
        None = 0,
        /// <summary>
        /// 稀少
        /// </summary>
        [EnumMember]
        BaselineStvLack = 1,

        /// <summary>
        /// 平滑
        /// </summary>
        [EnumMember]
        BaselineStvTitle = 2,

        /// <summary>
        /// 适中
        /// </summary>
        [EnumMember]
        BaselineStvModeration = 3,

        /// <summary>
        /// 明显起伏
        /// </summary>
        [EnumMember]
        BaselineStvSalient = 4
    }

    /// <summary>
    /// Fetal-movement assessment. None, the default, means it was not provided.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum FMDiagnoseResult
    {
        /// <summary>
        /// 未提供
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// 健康
        /// </summary>
        [EnumMember]
        Healthiness = 1,

        /// <summary>
        /// 灰色
        /// </summary>
        [EnumMember]
        Shadiness = 2,

        /// <summary>
        /// 病态
        /// </summary>
        [EnumMember]
        Illness = 3,
    }
}
