namespace RALNEZO.BusinessEntity
{
    /// <summary>
    /// 调试策略枚举
    /// </summary>
    public enum DebugInfoConfig
    {
        /// <summary>
        /// 开启
        /// </summary>
        ON,
        /// <summary>
        /// 关闭模块调试
        /// </summary>
        OFFModule,
        /// <summary>
        /// 关闭子模块调试
        /// </summary>
        OFFSubModule
    }
}
