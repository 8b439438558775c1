using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 检测信息类
    /// </summary>
    [DataContract]
    public enum CheckInfor
    {
        /// <summary>
        /// 低硬盘空间
        /// </summary>
        [EnumMember]
        LowDiskSpace
    }
}
