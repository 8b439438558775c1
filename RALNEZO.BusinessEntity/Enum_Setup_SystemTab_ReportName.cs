namespace RALNEZO.BusinessEntity
{
    /// <summary>
    /// 打印信息配置
    /// </summary>
    public enum Enum_Setup_SystemTab_ReportName
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 文件名
        /// </summary>
        FileName = 1,
        /// <summary>
        /// 文件号
        /// </summary>
        FileNumber = 2,
        /// <summary>
        /// 文件检查时间
        /// </summary>
        FileCheckTime = 3,
        /// <summary>
        /// 预约号
        /// </summary>
        ReserveId = 4,
    }
}
