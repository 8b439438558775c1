using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 重置设置类型
    /// </summary>
    [DataContract]
    public enum ResetSettingType
    {
        /// <summary>
        /// 保存为用户默认
        /// </summary>
        [EnumMember]
        SaveUserToUserDefault = 0,
        /// <summary>
        /// 用户从用户默认 加载
        /// </summary>
        [EnumMember]
        LoadUserDefaultToUser = 1,
        /// <summary>
        /// 用户从工厂默认加载
        /// </summary>
        [EnumMember]
        LoadFactoryToUser = 2,
        /// <summary>
        /// 恢复默认报警配置
        /// </summary>
        [EnumMember]
        LoadFactoryAlarmToUserDefault = 3,
    }
}
