/*
 * Builds one user's permission set for transfer over data contracts: an AuthorityLevel field for
 * each feature, plus a nested SystemSettingAuthorityContract in SetupAuthority. The parameterless
 * constructor sets every field to None. The UserIdentity constructor chooses levels from
 * user.Level: most for Super, then Advanced and General, mostly ReadOnly for Reserve, and None for
 * any other level. That constructor never assigns MainScreenWin, ObserveWinButton,
 * AlarmSoundButton, Recycle or PartogramConfig, so those keep the zero value, None. Both
 * constructors always create SetupAuthority, so a newly constructed instance never has it null.
 */
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 用户权限契约
    /// </summary>
    [DataContract]
    public class UserAuthorityContract
    {
        /// <summary>
        /// 预约权限
        /// </summary>
        [DataMember]
        public AuthorityLevel Reserve;
        /// <summary>
        /// 病人信息报权限
        /// </summary>
        [DataMember]
        public AuthorityLevel MatInfor;
        /// <summary>
        /// 诊断权限
        /// </summary>
        [DataMember]
        public AuthorityLevel Diagnose;
        /// <summary>
        /// 诊断记录管理权限
        /// </summary>
        [DataMember]
        public AuthorityLevel DiagnoseRecordManage;
        /// <summary>
        /// 打印权限
        /// </summary>
        [DataMember]
        public AuthorityLevel Print;
        /// <summary>
        /// 保存权限
        /// </summary>
        [DataMember]
        public AuthorityLevel Save;
        /// <summary>
        /// 回顾权限
        /// </summary>
        [DataMember]
        public AuthorityLevel History;
        /// <summary>
        /// 导入权限
        /// </summary>
        [DataMember]
        public AuthorityLevel ImportData;
        /// <summary>
        /// 分配权限
        /// </summary>
        [DataMember]
        public AuthorityLevel Assign;
        /// <summary>
        /// 删除权限
        /// </summary>
        [DataMember]
        public AuthorityLevel DelRecord;
        /// <summary>
        /// 修改权限
        /// </summary>
        [DataMember]
        public AuthorityLevel ModifyRecord;
        /// <summary>
        /// 统计权限
        /// </summary>
        [DataMember]
        public AuthorityLevel statistic;
        /// <summary>
        /// 下载权限
        /// </summary>
        [DataMember]
        public AuthorityLevel Download;
        /// <summary>
        /// 换床权限
        /// </summary>
        [DataMember]
        public AuthorityLevel ChangeBed;
        /// <summary>
        /// 宫缩图权限
        /// </summary>
        [DataMember]
        public AuthorityLevel partogram;
        /// <summary>
        /// 黑板权限
        /// </summary>
        [DataMember]
        public AuthorityLevel ChalkBoard;        
        /// <summary>
        /// 添加备注权限
        /// </summary>
        [DataMember]
        public AuthorityLevel AddNote;
        /// <summary>
        /// 转移权限
        /// </summary>
        [DataMember]
        public AuthorityLevel Transfor;
        /// <summary>
        /// 发送邮件权限
        /// </summary>
        [DataMember]
        public AuthorityLevel SendMail;
        /// <summary>
        /// 删除预约权限
        /// </summary>
        [DataMember]
        public AuthorityLevel DelReserve;
        /// <summary>
        /// 设置权限
        /// </summary>
        [DataMember]
        public AuthorityLevel Setup;
        /// <summary>
        /// 主屏权限
        /// </summary>
        [DataMember]
        public AuthorityLevel MainScreenWin;
        /// <summary>
        /// 是否可以在主屏弹出观察窗口
        /// </summary>
        [DataMember]
        public AuthorityLevel ObserveWinButton;
        /// <summary>
        /// 报警声按钮是否可按
        /// </summary>
        [DataMember]
        public AuthorityLevel AlarmSoundButton;
        /// <summary>
        /// 回收按钮是否可按
        /// </summary>
        [DataMember]
        public AuthorityLevel Recycle;
        /// <summary>
        /// 宫缩图配置
        /// </summary>
        [DataMember]
        public AuthorityLevel PartogramConfig;
        /// <summary>
        /// 系统设置权限
        /// </summary>
        [DataMember]
        public SystemSettingAuthorityContract SetupAuthority { get; set; }
        /// <summary>
        /// 默认构造器
        /// </summary>
        public UserAuthorityContract()
        {
            // Starts from a deny-all baseline: every feature field gets None explicitly, although
            // None is already the enum's zero value. DataContractSerializer does not run this
            // constructor when it deserializes an instance. In that case, members missing from the
            // message stay at the zero value None, and SetupAuthority stays null.
            this.Reserve = AuthorityLevel.None;
            this.MatInfor = AuthorityLevel.None;
            this.Diagnose = AuthorityLevel.None;
            this.DiagnoseRecordManage = AuthorityLevel.None;
            this.Print = AuthorityLevel.None;
            this.Save = AuthorityLevel.None;
            this.History = AuthorityLevel.None;
            this.ImportData = AuthorityLevel.None;
            this.Assign = AuthorityLevel.None;
            this.DelRecord = AuthorityLevel.None;
            this.ModifyRecord = AuthorityLevel.None;
            this.statistic = AuthorityLevel.None;
            this.Download = AuthorityLevel.None;
            this.ChangeBed = AuthorityLevel.None;
            this.partogram = AuthorityLevel.None;
            this.ChalkBoard = AuthorityLevel.None;
            this.AddNote = AuthorityLevel.None;
            // Transfor copies AddNote, so this line must come after AddNote is assigned; here both
            // end as None.
            this.Transfor = this.AddNote;
            this.SendMail = AuthorityLevel.None;
            this.DelReserve = AuthorityLevel.None;
            this.Setup = AuthorityLevel.None;
            this.MainScreenWin = AuthorityLevel.None;
            this.ObserveWinButton = AuthorityLevel.None;
            this.AlarmSoundButton = AuthorityLevel.None;
            this.Recycle = AuthorityLevel.None;
            this.PartogramConfig = AuthorityLevel.None;
            // This path uses the parameterless SystemSettingAuthorityContract constructor, whereas
            // every case of the user constructor passes the user to it.
            this.SetupAuthority = new SystemSettingAuthorityContract();
        }
        /// <summary>
        /// 构造器
        /// </summary>
        public UserAuthorityContract(UserIdentity user)
        {
            // Chooses the whole permission profile from user.Level; a null user throws
            // NullReferenceException here before any field is set. Each of the five blocks below
            // writes the same 21 feature fields plus SetupAuthority. Adding a permission field
            // therefore means adding it to all five blocks, or it silently stays None.
            switch (user.Level)
            {
                // Super gets Modify on all 21 fields. It is the only level with Modify on
                // DiagnoseRecordManage and DelRecord, and it sets Transfor directly rather than
                // copying it from AddNote.
                case UserLevel.Super:
                    this.Reserve = AuthorityLevel.Modify;
                    this.MatInfor = AuthorityLevel.Modify;
                    this.Diagnose = AuthorityLevel.Modify;
                    this.DiagnoseRecordManage = AuthorityLevel.Modify;
                    this.Print = AuthorityLevel.Modify;
                    this.Save = AuthorityLevel.Modify;
                    this.History = AuthorityLevel.Modify;
                    this.ImportData = AuthorityLevel.Modify;
                    this.Assign = AuthorityLevel.Modify;
                    this.DelRecord = AuthorityLevel.Modify;
                    this.ModifyRecord = AuthorityLevel.Modify;
                    this.statistic = AuthorityLevel.Modify;
                    this.Download = AuthorityLevel.Modify;
                    this.ChangeBed = AuthorityLevel.Modify;
                    this.partogram = AuthorityLevel.Modify;
                    this.ChalkBoard = AuthorityLevel.Modify;
                    this.Setup = AuthorityLevel.Modify;
                    this.AddNote = AuthorityLevel.Modify;
                    this.Transfor = AuthorityLevel.Modify;
                    this.SendMail = AuthorityLevel.Modify;
                    this.DelReserve = AuthorityLevel.Modify;
                    this.SetupAuthority = new SystemSettingAuthorityContract(user);
                    break;
                // Advanced matches Super except in two fields: DiagnoseRecordManage drops to
                // ReadOnly (1) and DelRecord to None (0), where Super has Modify (2) for both.
                case UserLevel.Advanced:
                    this.Reserve = AuthorityLevel.Modify;
                    this.MatInfor = AuthorityLevel.Modify;
                    this.Diagnose = AuthorityLevel.Modify;
                    this.DiagnoseRecordManage = AuthorityLevel.ReadOnly;
                    this.Print = AuthorityLevel.Modify;
                    this.Save = AuthorityLevel.Modify;
                    this.History = AuthorityLevel.Modify;
                    this.ImportData = AuthorityLevel.Modify;
                    this.Assign = AuthorityLevel.Modify;
                    this.DelRecord = AuthorityLevel.None;
                    this.ModifyRecord = AuthorityLevel.Modify;
                    this.statistic = AuthorityLevel.Modify;
                    this.Download = AuthorityLevel.Modify;
                    this.ChangeBed = AuthorityLevel.Modify;
                    this.partogram = AuthorityLevel.Modify;
                    this.ChalkBoard = AuthorityLevel.Modify;
                    this.AddNote = AuthorityLevel.Modify;
                    // Transfor takes AddNote's value, Modify here, so the two stay equal. If this
                    // line sat above the AddNote assignment, it would copy the zero value None
                    // instead.
                    this.Transfor = this.AddNote;
                    this.SendMail = AuthorityLevel.Modify;
                    this.DelReserve = AuthorityLevel.Modify;
                    this.Setup = AuthorityLevel.Modify;
                    this.SetupAuthority = new SystemSettingAuthorityContract(user);
                    break;
                // General is identical to Advanced field for field, except that DelReserve is
                // ReadOnly instead of Modify.
                case UserLevel.General:
                    this.Reserve = AuthorityLevel.Modify;
                    this.MatInfor = AuthorityLevel.Modify;
                    this.Diagnose = AuthorityLevel.Modify;
                    this.DiagnoseRecordManage = AuthorityLevel.ReadOnly;
                    this.Print = AuthorityLevel.Modify;
                    this.Save = AuthorityLevel.Modify;
                    this.History = AuthorityLevel.Modify;
                    this.ImportData = AuthorityLevel.Modify;
                    this.Assign = AuthorityLevel.Modify;
                    this.DelRecord = AuthorityLevel.None;
                    this.ModifyRecord = AuthorityLevel.Modify;
                    this.statistic = AuthorityLevel.Modify;
                    this.Download = AuthorityLevel.Modify;
                    this.ChangeBed = AuthorityLevel.Modify;
                    this.partogram = AuthorityLevel.Modify;
                    this.ChalkBoard = AuthorityLevel.Modify;
                    this.AddNote = AuthorityLevel.Modify;
                    this.Transfor = this.AddNote;
                    this.SendMail = AuthorityLevel.Modify;
                    this.DelReserve = AuthorityLevel.ReadOnly;  //普通用户删除预约权限为只读
                    this.Setup = AuthorityLevel.Modify;
                    this.SetupAuthority = new SystemSettingAuthorityContract(user);
                    break;
                // The Reserve level keeps Modify only on Reserve and DelReserve. AddNote,
                // Transfor, SendMail, DelRecord and ModifyRecord are None, and every remaining
                // field, Setup included, is ReadOnly.
                case UserLevel.Reserve:
                    this.Reserve = AuthorityLevel.Modify;
                    this.MatInfor = AuthorityLevel.ReadOnly;
                    this.Diagnose = AuthorityLevel.ReadOnly;
                    this.DiagnoseRecordManage = AuthorityLevel.ReadOnly;
                    this.Print = AuthorityLevel.ReadOnly;
                    this.Save = AuthorityLevel.ReadOnly;
                    this.History = AuthorityLevel.ReadOnly;
                    this.ImportData = AuthorityLevel.ReadOnly;
                    this.Assign = AuthorityLevel.ReadOnly;
                    this.DelRecord = AuthorityLevel.None;
                    this.ModifyRecord = AuthorityLevel.None;
                    this.statistic = AuthorityLevel.ReadOnly;
                    this.Download = AuthorityLevel.ReadOnly;
                    this.ChangeBed = AuthorityLevel.ReadOnly;
                    this.partogram = AuthorityLevel.ReadOnly;
                    this.ChalkBoard = AuthorityLevel.ReadOnly;
                    this.AddNote = AuthorityLevel.None;
                    // This copies None from AddNote, so Transfor is None for Reserve users.
                    this.Transfor = this.AddNote;
                    this.SendMail = AuthorityLevel.None;
                    // DelReserve is Modify here, while General gets only ReadOnly for it.
                    this.DelReserve = AuthorityLevel.Modify;
                    this.Setup = AuthorityLevel.ReadOnly;
                    this.SetupAuthority = new SystemSettingAuthorityContract(user);
                    break;
                // Any UserLevel value not matched above, including one cast from an unlisted
                // integer, lands here and gets None on every field this block assigns.
                // SetupAuthority is still built from the user rather than left null.
                default:
                    this.Reserve = AuthorityLevel.None;
                    this.MatInfor = AuthorityLevel.None;
                    this.Diagnose = AuthorityLevel.None;
                    this.DiagnoseRecordManage = AuthorityLevel.None;
                    this.Print = AuthorityLevel.None;
                    this.Save = AuthorityLevel.None;
                    this.History = AuthorityLevel.None;
                    this.ImportData = AuthorityLevel.None;
                    this.Assign = AuthorityLevel.None;
                    this.DelRecord = AuthorityLevel.None;
                    this.ModifyRecord = AuthorityLevel.None;
                    this.statistic = AuthorityLevel.None;
                    this.Download = AuthorityLevel.None;
                    this.ChangeBed = AuthorityLevel.None;
                    this.partogram = AuthorityLevel.None;
                    this.ChalkBoard = AuthorityLevel.None;
                    this.AddNote = AuthorityLevel.None;
                    // Here Transfor is set to None directly, which matches what copying AddNote
                    // would give.
                    this.Transfor = AuthorityLevel.None;
                    this.SendMail = AuthorityLevel.None;
                    this.DelReserve = AuthorityLevel.None;
                    this.Setup = AuthorityLevel.None;
                    this.SetupAuthority = new SystemSettingAuthorityContract(user);
                    break;
            }

        }

    }

    /// <summary>
    /// 权限等级
    /// </summary>
    [DataContract]
    public enum AuthorityLevel
    {
        /// <summary>
        /// The members take the implicit values None 0, ReadOnly 1 and Modify 2. None is therefore
        /// the value of any unassigned field, and the numbers rise from no access to modify access.
        /// </summary>
        [EnumMember]
        None, //无权限
        [EnumMember]
        ReadOnly, //只读
        [EnumMember]
        Modify	 //可修改
    }
}
