using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 事件类型
    /// </summary>
    [DataContract]
    public enum EventType
    {
        /// <summary>
        /// 所有
        /// </summary>
        [EnumMember]
        All,
        /// <summary>
        /// 基本
        /// </summary>
        [EnumMember]
        Basic,
        /// <summary>
        /// 系统
        /// </summary>
        [EnumMember]
        System,
        /// <summary>
        /// 报警
        /// </summary>
        [EnumMember]
        Alarm,
        /// <summary>
        /// 标记
        /// </summary>
        [EnumMember]
        Mark
    }
}
