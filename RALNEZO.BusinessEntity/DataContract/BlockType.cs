using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 读写锁类型
    /// </summary>
    [DataContract]
    public enum BlockType
    {
        /// <summary>
        /// 写锁
        /// </summary>
        [EnumMember]
        Write,
        /// <summary>
        /// 读锁
        /// </summary>
        [EnumMember]
        Read,
    }
}
