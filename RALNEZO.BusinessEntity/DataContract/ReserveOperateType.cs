using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 预约操作类型
    /// </summary>
    [DataContract,Flags]
    public enum ReserveOperateType
    {
        /// <summary>
        /// 新增
        /// </summary>
        [EnumMember]
        Add=0x0,
        /// <summary>
        /// 更新
        /// </summary>
        [EnumMember]
        Update=0x1,
        /// <summary>
        /// 删除
        /// </summary>
        [EnumMember]
        Delete=0x2,
    }
}
