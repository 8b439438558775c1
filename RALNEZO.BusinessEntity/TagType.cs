/*
 * Identifies the type of a logged value by fixed codes 0 to 3.
 */
namespace RALNEZO.BusinessEntity
{
    /// <summary>
    /// 日志数据值类型枚举
    /// </summary>
    public enum TagType
    {
        TInt32 = 0,
        TInt64 = 1,
        TDecimal = 2,
        TString = 3,
    }
}
