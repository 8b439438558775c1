namespace RALNEZO.BusinessEntity
{
    /// <summary>
    /// 自动记忆输入位置枚举
    /// </summary>
    public enum AutoRememberPositionSym : byte
    {
        /// <summary>
        /// 产程图编辑备注
        /// </summary>
        PTGEditRemarks = 0,
        /// <summary>
        /// 产程图编辑医生
        /// </summary>
        PTGEditDoctors = 1,
        /// <summary>
        /// 预约标记
        /// </summary>
        Marker = 2,
        /// <summary>
        /// 诊断医生
        /// </summary>
        DiagnoseBy = 3,
        /// <summary>
        /// 操作医生
        /// </summary>
        OperateBy = 4,
        /// <summary>
        /// 结论
        /// </summary>
        Conclusion = 5,
        /// <summary>
        /// 预约医生
        /// </summary>
        ReservePhysician = 6,
        /// <summary>
        /// 检查原因
        /// </summary>
        ReasonForStudy = 7,
        /// <summary>
        /// 系统
        /// </summary>
        System = 8,
        /// <summary>
        /// 检查/执行医生
        /// </summary>
        PerformedBy = 9,
        /// <summary>
        /// 开单医生
        /// </summary>
        OrderingPhysician = 10,
        /// <summary>
        /// 转诊医生
        /// </summary>
        ReferringPhysician = 11,
        /// <summary>
        /// 用药
        /// </summary>
        Medications = 12,
        /// <summary>
        /// 胎儿心律监护图形结果1
        /// </summary>
        FHRPatternA = 17,
        /// <summary>
        /// 胎儿心律监护图形结果2
        /// </summary>
        FHRPatternB = 18,
        /// <summary>
        /// 变异结果1
        /// </summary>
        VariabilityA = 19,
        /// <summary>
        /// 变异结果2
        /// </summary>
        VariabilityB = 20,
        /// <summary>
        /// 宫缩
        /// </summary>
        Contractions =21,
        /// <summary>
        /// 最终解释
        /// </summary>
        FinalInterpretation = 22,
        /// <summary>
        /// 建议
        /// </summary>
        Recommendation = 23,
    }

}
