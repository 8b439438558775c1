namespace RALNEZO.AppConfig
{
    /// <summary>
    /// 公共变量
    /// </summary>
    public static class CommonVarible
    {
        /// <summary>
        /// Marks a reading that has no value yet; -1 as NullSignal of HRSource and FHRSource.
        /// </summary>
        public const int InvalidValue = -1;
    }
}
