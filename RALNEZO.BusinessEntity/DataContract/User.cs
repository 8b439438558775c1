/*
 * Login and user-account data contracts. User and UserForPerMission hold the same account fields,
 * except that User types Level as UserLevel and adds Indate, Inuser, EditDate, EditUser and State,
 * while UserForPerMission stores Level as a plain int. UserIdentity carries the level and the
 * IfModifySysSetup flag that SystemSettingAuthorityContract reads to build permissions.
 * LoginResults bundles that identity with settings, init data, a session id and lookup
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    [Serializable]
    [DataContract]
    public class User
    {
        /// <summary>
        /// ObserveDevices starts as an empty list for new instances. A DataContractSerializer
        /// payload without it leaves it null, because the constructor is skipped.
        /// </summary>
        public User()
        {
            this.ObserveDevices = new List<DeviceDec>();
        }

        [DataMember]
        public int UserID { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string NameForShort { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public UserLevel Level { get; set; }

        [DataMember]
        public int Profession { get; set; }

        [DataMember]
        public string Signatory { get; set; }

        [DataMember]
        public int UserPhotoIndex { get; set; }

        [DataMember]
        public string Region { get; set; }

        /// <summary>
        /// PhotoData is an array reference, so copies made by Clone share it with the original.
        /// </summary>
        [DataMember]
        public byte[] PhotoData { get; set; }

        [DataMember]
        public bool IsModifySysSetup { get; set; }

        [DataMember]
        public bool IsInUse { get; set; }

        [DataMember]
        public List<DeviceDec> ObserveDevices { get; set; }

        /// <summary>
        /// Indate and Inuser are nullable but EditDate is not, so an unset EditDate reads as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? Indate { get; set; }

        [DataMember]
        public int? Inuser { get; set; }

        [DataMember]
        public DateTime EditDate { get; set; }

        [DataMember]
        public int? EditUser { get; set; }

        [DataMember]
        public string State { get; set; }

        /// <summary>
        /// Shallow copy via MemberwiseClone: value and string members are copied, but
        /// ObserveDevices and PhotoData point at the same list and array. Adding a device to the
        /// clone therefore also adds it to the original. A null usr throws NullReferenceException.
        /// </summary>
        public static User Clone(User usr) 
        {
            return (User)usr.MemberwiseClone();
        }
    }

    [DataContract]
    public class UserForPerMission
    {
        public UserForPerMission()
        {
            this.ObserveDevices = new List<DeviceDec>();
        }

        [DataMember]
        public int UserID { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string NameForShort { get; set; }

        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// Level is an int here, not UserLevel, so converting between the two classes needs a cast.
        /// </summary>
        [DataMember]
        public int Level { get; set; }

        [DataMember]
        public int Profession { get; set; }

        [DataMember]
        public string Signatory { get; set; }

        [DataMember]
        public int UserPhotoIndex { get; set; }

        [DataMember]
        public string Region { get; set; }

        [DataMember]
        public byte[] PhotoData { get; set; }

        [DataMember]
        public bool IsModifySysSetup { get; set; }

        [DataMember]
        public bool IsInUse { get; set; }

        [DataMember]
        public List<DeviceDec> ObserveDevices { get; set; }

        /// <summary>
        /// Same shallow copy as User.Clone: ObserveDevices and PhotoData stay shared with the
        /// original.
        /// </summary>
        public static UserForPerMission Clone(UserForPerMission usr)
        {
            return (UserForPerMission)usr.MemberwiseClone();
        }
    }

    /// <summary>
    /// CTG方使用的登录信息
    /// </summary>
    [DataContract]
    public class UserIdentity
    {
        [DataMember]
        public int UserID { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string UserNameAlias { get; set; }

        //用户等级 权限
        [DataMember]
        public UserLevel Level { get; set; }

        /// <summary>
        /// The SystemSettingAuthorityContract constructor consults this flag only for Advanced
        /// users, where it chooses between ReadOnly and None for FactoryConfig.
        /// </summary>
        [DataMember]
        public bool IfModifySysSetup { get; set; }

        [DataMember]
        public LoginResult LoginResult { get; set; }
    }

    /// <summary>
    /// 用于中央监护VMI端登录的信息
    /// </summary>
    [DataContract]
    public class UserLoginInfo
    {
        [DataMember]
        public string UserName { set; get; }

        [DataMember]
        public string Password { set; get; }
    }

    /// <summary>
    /// 登录计算返回的一些必要参数
    /// </summary>
    [DataContract]
    public class LoginResults
    {
        //返回用户相关登录信息
        [DataMember]
        public UserIdentity UserIdentity { get; set; }

        //返回系统设置相关参数
        [DataMember]
        public SysSettingConfigContract SysSettingConfig { get; set; }

        [DataMember]
        public BaseConfigContract BaseConfig { get; set; }

        [DataMember]
        public SystemSetting SystemSetting { get; set; }

        [DataMember]
        public InitDataContract InitData { get; set; }

        [DataMember]
        public string SessionID { get; set; }

        /// <summary>
        /// LoginResults has no constructor, so AvailTransDic, ApDictionary and every other member
        /// are null until assigned.
        /// </summary>
        [DataMember]
        public Dictionary<int, int> AvailTransDic { get; set; }

        [DataMember]
        public Dictionary<string, string> ApDictionary { get; set; }

        [DataMember]
        public UserAuthorityContract UserAuthority { get; set; }
    }


    /// <summary>
    /// 用于VMI端多语言初始化 和 填充用户名的等基本处理
    /// </summary>
    [DataContract]
    public class VmiLogin
    {
        /// <summary>
        /// 多语言初始化字符文件
        /// </summary>
        [DataMember]
        public string MultiLanguageStr { get; set; }

        /// <summary>
        /// 用户名列表
        /// </summary>
        [DataMember]
        public List<string> ExistUserNameList { get; set; }

        /// <summary>
        /// Physician User 名列表
        /// </summary>
        [DataMember]
        public List<string> PhysicianUserNameList { get; set; }
    }


    /// <summary>
    /// Module and subModule are uint, so they cannot be negative; dbgInfoStatus carries the
    /// DebugInfoConfig that goes with them.
    /// </summary>
    [DataContract]
    public class DebugConfigContract
    {
        [DataMember]
        public uint Module;

        [DataMember]
        public uint subModule;

        [DataMember]
        public DebugInfoConfig dbgInfoStatus;
    }
}
