namespace RALNEZO.BusinessEntity
{
    /// <summary>
    /// 诊断类型枚举
    /// </summary>
    public enum DiagnoseType
    {
        /// <summary>
        /// Krebs分级
        /// </summary>
        Grade,
        /// <summary>
        /// CTG诊断
        /// </summary>
        CTGDiagnose,
        /// <summary>
        /// NICHD诊断
        /// </summary>
        NICHD
    }
}
