using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 数据类型类
    /// </summary>
    [DataContract]
    public enum Enum_Data_Type
    {
        /// <summary>
        /// 实时数据
        /// </summary>
        [EnumMember]
        RealtimeData = 0,
        /// <summary>
        /// 历史数据
        /// </summary>
        [EnumMember]
        HistoryData = 1,
        /// <summary>
        /// 删除数据
        /// </summary>
        [EnumMember]
        DeletedData = 2,
    }
}
