/*
 * Selects restore (0) or delete (1) for a deleted record, serialized as a data contract enum.
 */
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 删除病历 操作类型
    /// </summary>
    [DataContract]
    public enum DeletedReocordOperType
    {
        [EnumMember]
        Restore = 0,
        [EnumMember]
        Delete = 1,
    }
}
