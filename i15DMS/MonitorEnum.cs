using System.ComponentModel;

namespace i15DMS
{
    /// <summary>
    /// 质控类型
    /// </summary>
    public enum Enum_QCType
    {
        /// <summary>
        /// 血气/电解质质控
        /// </summary>
        [Description("血气/电解质质控")]
        CommonQC,
        /// <summary>
        /// Hct质控
        /// </summary>
        [Description("Hct质控")]
        HctQC
    }

    /// <summary>
    /// 质控结果
    /// </summary>
    public enum Enum_QCResult
    {
        /// <summary>
        /// 在控
        /// </summary>
        [Description("在控")]
        UnderControl,
        /// <summary>
        /// 失控
        /// </summary>
        [Description("失控")]
        OutControl,
        /// <summary>
        /// 定标失败
        /// </summary>
        [Description("定标失败")]
        CaliFail
    }

    /// <summary>
    /// 机械通气模式
    /// </summary>
    public enum Enum_VentMode
    {
        /// <summary>
        /// Each member's Description attribute holds the Chinese label shown to users; NO means no
        /// mechanical ventilation.
        /// </summary>
        [Description("无")]
        NO,
        [Description("同步间歇指令通气")]
        SIMV,
        [Description("压力支持通气")]
        PSV,
        [Description("压力控制通气")]
        PCV,
        [Description("控制的机械通气")]
        CMV,
        [Description("连续气道正压通气")]
        CPAP,
        /// <summary>
        /// Members take implicit values from zero in declaration order, so inserting or reordering
        /// changes any stored numeric value.
        /// </summary>
        [Description("压力控制相反比率")]
        PCIVR,
        [Description("双重正风压压力")]
        BIPAP
    }

    /// <summary>
    /// 效码顺序
    /// </summary>
    public enum Enum_Sort
    {
        /// <summary>
        /// No explicit values are set, so ASC is 0 and DESC is 1, making ASC the default for an
        /// unset field.
        /// </summary>
        ASC,
        DESC,

    }
}
