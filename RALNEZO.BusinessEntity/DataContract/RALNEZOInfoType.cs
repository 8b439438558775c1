using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 加密狗检测信息类型
    /// </summary>
    [DataContract]
    public enum RALNEZOInfoType
    {
        /// <summary>
        /// 加密狗检测正常
        /// </summary>
        [EnumMember]
        DogCheckOk = 0,
        /// <summary>
        /// 加密狗其他错误
        /// </summary>
        [EnumMember]
        DogOtherError = 1,
        /// <summary>
        /// 加密狗不存在
        /// </summary>
        [EnumMember]
        DogUnExist = 2,
        /// <summary>
        /// 加密狗不匹配
        /// </summary>
        [EnumMember]
        DogNotBraletia = 3,
        /// <summary>
        /// 校验错误
        /// </summary>
        [EnumMember]
        APCheckEror = 4,
    }
}
