namespace RALNEZO.BusinessEntity
{
    /// <summary>
    /// 纸张大小枚举
    /// </summary>
    public enum Enum_Setup_PrintPaper
    {
        /// <summary>
        /// A4纸
        /// </summary>
        A4 = 0,
        /// <summary>
        /// B5 ISO纸
        /// </summary>
        B5iso = 1,
        /// <summary>
        /// B5 JIS纸
        /// </summary>
        B5jis = 2
    }
}
