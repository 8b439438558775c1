using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 病患档案操作类型
    /// </summary>
    public enum ClientOperate
    {
        /// <summary>
        /// 归档
        /// </summary>
        Archieve = 0,
        /// <summary>
        /// 归档前处理
        /// </summary>
        ArchieveBefore = 1,
        /// <summary>
        /// 清除病历
        /// </summary>
        Clear = 2,
        /// <summary>
        /// 清除病历前处理
        /// </summary>
        ClearBefore = 3,
        /// <summary>
        /// 换床
        /// </summary>
        MoveBed = 4,
        /// <summary>
        /// 清除病历后处理
        /// </summary>
        ClearAfter = 5,
    }
}
