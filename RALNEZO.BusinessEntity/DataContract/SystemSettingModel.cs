namespace RALNEZO.BusinessEntity.DataContract
{
    using DAL.Models;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// One stored setting as a tag plus its text value. Callers convert SettingValue to whatever
    /// type the tag implies.
    /// </summary>
    [DataContract]
    public class SystemSettingUnit
    {
        /// <summary>
        /// 参数标识
        /// </summary>
        [DataMember]
        public uint TagValue { get; set; }
        /// <summary>
        /// 参数值
        /// </summary>
        [DataMember]
        public string SettingValue { get; set; }

    }


    /// <summary>
    /// 系统设置界面对象
    /// </summary>
    [DataContract]
    public class SystemSetting
    {

        #region "数据库设置SystemSettingUnit"

        /// <summary>
        /// Settings are keyed by tag value. Each unit also carries its own TagValue, and the two
        /// are expected to agree. A duplicate tag cannot be held twice in this dictionary.
        /// </summary>
        [DataMember]
        public Dictionary<uint, SystemSettingUnit> Settings { get; set; }

        /// <summary>
        /// 指示通知用户界面当前用户的操作动作种类
        /// </summary>
        [DataMember]
        public NotifyClientOperationType NotifyClientOperationType { get; set; }

        /// <summary>
        /// 获取当前用户的权限计划时间表
        /// </summary>
        [DataMember]
        public Sys_PerMissionContract PerMission { get; set; }
        #endregion

        #region "设备设置DeviceDec" //用户登录时，获取该用户对应设备的设置信息，设备配置可以主动设置或在建立网络连接时由主机指定，主要用于快速增加，查找设备信息

        /// <summary>
        /// 设备的配置列表
        /// </summary>
        [DataMember]
        public List<DeviceDec> DeviceDecs;

        #endregion

        #region "医生/护士设置UserSetting"

        /// <summary>
        /// 医生/护士的配置列表
        /// </summary>
        [DataMember]
        public List<User> Users;

        #endregion

        #region "评估标签设置Label"

        /// <summary>
        /// 评估标签，主要用于妇争信息发送时的标签选择
        /// </summary>
        [DataMember]
        public List<autoremember> Labels;

        #endregion

        #region "用户设备列表DicUserIDAndDevList" 
        /// <summary>
        /// 用户对应设备映射关系
        /// </summary>
        [DataMember]
        public Dictionary<string, List<DeviceDec>> UserDeviceList;

        #endregion
    }

    /// <summary>
    /// 客户端设备设置信息
    /// </summary>
    [DataContract]
    public class DeviceSettingOperation
    {
        /// <summary>
        /// 设备的设置操作类型
        /// </summary>
        [DataMember]
        public SetupOperationType OperationType { get; set; }

        /// <summary>
        /// 设备的设置信息
        /// </summary>
        [DataMember]
        public DeviceDec DeviceDec { get; set; }

        /// <summary>
        /// 进行设置操作的用户
        /// </summary>
        [DataMember]
        public UserIdentity OperationUser { get; set; }
    }

    /// <summary>
    /// 客户端用户设置信息
    /// </summary>
    [DataContract]
    public class UserSettingOperation
    {
        /// <summary>
        /// 用户设置的操作类型
        /// </summary>
        [DataMember]
        public SetupOperationType OperationType { get; set; }

        /// <summary>
        /// 用户的设置信息
        /// </summary>
        [DataMember]
        public User User { get; set; }

        /// <summary>
        /// 进行设置操作的用户
        /// </summary>
        [DataMember]
        public UserIdentity OperationUser { get; set; }
    }

    /// <summary>
    /// 客户端评估标签设置信息
    /// </summary>
    [DataContract]
    public class LabelSettingOperation
    {
        /// <summary>
        /// 评估标签设置的操作类型
        /// </summary>
        [DataMember]
        public SetupOperationType OperationType { get; set; }

        /// <summary>
        /// 评估标签数组的索引
        /// </summary>
        [DataMember]
        public int LabelIndex { get; set; }

        /// <summary>
        /// 评估标签设置的设置信息
        /// </summary>
        [DataMember]
        public string Label { get; set; }

        /// <summary>
        /// 标签类型 评估标签 ，Max2标签
        /// </summary>
        [DataMember]
        public int LabelType { get; set; }

        /// <summary>
        /// 进行设置操作的用户
        /// </summary>
        [DataMember]
        public UserIdentity OperationUser { get; set; }
    }

    /// <summary>
    /// 客户端报警设置信息
    /// </summary>
    [DataContract]
    public class AlarmSettingOperation
    {
        /// <summary>
        /// 报警属性配置的操作类型
        /// </summary>
        [DataMember]
        public SetupOperationType OperationType { get; set; }

        /// <summary>
        /// 监护报警属性配置信息
        /// </summary>
        [DataMember]
        public ParaAlarmAttrConfig AlarmAttrConfig { get; set; }

        /// <summary>
        /// 进行设置操作的用户
        /// </summary>
        [DataMember]
        public UserIdentity user { get; set; }
    }



    // 监护界面属性配置
    [Serializable]
    [DataContract]
    public class FMOptionConfig
    {
        /// <summary>
        /// 缺省走纸速度，1:1cm/min   2:2cm/min   3:3 cm/min
        /// </summary>
        [DataMember]
        public uint PageFlowSpeed { get; set; }

        /// <summary>
        /// 双探头时FHR2相对于FHR1的偏移量，-1x/2.5s  +1x/2.5s
        /// </summary>
        [DataMember]
        public uint FHR2Offset { get; set; }

        /// <summary>
        /// 打印记录纸类型:0 A4纸张    1 热敏纸
        /// </summary>
        [DataMember]
        public uint PrintPaperType { get; set; }

        /// <summary>
        /// 时间坐标轴。 0: 3分钟  1:5分钟  2:10分钟  3:20分钟  4:30分钟  5:60分钟  6:90分钟  7:120分钟；//限定固定的值，比如3，5，10，20，30，60，90，120
        /// </summary>
        [DataMember]
        public uint TimeScale { get; set; }

        /// <summary>
        ///诊断截取时间段。1:20分钟 2:30分钟 3:60分钟 4:90分钟； //限定固定的值1， 2，3，4
        /// </summary>
        [DataMember]
        public uint SelectSegmentTime { get; set; }

        /// <summary>
        /// 显示下行刻度线位置，0--5分钟处 1--10分钟处 2--15分钟处 3--20分钟处 //限定固定的值1， 2，3，4
        /// </summary>
        [DataMember]
        public uint SelectPosition { get; set; }

        /// <summary>
        /// 网格线类型：0-黑色实线网格 1-半透明浅灰色实线网格  2- 浅灰色虚线网格
        /// </summary>
        [DataMember]
        public uint GridLineType { get; set; }

        /// <summary>
        /// 采集监护仪数据后000-180分钟重新监护
        /// </summary>
        [DataMember]
        public uint MonitorTime { get; set; }

        /// <summary>
        /// 显示AFM烽值点：0--不显示 1--显示
        /// </summary>
        [DataMember]
        public uint ShowAFMStyle { get; set; }
    }
    /// <summary>
    /// Maternal parameter display options. The unit and source fields hold numeric codes that are
    /// interpreted elsewhere.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MaternityOptionConfig
    {
        /// <summary>
        /// NIBP单位
        /// </summary>
        [DataMember]
        public uint NibpUnit { get; set; }

        /// <summary>
        /// 体温单位
        /// </summary>
        [DataMember]
        public uint TempUnit { get; set; }

        /// <summary>
        /// 心率源
        /// </summary>
        [DataMember]
        public uint HRSource { get; set; }

        /// <summary>
        /// FillWave is a display toggle for the maternal waveform.
        /// </summary>
        [DataMember]
        public bool FillWave { get; set; }
    }
    /// <summary>
    /// On/off switches for which items appear on the CTG display.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CTGAttrConfig
    {
        /// <summary>
        /// 胎心率波范围显示
        /// </summary>
        [DataMember]
        public bool IfShowFHRRange { get; set; }

        /// <summary>
        /// 产妇姓名
        /// </summary>
        [DataMember]
        public bool IfShowMaternitName { get; set; }

        /// <summary>
        /// AFM
        /// </summary>
        [DataMember]
        public bool IfShowAFM { get; set; }

        /// <summary>
        /// AFM烽值点计数
        /// </summary>
        [DataMember]
        public bool IfShowAFMCount { get; set; }

        /// <summary>
        /// 监护时间
        /// </summary>
        [DataMember]
        public bool IfShowMonitorLen { get; set; }

        /// <summary>
        /// 母亲心率
        /// </summary>
        [DataMember]
        public bool IfShowMHR { get; set; }

        /// <summary>
        /// 血氧
        /// </summary>
        [DataMember]
        public bool IfShowMaternitSpo2 { get; set; }
    }
    /// <summary>
    /// RGB colour stored as three uint components. No range limit is enforced here.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ColorAttr
    {
        /// <summary>
        /// 红色分量
        /// </summary>
        [DataMember]
        public uint ColorAttrR { get; set; }

        /// <summary>
        /// 绿色分量
        /// </summary>
        [DataMember]
        public uint ColorAttrG { get; set; }

        /// <summary>
        /// 蓝色分量
        /// </summary>
        [DataMember]
        public uint ColorAttrB { get; set; }
    }
    /// <summary>
    /// Display colours and layout. ICloneable is implemented through a serialization round trip,
    /// which produces a deep copy.
    /// </summary>
    [Serializable]
    [DataContract]
    public class GUIAttrConfig : ICloneable
    {


        /// <summary>
        /// 界面主色 0黑色  1白色
        /// </summary>
        [DataMember]
        public int UIMainColor { get; set; }

        /// <summary>
        /// 参数区位置 0右侧  1下方
        /// </summary>
        [DataMember]
        public int ParaWinPosition { get; set; }

        /// <summary>
        /// 参数区一胎心率颜色
        /// </summary>
        [DataMember]
        public ColorAttr ParaFHR1Color { get; set; }

        /// <summary>
        /// 参数区二胎心率颜色
        /// </summary>
        [DataMember]
        public ColorAttr ParaFHR2Color { get; set; }

        /// <summary>
        /// 参数区宫缩颜色
        /// </summary>
        [DataMember]
        public ColorAttr ParaUAColor { get; set; }

        /// <summary>
        /// 参数区胎动颜色
        /// </summary>
        [DataMember]
        public ColorAttr ParaAFMColor { get; set; }

        /// <summary>
        /// 参数区心电颜色
        /// </summary>
        [DataMember]
        public ColorAttr MECGColor { get; set; }

        /// <summary>
        /// 参数区血氧颜色
        /// </summary>
        [DataMember]
        public ColorAttr SPO2Color { get; set; }

        /// <summary>
        /// 参数区NIBP颜色值
        /// </summary>
        [DataMember]
        public ColorAttr NIBPColor { get; set; }

        /// <summary>
        /// 参数区呼吸率颜色
        /// </summary>
        [DataMember]
        public ColorAttr RespRateColor { get; set; }

        /// <summary>
        /// 参数区体温颜色
        /// </summary>
        [DataMember]
        public ColorAttr TempColor { get; set; }

        /// <summary>
        /// 细网格颜色
        /// </summary>
        [DataMember]
        public ColorAttr ThinGridColor { get; set; }

        /// <summary>
        /// 粗网格颜色
        /// </summary>
        [DataMember]
        public ColorAttr BoldGridColor { get; set; }

        /// <summary>
        /// 标度字颜色
        /// </summary>
        [DataMember]
        public ColorAttr ScaleTextColor { get; set; }

        /// <summary>
        /// 背景颜色
        /// </summary>
        [DataMember]
        public ColorAttr BackgroundColor { get; set; }

        /// <summary>
        /// 前景颜色
        /// </summary>
        [DataMember]
        public ColorAttr ForegroundColor { get; set; }

        /// <summary>
        /// 主题风格 0浅蓝风格  1灰色风格
        /// </summary>
        [DataMember]
        public int ThemeType { get; set; }



        /// <summary>
        /// Every colour except ForegroundColor gets a default instance. ForegroundColor stays null
        /// on a new object, so it must be set before use.
        /// </summary>
        public GUIAttrConfig()
        {
            this.ParaFHR1Color = new ColorAttr();
            this.ParaFHR2Color = new ColorAttr();
            this.ParaUAColor = new ColorAttr();
            this.ParaAFMColor = new ColorAttr();
            this.MECGColor = new ColorAttr();
            this.SPO2Color = new ColorAttr();
            this.NIBPColor = new ColorAttr();
            this.RespRateColor = new ColorAttr();
            this.TempColor = new ColorAttr();
            this.ThinGridColor = new ColorAttr();
            this.BoldGridColor = new ColorAttr();
            this.ScaleTextColor = new ColorAttr();
            this.BackgroundColor = new ColorAttr();
        }
        /// <summary>
        /// The deep copy writes this object to a memory stream and reads it back with
        /// DataContractSerializer. Only DataMember properties survive the copy, and no constructor
        /// runs on the result, so any member that was null in the source stays null in the copy.
        /// </summary>
        public object Clone()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            DataContractSerializer serializer = new DataContractSerializer(this.GetType());
            serializer.WriteObject(stream, this);
            // The stream must be rewound to the start before ReadObject; reading from the end
            // position would find no data.
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            object tmpObject = serializer.ReadObject(stream);
            stream.Close();
            return tmpObject;

        }
    }
    /// <summary>
    /// Alarm sound settings. The 0–15 volume range is not enforced in this type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AlarmSoundConfig
    {
        /// <summary>
        /// 音量控制调节，0-15 level
        /// </summary>
        [DataMember]
        public uint AlarmVolume { get; set; }

        /// <summary>
        /// 声音的提示方式，0--间隔振荡 1--常鸣方式
        /// </summary>
        [DataMember]
        public uint AlarmSoundMode { get; set; }
    }
    /// <summary>
    /// Label settings. The documented entry count and minimum length are not validated here.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LabelSetting
    {
        /// <summary>
        /// 评估标签条目[0-6],每个标签条目字符不少于6个
        /// </summary>
        [DataMember]
        public List<autoremember> LabelList { get; set; }


        /// <summary>
        /// 自动保存时标签属性  true-自动保存  false-无
        /// </summary>
        [DataMember]
        public bool ifAutoSave { get; set; }


        /// <summary>
        /// Starts with an empty list so entries can be added without a null check. Deserialization
        /// skips this constructor, so a received instance may still carry a null list.
        /// </summary>
        public LabelSetting()
        {
            this.LabelList = new List<autoremember>();
        }
    }
    /// <summary>
    /// Print layout and content options. The numeric codes are taken from the comments on each
    /// member and are not range-checked in this type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PrintSettingConfig
    {
        /// <summary>
        /// 打印纸方向
        /// </summary>
        [DataMember]
        public uint PaperOrientation { get; set; }

        /// <summary>
        /// 打印纸类型
        /// </summary>
        [DataMember]
        public uint PrinterPaperType { get; set; }

        /// <summary>
        /// 打印报告信息内容选择 0无 1只打印胎心UC 2打印所有
        /// </summary>
        [DataMember]
        public uint PrintContents { get; set; }

        /// <summary>
        /// 确认打印参数：0-6cm/10min  1-4cm/5min
        /// </summary>
        [DataMember]
        public uint PrintScale { get; set; }

        /// <summary>
        /// 确认预览参数：0-6cm/10min  1-4cm/5min
        /// </summary>
        [DataMember]
        public uint PreviewScale { get; set; }

        /// <summary>
        /// 每段胎心长度 15-40,跟标尺有关
        /// </summary>
        [DataMember]
        public uint CTGWidthPerSection { get; set; }

        /// <summary>
        /// 胎心一页记录下每段长度25-35,跟标尺无关
        /// </summary>
        [DataMember]
        public uint FixCTGWidthPerSection { get; set; }

        /// <summary>
        /// 页码文本，例：实测第  页
        /// </summary>
        [DataMember]
        public string PageFoot { get; set; }

        /// <summary>
        /// 黑白打印模式下的黑白平衡分量值
        /// </summary>
        [DataMember]
        public uint BlackWhiteBalance { get; set; }

        /// <summary>
        /// 打印诊断模式，0原来的        1增加公式
        /// </summary>
        [DataMember]
        public uint PrintDiagnoseMode { get; set; }

        /// <summary>
        /// 多色/单色：0采用彩色打印，1采用单色打印
        /// </summary>
        [DataMember]
        public bool IfColorPrint { get; set; }

        /// <summary>
        /// 胎心一页记录：0-不打印 1-打印
        /// </summary>
        [DataMember]
        public bool IfOnePageTrendReport { get; set; }

        /// <summary>
        /// 胎心诊断：0-不打印 1-打印在一页
        /// </summary>
        [DataMember]
        public bool IfOnePageAnalyseReport { get; set; }

        /// <summary>
        /// 采用大字体打印：  0-不采用 1-采用
        /// </summary>
        [DataMember]
        public bool IfBigFont { get; set; }

        /// <summary>
        /// 打印与检查相关信息
        /// </summary>
        [DataMember]
        public bool IfPrintCTGExpInfo { get; set; }
    }
    /// <summary>
    /// Archive option. The type does not state the unit of the timeout.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ArchiveOptionConfig
    {
        /// <summary>
        /// 离床超时时间
        /// </summary>
        [DataMember]
        public uint AutoArchiveTime { get; set; }
    }
    /// <summary>
    /// Hospital name, used for display and reports.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HospitalOptionSetup
    {
        [DataMember]
        public string HospitalName { get; set; }
    }
    /// <summary>
    /// Each flag shows or enables one maternal information field. None of these flags hold patient
    /// data themselves.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EnableMaternitConfig
    {
        /// <summary>
        /// 产妇ID
        /// </summary>
        [DataMember]
        public bool MaternitID { get; set; }

        /// <summary>
        /// 年龄
        /// </summary>
        [DataMember]
        public bool MaternitAge { get; set; }

        /// <summary>
        /// 出生日期
        /// </summary>
        [DataMember]
        public bool MaternitBirthDay { get; set; }

        /// <summary>
        /// 孕周enablePregRound
        /// </summary>
        [DataMember]
        public bool MaternitGesWeek { get; set; }

        /// <summary>
        /// 预产期 
        /// </summary>
        [DataMember]
        public bool MaternitEDC { get; set; }

        /// <summary>
        /// 住院号
        /// </summary>
        [DataMember]
        public bool MaternitInHospID { get; set; }

        /// <summary>
        /// 床号
        /// </summary>
        [DataMember]
        public bool MaternitBedNo { get; set; }

        /// <summary>
        /// 门诊号
        /// </summary>
        [DataMember]
        public bool MaternitClinicID { get; set; }

        /// <summary>
        /// 产次
        /// </summary>
        [DataMember]
        public bool MaternitGP { get; set; }

        /// <summary>
        /// 症状
        /// </summary>
        [DataMember]
        public bool MaternitSymptom { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public bool MaternitMemo { get; set; }

        /// <summary>
        /// 自动生成ID
        /// </summary>
        [DataMember]
        public bool MaternitAutoID { get; set; }
    }
    /// <summary>
    /// Network settings. The default listening port mentioned in the comment is not applied by this
    /// type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NetworkSetupConfig
    {
        /// <summary>
        /// 应用协议，0--V2.x扩展协议.
        /// </summary>
        [DataMember]
        public uint AppProtocolType { get; set; }

        /// <summary>
        /// 通信模式，0--C/S部署模式  1--B/S部署模式
        /// </summary>
        [DataMember]
        public uint COMMode { get; set; }

        /// <summary>
        /// 监听端口，缺省为:1024
        /// </summary>
        [DataMember]
        public uint NetListeningPort { get; set; }
    }
    /// <summary>
    /// Database selection. DBAddr is only meaningful for the database type it is paired with.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DataBaseConfig
    {
        /// <summary>
        /// 使用数据库模式，0--Access；1--SqlServer
        /// </summary>
        [DataMember]
        public uint DBType { get; set; }

        /// <summary>
        ///Access数据库连接字符串，无密码访问PatientInfomation.mdb（MDB可能是空的）MDB内容从SQLServer同步过来
        /// </summary>
        [DataMember]
        public string DBAddr { get; set; }
    }
    /// <summary>
    /// Feature switches. Every flag defaults to false, meaning disabled, unless it is set.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EnableFunctionConfig
    {
        /// <summary>
        ///是否启动用户登录机制    false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfUserLogin { get; set; }

        /// <summary>
        /// 系统设置相关的内容，需要有权限才能进行修改   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfProtectSetup { get; set; }

        /// <summary>
        /// 病例数据操作相关的内容，是否需要验权控制    false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfProtectArchive { get; set; }
        /// <summary>
        /// 是否允许下载功能（针对V20网络监护仪对应的驱动具有本功能支持，默认不启用）   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfDownLoad { get; set; }

        /// <summary>
        /// 开启指定的胎心文件   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfOpenFile { get; set; }

        /// <summary>
        /// 是否允许保存胎心文件（默认不启用）  false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfOutputFile { get; set; }

        /// <summary>
        /// 是否启用邮件抄送功能（默认不启用，启用这个值需要填入正确的邮件服务器，账户，密码）   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IsMailTo { get; set; }

        /// <summary>
        /// 是否允许监护界面切换到粉笔界面   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfChalkBoard { get; set; }

        /// <summary>
        /// 实时监护界面上是否显示宫缩趋势宫缩次数线   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfPartogram { get; set; }

        /// <summary>
        /// 是否允许拖动患者标记到不同床位之间   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfAllowTransferBed { get; set; }

        /// <summary>
        /// 是否允许发生时间冲突（即一床位多个设备运行，是否检查时间冲突）   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfAllowTimeConflict { get; set; }

        /// <summary>
        /// 是否允许自动分配床位（启用，收到设备ID之前不分配床位，否则直接伪装床位号）   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfAcceptBedID { get; set; }

        /// <summary>
        /// 是否允许向移动设备发送ID.（智能触控电脑端主动将ID发送给设备）   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfSendIDToDevice { get; set; }

        /// <summary>
        /// 监护界面是否显示呼吸率   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfShowResp { get; set; }

        /// <summary>
        /// 听胎心音的情况下，是否允许FHR1和FHR2波形叠加显示   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfSignalOverlap { get; set; }

        /// <summary>
        /// 床位图上是否允许转移（从一张床转到另外的床上面去）  false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfAllowDivert { get; set; }

        /// <summary>
        /// 是否允许自动选择截取时间段   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfAllowSelectSeg { get; set; }

        /// <summary>
        /// 发送监护数据前先清空胎心机缓存   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfClearBefore { get; set; }

        /// <summary>
        /// 发送监护数据前，先归档上次监护数据   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfArchiveBefore { get; set; }

        /// <summary>
        /// 是否允许计算胎动时限   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfAllowCalculateTime { get; set; }

        /// <summary>
        /// 监护记录波形高亮是否增加网格   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfHightLight { get; set; }

        /// <summary>
        /// 节省空间，查询界面最右侧病例说明列不显示   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfShowForShort { get; set; }

        /// <summary>
        /// 是否支持长按删除评估标签   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfSupportDelLabel { get; set; }

        /// <summary>
        /// 允许关闭下级界面   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfAllowCloseSubWin { get; set; }

        /// <summary>
        /// 胎心记录是否打印在一页上   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfFixCTG { get; set; }

        /// <summary>
        /// 是否允许快捷操作在线，隐藏菜单栏触摸图标，达到局部屏蔽OS作用   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfShieldOS { get; set; }

        /// <summary>
        /// 关闭软件后是否关闭电脑   false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfExitTurnOff { get; set; }
    }
    /// <summary>
    /// General system settings. Language and ScreenMode are numeric codes interpreted by the
    /// client.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SystemConfigSetup
    {
        /// <summary>
        /// 语言设置 0简体中文 1繁体中文 2英文 3波兰语
        /// </summary>
        [DataMember]
        public uint Language { get; set; }

        /// <summary>
        /// 屏幕模式 0带边框  1全屏时屏蔽windows任务栏与键盘
        /// </summary>
        [DataMember]
        public uint ScreenMode { get; set; }
    }
    /// <summary>
    /// Switches that enable diagnosis features. All of them default to false.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EnableDiagSetupConfig
    {

        /// <summary>
        /// 是否启用宫缩分析功能，false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfCervix { get; set; }

        /// <summary>
        /// 是否启用STV分析功能，false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfSTV { get; set; }

        /// <summary>
        /// 减速类型选择：false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool DecStyle { get; set; }

        /// <summary>
        /// 是否启用子宫复旧分析功能，false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfUCAnalyse { get; set; }

        /// <summary>
        /// 连续监护时间小于1小时的监护记录，是否自动进行评估分析，false-不启用  true-启用
        /// </summary>
        [DataMember]
        public bool IfAutoFillDiagnose { get; set; }
    }
}
