/*
 * Reports the outcome of a login attempt; Success has the implicit value 0, so an unset
 * LoginResult reads as Success.
 */
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 登录结果
    /// </summary>
    [DataContract]
    public enum LoginResult
    {
        [EnumMember]
        Success,
        [EnumMember]
        Logined,
        [EnumMember]
        PwdError,
        [EnumMember]
        TooManyUser,
        [EnumMember]
        Other,
    }
}
