/*
 * Computes an authority level for each settings area. The parameterless constructor gives a fixed
 * fallback grid. The UserIdentity constructor picks one of five tables by user.Level and consults
 * IfModifySysSetup only for Advanced users. The class is a data contract, so the computed grid of
 * sixteen AuthorityLevel fields can be sent as is.
 */
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    [DataContract]
    public class SystemSettingAuthorityContract
    {
        /// <summary>
        /// Each field holds the access one settings area allows; the two constructors below are the
        /// only code here that fills them.
        /// </summary>
        [DataMember]
        public AuthorityLevel HospitalInfor;
        [DataMember]
        public AuthorityLevel UserManage;
        [DataMember]
        public AuthorityLevel MonitorCofig;
        [DataMember]
        public AuthorityLevel NoteManage;
        [DataMember]
        public AuthorityLevel AlarmConfig;
        [DataMember]
        public AuthorityLevel AlarmSpecialConfig;
        [DataMember]
        public AuthorityLevel DisplayConfig;
        [DataMember]
        public AuthorityLevel FactoryConfig;
        [DataMember]
        public AuthorityLevel MailConfig;
        [DataMember]
        public AuthorityLevel FunctionConfig;
        [DataMember]
        public AuthorityLevel PrintOption;
        [DataMember]
        public AuthorityLevel ReportConfig;
        [DataMember]
        public AuthorityLevel AlarmLockConfig;
        [DataMember]
        public AuthorityLevel Customize;
        [DataMember]
        public AuthorityLevel AutoSavingTimer;
        [DataMember]
        public AuthorityLevel DiagoseMethod;

        /// <summary>
        /// Fallback grid: eleven areas are ReadOnly, while FunctionConfig, Customize,
        /// AlarmLockConfig, AutoSavingTimer and DiagoseMethod are None.
        /// </summary>
        public SystemSettingAuthorityContract()
        {
            this.HospitalInfor = AuthorityLevel.ReadOnly;
            this.UserManage = AuthorityLevel.ReadOnly;
            this.MonitorCofig = AuthorityLevel.ReadOnly;
            this.NoteManage = AuthorityLevel.ReadOnly;
            this.AlarmConfig = AuthorityLevel.ReadOnly;
            this.AlarmSpecialConfig = AuthorityLevel.ReadOnly;
            this.DisplayConfig = AuthorityLevel.ReadOnly;
            this.MailConfig = AuthorityLevel.ReadOnly;
            this.FunctionConfig = AuthorityLevel.None;
            this.FactoryConfig = AuthorityLevel.ReadOnly;
            this.PrintOption = AuthorityLevel.ReadOnly;
            this.ReportConfig = AuthorityLevel.ReadOnly;
            this.Customize = AuthorityLevel.None;
            this.AlarmLockConfig = AuthorityLevel.None;
            this.AutoSavingTimer = AuthorityLevel.None;
            this.DiagoseMethod = AuthorityLevel.None;
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, and each switch branch assigns
        /// only thirteen fields. AlarmLockConfig, AutoSavingTimer and DiagoseMethod are never set
        /// here, so they keep default(AuthorityLevel), the enum member with value 0, whatever the
        /// user level. A null user throws NullReferenceException when Level is read.
        /// </summary>
        public SystemSettingAuthorityContract(UserIdentity user)
        {
            switch (user.Level)
            {
                // Super: all thirteen assigned areas get Modify, and IfModifySysSetup is ignored.
                case UserLevel.Super:
                    this.HospitalInfor = AuthorityLevel.Modify;
                    this.UserManage = AuthorityLevel.Modify;
                    this.MonitorCofig = AuthorityLevel.Modify;
                    this.NoteManage = AuthorityLevel.Modify;
                    this.AlarmConfig = AuthorityLevel.Modify;
                    this.AlarmSpecialConfig = AuthorityLevel.Modify;
                    this.DisplayConfig = AuthorityLevel.Modify;
                    this.MailConfig = AuthorityLevel.Modify;
                    this.FunctionConfig = AuthorityLevel.Modify;
                    this.FactoryConfig = AuthorityLevel.Modify;
                    this.PrintOption = AuthorityLevel.Modify;
                    this.ReportConfig = AuthorityLevel.Modify;
                    this.Customize = AuthorityLevel.Modify;
                    break;
                // Advanced: the same as Super, except that MailConfig and ReportConfig drop to
                // ReadOnly and FactoryConfig depends on the flag below.
                case UserLevel.Advanced:
                    this.HospitalInfor = AuthorityLevel.Modify;
                    this.UserManage = AuthorityLevel.Modify;
                    this.MonitorCofig = AuthorityLevel.Modify;
                    this.NoteManage = AuthorityLevel.Modify;
                    this.AlarmConfig = AuthorityLevel.Modify;
                    this.AlarmSpecialConfig = AuthorityLevel.Modify;
                    this.DisplayConfig = AuthorityLevel.Modify;
                    this.MailConfig = AuthorityLevel.ReadOnly;
                    this.FunctionConfig = AuthorityLevel.Modify;
                    // Example: IfModifySysSetup true gives FactoryConfig ReadOnly, and false gives
                    // None, so Advanced users never get Modify on FactoryConfig.
                    this.FactoryConfig = user.IfModifySysSetup ? AuthorityLevel.ReadOnly : AuthorityLevel.None;
                    this.PrintOption = AuthorityLevel.Modify;
                    this.ReportConfig = AuthorityLevel.ReadOnly;
                    this.Customize = AuthorityLevel.Modify;
                    break;
                // General: may change MonitorCofig, NoteManage, AlarmSpecialConfig, DisplayConfig
                // and PrintOption; may only read HospitalInfor, UserManage, AlarmConfig,
                // MailConfig and ReportConfig; has no access to FunctionConfig, FactoryConfig or
                // Customize.
                case UserLevel.General:
                    this.HospitalInfor = AuthorityLevel.ReadOnly;
                    this.UserManage = AuthorityLevel.ReadOnly;
                    this.MonitorCofig = AuthorityLevel.Modify;
                    this.NoteManage = AuthorityLevel.Modify;
                    this.AlarmConfig = AuthorityLevel.ReadOnly;
                    this.AlarmSpecialConfig = AuthorityLevel.Modify;
                    this.DisplayConfig = AuthorityLevel.Modify;
                    this.MailConfig = AuthorityLevel.ReadOnly;
                    this.FunctionConfig = AuthorityLevel.None;
                    this.FactoryConfig = AuthorityLevel.None;
                    this.PrintOption = AuthorityLevel.Modify;
                    this.ReportConfig = AuthorityLevel.ReadOnly;
                    this.Customize = AuthorityLevel.None;
                    break;
                // Reserve: nothing is Modify; MailConfig, FunctionConfig, FactoryConfig and
                // Customize are None, and the other nine assigned areas are ReadOnly.
                case UserLevel.Reserve:
                    this.HospitalInfor = AuthorityLevel.ReadOnly;
                    this.UserManage = AuthorityLevel.ReadOnly;
                    this.MonitorCofig = AuthorityLevel.ReadOnly;
                    this.NoteManage = AuthorityLevel.ReadOnly;
                    this.AlarmConfig = AuthorityLevel.ReadOnly;
                    this.AlarmSpecialConfig = AuthorityLevel.ReadOnly;
                    this.DisplayConfig = AuthorityLevel.ReadOnly;
                    this.MailConfig = AuthorityLevel.None;
                    this.FunctionConfig = AuthorityLevel.None;
                    this.FactoryConfig = AuthorityLevel.None;
                    this.PrintOption = AuthorityLevel.ReadOnly;
                    this.ReportConfig = AuthorityLevel.ReadOnly;
                    this.Customize = AuthorityLevel.None;
                    break;
                // Any other Level value, including an integer cast to UserLevel that matches no
                // named member, sets all thirteen assigned areas to None.
                default:
                    this.HospitalInfor = AuthorityLevel.None;
                    this.UserManage = AuthorityLevel.None;
                    this.MonitorCofig = AuthorityLevel.None;
                    this.NoteManage = AuthorityLevel.None;
                    this.AlarmConfig = AuthorityLevel.None;
                    this.AlarmSpecialConfig = AuthorityLevel.None;
                    this.DisplayConfig = AuthorityLevel.None;
                    this.MailConfig = AuthorityLevel.None;
                    this.FunctionConfig = AuthorityLevel.None;
                    this.FactoryConfig = AuthorityLevel.None;
                    this.PrintOption = AuthorityLevel.None;
                    this.ReportConfig = AuthorityLevel.None;
                    this.Customize = AuthorityLevel.None;
                    break;
            }
        }
    }
}
