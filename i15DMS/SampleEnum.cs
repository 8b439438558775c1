using System.ComponentModel;

namespace i15DMS
{
    /// <summary>
    /// 标本方式
    /// </summary>
    public enum Enum_SPCType
    {
        /// <summary>
        /// 动脉血
        /// </summary>
        [Description("动脉血")]
        Arterial,

        /// <summary>
        /// 静脉血 
        /// </summary>
        [Description("静脉血")]
        Venous,

        /// <summary>
        /// 混合动静脉
        /// </summary>
        [Description("混合动静脉")]
        Mix,

        /// <summary>
        /// 毛细血管血
        /// </summary>
        [Description("毛细血管血")]
        Capillary,

        /// <summary>
        /// 心肺旁路
        /// </summary>
        [Description("心肺旁路")]
        CPB,

        /// <summary>
        /// 水溶液
        /// </summary>
        [Description("水溶液")]
        QA
    }

    /// <summary>
    /// 标本来源
    /// </summary>
    public enum Enum_Source
    {
        /// <summary>
        /// 主控软件
        /// </summary>
        [Description("主控软件")]
        i15,
        /// <summary>
        /// U盘
        /// </summary>
        [Description("U盘")]
        U,
        /// <summary>
        /// 人工录入
        /// </summary>
        [Description("人工录入")]
        Manual
    }

    /// <summary>
    /// 定性项目结果
    /// </summary>
    public enum Enum_Qualitative
    {
        /// <summary>
        /// 通过
        /// </summary>
        [Description("通过")]
        Pass,

        /// <summary>
        /// 失败
        /// </summary>
        [Description("失败")]
        Fail
    }

    /// <summary>
    /// 穿刺部位
    /// </summary>
    public enum Enum_PunctureSite
    {
        /// <summary>
        /// 左桡动脉
        /// </summary>
        [Description("左桡动脉")]
        LR,
        /// <summary>
        /// 右桡动脉
        /// </summary>
        [Description("右桡动脉")]
        RR,
        /// <summary>
        /// 左肱动脉
        /// </summary>
        [Description("左肱动脉")]
        LB,
        /// <summary>
        /// 右肱动脉
        /// </summary>
        [Description("右肱动脉")] 
        RB,
        /// <summary>
        /// 左股动脉
        /// </summary>
        [Description("左股动脉")]
        LF,
        /// <summary>
        /// 右股动脉
        /// </summary>
        [Description("右股动脉")]
        RF,
        /// <summary>
        /// 脐带
        /// </summary>
        [Description("脐带")]
        Cord,
        /// <summary>
        /// 头皮
        /// </summary>
        [Description("头皮")]
        Scalp,
        /// <summary>
        /// 动脉留置导管
        /// </summary>
        [Description("动脉留置导管")]
        ArterialCatheter,
        /// <summary>
        /// PA导管
        /// </summary>
        [Description("PA导管")]
        PACatheter,
        /// <summary>
        /// 左手指
        /// </summary>
        [Description("左手指")]
        LeftFinger,
        /// <summary>
        /// 右手指
        /// </summary>
        [Description("右手指")]
        RightFinger,
        /// <summary>
        /// 左脚后跟
        /// </summary>
        [Description("左脚后跟")]
        LeftHeel,
        /// <summary>
        /// 右脚后跟
        /// </summary>
        [Description("右脚后跟")]
        RightHeel,
        /// <summary>
        /// 体外循环
        /// </summary>
        [Description("体外循环")]
        CardiopulmonaryBypass,
        /// <summary>
        /// 其它
        /// </summary>
        [Description("其它")]
        Other
    }

    /// <summary>
    /// 血气模拟复核状态
    /// </summary>
    public enum Enum_SimulateStatus
    {
        /// <summary>
        /// 是
        /// </summary>
        [Description("是")]
        Pass,
        /// <summary>
        /// 否
        /// </summary>
        [Description("否")]
        Fail
    }

    /// <summary>
    /// 模拟类型
    /// </summary>
    public enum Enum_SimulateType
    {
        /// <summary>
        /// 内部
        /// </summary>
        [Description("内部")]
        Inner,
        /// <summary>
        /// 外部
        /// </summary>
        [Description("外部")]
        Out
    }
}
