using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// State
    /// </summary>
    public enum StateType
    {
        /// <summary>
        /// Read
        /// </summary>
        Read,
        /// <summary>
        /// Write
        /// </summary>
        Write,
        /// <summary>
        /// None
        /// </summary>
        None
    }

    /// <summary>
    /// UA信号来源状态
    /// </summary>
    public enum UASource
    {
        /// <summary>
        /// 初始状态
        /// </summary>
        NullSignal = -1,
        /// <summary>
        /// 子宫收缩强度探头关闭状态
        /// </summary>
        OFF = 0,
        /// <summary>
        /// 子宫收缩强度探头TOCO状态
        /// </summary>
        TOCO = 1,
        /// <summary>
        /// 有创内压探头状态
        /// </summary>
        IUP = 2
    }

    /// <summary>
    /// Setting type
    /// </summary>
    public enum SettingType
    {
        /// <summary>
        /// Reserved button
        /// </summary>
        Reserve,
        /// <summary>
        /// Material information button
        /// </summary>
        MatInfor,
        /// <summary>
        /// Diagnose button
        /// </summary>
        Diagnose,
        /// <summary>
        /// Diagnose record
        /// </summary>
        DiagnoseRecordManage,
        /// <summary>
        /// Print button
        /// </summary>
        Print,
        /// <summary>
        /// Save button
        /// </summary>
        Save,
        /// <summary>
        /// History button
        /// </summary>
        History,
        /// <summary>
        /// Import data
        /// </summary>
        ImportData,
        /// <summary>
        /// Assign button
        /// </summary>
        Assign,
        /// <summary>
        /// Delete record
        /// </summary>
        DelRecord,
        /// <summary>
        /// Modify record
        /// </summary>
        ModifyRecord,
        /// <summary>
        /// Statistic
        /// </summary>
        statistic,
        /// <summary>
        /// Download button
        /// </summary>
        Download,
        /// <summary>
        /// Change bed button
        /// </summary>
        ChangeBed,
        /// <summary>
        /// Partogram button
        /// </summary>
        partogram,
        /// <summary>
        /// Chalk board button
        /// </summary>
        ChalkBoard,
        /// <summary>
        /// Add note button
        /// </summary>
        AddNote,
        /// <summary>
        /// Transfer button
        /// </summary>
        Transfor,
        /// <summary>
        /// Send mail button
        /// </summary>
        SendMail,
        /// <summary>
        /// Delete pregnancy button
        /// </summary>
        DelReserve,

        //Setup
        /// <summary>
        /// Setup button
        /// </summary>
        Setup,
        /// <summary>
        /// Hospital information
        /// </summary>
        HospitalInfor,
        /// <summary>
        /// User manage
        /// </summary>
        UserManage,
        /// <summary>
        /// Monitoring configuration
        /// </summary>
        MonitorCofig,
        /// <summary>
        /// Note configuration
        /// </summary>
        NoteManage,
        /// <summary>
        /// Alarm configuration
        /// </summary>
        AlarmConfig,
        /// <summary>
        /// Specific config
        /// </summary>
        AlarmSpecialConfig,
        /// <summary>
        /// Display configuration
        /// </summary>
        DisplayConfig,
        /// <summary>
        /// Factory configuration
        /// </summary>
        FactoryConfig,
        /// <summary>
        /// Mail configuration
        /// </summary>
        MailConfig,
        /// <summary>
        /// Function configuration
        /// </summary>
        FunctionConfig,
        /// <summary>
        /// Print configuration
        /// </summary>
        PrintOption,
        /// <summary>
        /// Report configuration
        /// </summary>
        ReportConfig,
        /// <summary>
        /// Customize configuration
        /// </summary>
        Customize,
        /// <summary>
        /// Main screen win
        /// </summary>
        MainScreenWin,
        /// <summary>
        /// Observe win
        /// </summary>
        ObserveWinButton,
        /// <summary>
        /// Alarm sound
        /// </summary>
        AlarmSoundButton,
        /// <summary>
        /// Recycle
        /// </summary>
        Recycle,
        /// <summary>
        /// AlarmLockConfig
        /// </summary>
        AlarmLockConfig,
        /// <summary>
        /// partogramConfig
        /// </summary>
        PartogramConfig,
        /// <summary>
        /// 自动存储时间
        /// </summary>
        AutoSavingTimer,
        /// <summary>
        /// 诊断方式设置
        /// </summary>
        DiagoseMethod
    }

    /// <summary>
    /// CTRC 波型峰值类型
    /// </summary>
    public enum enmCTGPeak
    {
        /// <summary>
        /// 小加速
        /// </summary>
        eLittleAcc = 0x0001,

        /// <summary>
        /// 大加速
        /// </summary>
        eBigAcc = 0x0000008,

        /// <summary>
        /// 减速
        /// </summary>
        eDec = 0x0002,

        /// <summary>
        /// UA
        /// </summary>
        eUA = 0x0004,

        /// <summary>
        ///胎动
        /// </summary>
        ePA = 0x0010,

        /// <summary>
        ///周期性胎动
        /// </summary>
        eNPA = 0x0020,

        /// <summary>
        ///早期减速
        /// </summary>
        eED = 0x0040,

        /// <summary>
        /// 晚期减速
        /// </summary>
        eLD = 0x0080,

        /// <summary>
        /// 变异减速
        /// </summary>
        eVD = 0x0100,

        /// <summary>
        /// 轻度变异减速
        /// </summary>
        eMVD = 0x0200,

        /// <summary>
        /// 重度变异减速
        /// </summary>
        eSVD = 0x0400,

        /// <summary>
        /// 延长减速
        /// </summary>
        ePD = 0x0800,
    }

    /// <summary>
    /// CTG 峰值类型
    /// </summary>
    public enum enmBRALETIA_FMExpert_CTGPEAK
    {
        /// <summary>
        /// 加速
        /// </summary>
        eBRALETIA_FMExpert_PEAKACC = 0,
        /// <summary>
        /// 小加速
        /// </summary>
        eBRALETIA_FMExpert_PEAKSMALLACC,
        /// <summary>
        /// 大加速
        /// </summary>
        eBRALETIA_FMExpert_PEAKLARGEACC,
        /// <summary>
        /// 周期性加速
        /// </summary>
        eBRALETIA_FMExpert_PEAKPERIODACC,
        /// <summary>
        /// 非周期性加速
        /// </summary>
        eBRALETIA_FMExpert_PEAKNONPERIODACC,

        /// <summary>
        /// 减速
        /// </summary>
        eBRALETIA_FMExpert_PEAKDEC,
        /// <summary>
        /// 轻度减速
        /// </summary>
        eBRALETIA_FMExpert_PEAKMILDDEC,
        /// <summary>
        /// 中度减速
        /// </summary>
        eBRALETIA_FMExpert_PEAKMODERATEDEC,
        /// <summary>
        /// 重度减速
        /// </summary>
        eBRALETIA_FMExpert_PEAKSEVEREDEC,
        /// <summary>
        /// 早期减速
        /// </summary>
        eBRALETIA_FMExpert_PEAKEARLYDEC,
        /// <summary>
        /// 晚期减速
        /// </summary>
        eBRALETIA_FMExpert_PEAKLATEDEC,
        /// <summary>
        /// 变异减速
        /// </summary>
        eBRALETIA_FMExpert_PEAKVARDEC,
        /// <summary>
        /// 轻度变异减速
        /// </summary>
        eBRALETIA_FMExpert_PEAKMILDVARDEC,
        /// <summary>
        /// 重度变异减速
        /// </summary>
        eBRALETIA_FMExpert_PEAKSEVEREVARDEC,
        /// <summary>
        /// 延长减速
        /// </summary>
        eBRALETIA_FMExpert_PEAKPROLONGDEC,
        /// <summary>
        /// 非变异减速
        /// </summary>
        eBRALETIA_FMExpert_PEAKNCVARDEC,

        /// <summary>
        /// 宫缩
        /// </summary>
        eBRALETIA_FMExpert_PEAKUA,
        /// <summary>
        /// 大的宫缩
        /// </summary>
        eBRALETIA_FMExpert_PEAKLARGEUA,
    }

    /// <summary>
    /// User level
    /// </summary> 
    [DataContract]
    public enum UserLevel
    {
        /// <summary>
        /// Super
        /// </summary>
        [EnumMember]
        Super,
        /// <summary>
        /// Advanced
        /// </summary>
        [EnumMember]
        Advanced,
        /// <summary>
        /// general
        /// </summary>
        [EnumMember]
        General,
        /// <summary>
        /// Reserve
        /// </summary>
        [EnumMember]
        Reserve,
        /// <summary>
        /// Recycle
        /// </summary>
        [EnumMember]
        Recycle
    }

    /// <summary>
    /// Because of DataContract, this enum travels by member name rather than by number, so both
    /// ends must hold the same set of names. A name the receiving side lacks makes deserialization
    /// fail, so renaming or removing a member breaks older peers until they are updated too.
    /// </summary>
    [DataContract]
    public enum SetupOperationType
    {
        /// <summary>
        /// Add is the first member and therefore value 0, the default of any unset field of this
        /// type. A contract object whose operation was never assigned will be read as Add, not as a
        /// missing value.
        /// </summary>
        [EnumMember]
        Add,
        /// <summary>
        /// Each member needs its own EnumMember attribute. A member added without one is still a
        /// valid value in code, but serializing that value throws, so the failure appears only when
        /// it is actually sent.
        /// </summary>
        [EnumMember]
        Update,
        /// <summary>
        /// Reordering these members changes their numeric values but not their serialized names.
        /// Code that casts to or from int, or stores the number, would then shift meaning while
        /// messages stay unchanged.
        /// </summary>
        [EnumMember]
        Delete
    }

    /// <summary>
    /// Like SetupOperationType, this enum is serialized by name under DataContract. Both ends of
    /// the contract must agree on exactly OpenWard and CloseWard, and any new action must be
    /// deployed to every side before it is sent.
    /// </summary>
    [DataContract]
    public enum WardManagerTypeEnum
    {
        /// <summary>
        /// OpenWard is value 0 and so the default of an unset field. A contract object built
        /// without choosing an action will request opening the ward.
        /// </summary>
        [EnumMember]
        OpenWard,
        /// <summary>
        /// CloseWard keeps its EnumMember so it can be sent. Removing the attribute would leave the
        /// value usable in code but make serialization fail whenever a close is sent.
        /// </summary>
        [EnumMember]
        CloseWard
    }
}
