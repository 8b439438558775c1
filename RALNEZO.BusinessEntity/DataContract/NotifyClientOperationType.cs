using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 通知客户端操作类型
    /// </summary>
    [DataContract]
    public enum NotifyClientOperationType
    {
        /// <summary>
        /// 重新加载配置
        /// </summary>
        [EnumMember]
        ReLoad = 0,
        /// <summary>
        /// 添加设备
        /// </summary>
        [EnumMember]
        AddDevice= 1,
        /// <summary>
        /// 数据删除设备
        /// </summary>
        [EnumMember]
        DeleteDevice,
        /// <summary>
        /// 更新设备
        /// </summary>
        [EnumMember]
        UpdateDevice,
        /// <summary>
        /// 添加用户
        /// </summary>
        [EnumMember]
        AddUser,
        /// <summary>
        /// 删除用户
        /// </summary>
        [EnumMember]
        DeleteUser,
        /// <summary>
        /// 更新用户
        /// </summary>
        [EnumMember]
        UpdateUser,
        /// <summary>
        /// 修改网络通信配置
        /// </summary>
        [EnumMember]
        ModifyNetCommunicate,
        /// <summary>
        /// 修改多语言配置
        /// </summary>
        [EnumMember]
        ModifyMulityLanguage,
        /// <summary>
        /// 修改TagList
        /// </summary>
        [EnumMember]
        ModifyTagValue,
        /// <summary>
        /// 添加标签
        /// </summary>
        [EnumMember]
        AddLabel,
        /// <summary>
        /// 更新标签
        /// </summary>
        [EnumMember]
        UpdateLabel,
        /// <summary>
        /// 删除标签
        /// </summary>
        [EnumMember]
        DeleLabel,
        /// <summary>
        /// 恢复默认报警配置
        /// </summary>
        [EnumMember]
        ResetDefaultAlarmUseFactory,
        /// <summary>
        /// 从用户默认加载
        /// </summary>
        [EnumMember]
        ResetUserDefaultToUser,
        /// <summary>
        /// 从工厂默认加载
        /// </summary>
        [EnumMember]
        ResetFactoryToUser,
        /// <summary>
        /// 保存为用户默认
        /// </summary>
        [EnumMember]
        ResetUserAsUserDefault,
        /// <summary>
        /// 下发权限契约
        /// </summary>
        [EnumMember]
        Sys_PerMissionContract
    }
}
