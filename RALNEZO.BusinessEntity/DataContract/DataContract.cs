/*
 * Defines the data objects that carry monitor alarm settings, system and device configuration,
 * user-to-device mappings, patient lookup results, live monitor data, permission management rows
 * and deleted-record notices. The configuration classes are marked both [Serializable] and
 * [DataContract], and each has a Clone method that writes the object into a memory stream with
 * BinaryFormatter and reads it back, giving a deep copy of the whole object graph. The types nest:
 * DeviceAlarmConfig holds a ParaAlarmAttrConfig whose dictionary holds ParaAlarmAttr entries;
 * UserDeviceList maps user names to DeviceList objects of DeviceDec; SysSettingConfigContract
 * gathers many setting sections, and UnitedConfigContract pairs it with a base configuration.
 * Default constructors create nested collections and sections up front so callers can fill them
 * without null checks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using RALNEZO.AppConfig;
using RALNEZO.BusinessEntity.DataContract;

namespace RALNEZO.BusinessEntity.DataContract
{
    #region ——报警相关的数据结构——

    /// <summary>
    /// Alarm settings for one monitored parameter: whether it alarms, at which level, how long it
    /// must stay out of limits first, and default low and high limits, each with its own allowed
    /// band. Nothing in this class checks that a default lies inside its band or that the low limit
    /// is below the high limit; any such check is left to the code that edits these values.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ParaAlarmAttr : System.ICloneable
    {
        /// <summary>
        /// 是否启用报警
        /// </summary>
        [DataMember]
        public bool IfEnableAlarm
        {
            // Defaults to false, so a newly built attribute set does not alarm until this is
            // switched on.
            get;
            set;
        }
        
        /// <summary>
        /// 报警等级：
        ///     1：低报警；
        ///     2：高报警；
        ///     3：高高报警；
        /// </summary>
        [DataMember]
        public uint AlarmLevel
        {
            // Stored as a plain uint with no check, so a value outside the levels listed above is
            // kept and passed on unchanged.
            get;
            set;
        }

        /// <summary>
        /// 超限持续时间，指的是发生报警之前，参数从超限开始持续多久
        /// </summary>
        [DataMember]
        public uint ExceedPersitTime
        {
            // Held separately from the two bounds below; nothing here keeps it between
            // ExceedPersitTimeLowRange and ExceedPersitTimeHighRange.
            get;
            set;
        }

        /// <summary>
        /// 超限持续时间上限
        /// </summary>
        [DataMember]
        public uint ExceedPersitTimeHighRange
        {
            get;
            set;
        }

        /// <summary>
        /// 超限持续时间下限
        /// </summary>
        [DataMember]
        public uint ExceedPersitTimeLowRange
        {
            get;
            set;
        }

        /// <summary>
        /// 低报警限默认值
        /// </summary>
        [DataMember]
        public float LowLimitDefault
        {
            // Like the other limits this is a float, so a value read back after serialization may
            // differ from a typed decimal in its last digits.
            get;
            set;
        }

        /// <summary>
        /// 低（高）报警限上限
        /// </summary>
        [DataMember]
        public float LowLimitHighRange
        {
            get;
            set;
        }

        /// <summary>
        /// 低（高）报警限下限
        /// </summary>
        [DataMember]
        public float LowLimitLowRange
        {
            get;
            set;
        }

        /// <summary>
        /// 高报警限默认值
        /// </summary>
        [DataMember]
        public float HighLimitDefault
        {
            get;
            set;
        }

        /// <summary>
        /// 高（高）报警限上限
        /// </summary>
        [DataMember]
        public float HighLimitHighRange
        {
            get;
            set;
        }

        /// <summary>
        /// 高（高）报警限下限
        /// </summary>
        [DataMember]
        public float HighLimitLowRange
        {
            get;
            set;
        }

        #region ICloneable 成员

        /// <summary>
        /// Returns a deep copy: every object reachable from this one is serialized and rebuilt, so
        /// changing the copy never touches the original. Every reachable type must be marked
        /// [Serializable], or Serialize throws a SerializationException before any copy exists.
        /// </summary>
        public object Clone()
        {
            // The stream only lives for this call and holds the full serialized form, so its size
            // grows with the object graph.
            MemoryStream ms = new MemoryStream();    // 实例化内存流

            BinaryFormatter bf = new BinaryFormatter();// 实例化序列化对象
            bf.Serialize(ms, this);                  // 执行序列化
            // Serialize leaves the position at the end of the written data; without rewinding,
            // Deserialize would start at the end, find nothing and throw.
            ms.Seek(0, SeekOrigin.Begin);            // 设置内存流初始位置

            // Constructors are not run on the rebuilt object; its fields come straight from the
            // stream.
            object contract = bf.Deserialize(ms);//反序列化
            ms.Close();

            // The copy comes back typed as object, so callers cast it, for example
            // (ParaAlarmAttr)attr.Clone().
            return contract;
        }

        #endregion

    }

    /// <summary>
    /// Collects the alarm attributes of all parameters of one monitor, keyed by a uint parameter
    /// code. Dictionary.Add with a code that is already present throws, while the indexer replaces
    /// the earlier entry.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ParaAlarmAttrConfig:System.ICloneable
    {
        /// <summary>
        /// 监护仪参数报警属性
        /// </summary>
        [DataMember]
        public Dictionary<uint,ParaAlarmAttr> alarmAttrConfig;

        /// <summary>
        /// The dictionary is created here so entries can be added at once. Neither the data
        /// contract serializer nor the binary formatter runs this constructor, so a received or
        /// cloned instance gets its dictionary from the serialized data instead.
        /// </summary>
        public ParaAlarmAttrConfig()
        {
            this.alarmAttrConfig = new Dictionary<uint, ParaAlarmAttr>();
        }

        #region ICloneable 成员

        /// <summary>
        /// Copies the dictionary and every ParaAlarmAttr in it, so editing a limit in the copy
        /// leaves the original configuration as it was.
        /// </summary>
        public object Clone()
        {
            MemoryStream ms = new MemoryStream();    // 实例化内存流

            BinaryFormatter bf = new BinaryFormatter();// 实例化序列化对象
            bf.Serialize(ms, this);                  // 执行序列化
            ms.Seek(0, SeekOrigin.Begin);            // 设置内存流初始位置

            object contract = bf.Deserialize(ms);//反序列化
            ms.Close();

            return contract;
        }

        #endregion

    }

    /// <summary>
    /// Ties one device number to the alarm settings of all its parameters, so several monitors can
    /// each keep their own limits.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DeviceAlarmConfig
    {
        /// <summary>
        /// 设备机位号
        /// </summary>
        [DataMember]
        public int devNo;

        /// <summary>
        /// 各参数报警配置信息
        /// </summary>
        [DataMember]
        public ParaAlarmAttrConfig paraAlarmConfig;

        /// <summary>
        /// Starts with an empty parameter map; devNo keeps the int default of 0 until set.
        /// </summary>
        public DeviceAlarmConfig()
        {
            this.paraAlarmConfig = new ParaAlarmAttrConfig();
        }


        #region ICloneable 成员

        /// <summary>
        /// The class does not list ICloneable, so this method is reached through a
        /// DeviceAlarmConfig reference only, not through an ICloneable variable. The copy includes
        /// devNo and the nested parameter map.
        /// </summary>
        public object Clone()
        {
            MemoryStream ms = new MemoryStream();    // 实例化内存流

            BinaryFormatter bf = new BinaryFormatter();// 实例化序列化对象
            bf.Serialize(ms, this);                  // 执行序列化
            ms.Seek(0, SeekOrigin.Begin);            // 设置内存流初始位置

            object contract = bf.Deserialize(ms);//反序列化
            ms.Close();

            return contract;
        }

        #endregion

    }
    #endregion

    #region 系统管理模块之系统配置管理部分数据结构

    /// <summary>
    /// 用户设备列表，用于将用户-设备对应关系传到客户端
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserDeviceList : System.ICloneable
    {
        /// <summary>
        /// 用户-设备对应关系字典表，key是用户名，value是用户能查看的设备列表
        /// </summary>
        [DataMember]
        public Dictionary<string, DeviceList> userDeviceList { get; set; }

        #region ICloneable 成员

        /// <summary>
        /// The deep copy includes every DeviceList and every DeviceDec under each user name, so the
        /// copy can be edited for one client without changing the shared table.
        /// </summary>
        public object Clone()
        {
            MemoryStream ms = new MemoryStream();    // 实例化内存流

            BinaryFormatter bf = new BinaryFormatter();// 实例化序列化对象
            bf.Serialize(ms, this);                  // 执行序列化
            ms.Seek(0, SeekOrigin.Begin);            // 设置内存流初始位置

            object contract = bf.Deserialize(ms);//反序列化
            ms.Close();

            return contract;
        }

        #endregion

        /// <summary>
        /// Starts empty; user names are the keys, so adding the same name twice with Add throws,
        /// and the indexer overwrites the earlier device list.
        /// </summary>
        public UserDeviceList()
        {
            userDeviceList = new Dictionary<string, DeviceList>();
        }


    }

    /// <summary>
    /// 设备列表，用于表示用户可以查看的设备列表
    /// </summary>
    [Serializable]
    [DataContract]
    public class DeviceList : System.ICloneable
    {
        /// <summary>
        /// 用户能查看的设备列表
        /// </summary>
        [DataMember]
        public List<DeviceDec> deviceList { get; set; }

        #region ICloneable 成员

        /// <summary>
        /// Copies the list and each DeviceDec in it.
        /// </summary>
        public object Clone()
        {
            MemoryStream ms = new MemoryStream();    // 实例化内存流

            BinaryFormatter bf = new BinaryFormatter();// 实例化序列化对象
            bf.Serialize(ms, this);                  // 执行序列化
            ms.Seek(0, SeekOrigin.Begin);            // 设置内存流初始位置

            object contract = bf.Deserialize(ms);//反序列化
            ms.Close();

            return contract;
        }

        #endregion

        /// <summary>
        /// The list starts empty; it keeps the order in which devices are added and does not reject
        /// duplicates.
        /// </summary>
        public DeviceList()
        {
            deviceList = new List<DeviceDec>();
        }
    }

    /// <summary>
    /// 设备数据表，记录了关于“设备”的详细描述
    /// </summary>
    [Serializable]
    [DataContract]
    public class DeviceDec : System.ICloneable
    {
        /// <summary>
        /// 设备流水号
        /// </summary>
        [DataMember]
        public int devDBk { get; set; }

        /// <summary>
        /// 设备机位号
        /// </summary>
        [DataMember]
        public int deviceID { get; set; }

        /// <summary>
        /// 设备层区编号
        /// </summary>
        [DataMember]
        public string region { get; set; }
        /// <summary>
        /// 设备描述
        /// </summary>
        [DataMember]
        public string deviceDescription { get; set; }

        /// <summary>
        /// Plain int with no range check; its meaning is decided by the code that reads it.
        /// </summary>
        [DataMember]
        public int TransferMode;//设备监护仪传送模式
        /// <summary>
        /// Nullable so that "no central station number" can be told apart from a real number 0.
        /// </summary>
        [DataMember]
        public int? TransferDevNo;//中央站的设备机位号

        /// <summary>
        /// Serialized with the device, so a cloned or received DeviceDec carries the same
        /// permission level; its type must itself be serializable for Clone to work.
        /// </summary>
        [DataMember]
        public AuthorityLevel UserAuthority;//设备分级权限
        /// <summary>
        /// 监护仪监测方式：0 宫内监测模式 1：宫外监测模式 2宫内外模式
        /// </summary>
        [DataMember]
        public int? MonitorType;

        #region ICloneable 成员

        /// <summary>
        /// Copies the value fields and the string and nullable members; the copy shares nothing
        /// with the original.
        /// </summary>
        public object Clone()
        {
            MemoryStream ms = new MemoryStream();    // 实例化内存流

            BinaryFormatter bf = new BinaryFormatter();// 实例化序列化对象
            bf.Serialize(ms, this);                  // 执行序列化
            ms.Seek(0, SeekOrigin.Begin);            // 设置内存流初始位置

            object contract = bf.Deserialize(ms);//反序列化
            ms.Close();

            return contract;
        }

        #endregion
    }

    /// <summary>
    /// Adds a user id to a device description so one object can stand for a single user-device
    /// pairing; all device fields come from DeviceDec.
    /// </summary>
    public class DeviceDecAttach : DeviceDec
    {
        /// <summary>
        /// Defaults to 0 until set.
        /// </summary>
        public int UserID { get; set; }
    }

    /// <summary>
    /// 系统设置配置数据结构
    /// </summary>
    [Serializable]
    [DataContract]
    public class SysSettingConfigContract : System.ICloneable
    {
        #region——属性——

        #region——系统认证部分用到的数据结构——

        /// <summary>
        /// 用户列表
        /// </summary>
        [DataMember]
        public List<User> userList;

        /// <summary>
        /// 设备列表
        /// </summary>
        [DataMember]
        public List<DeviceDec> deviceDecList;

        /// <summary>
        /// 用户-设备列表对应表
        /// </summary>
        [DataMember]
        public List<UserDeviceList> UserDeviceList;

        /// <summary>
        /// 客户端重载标志
        /// </summary>
        [DataMember]
        public bool ifReloadClient { get; set; }
        #endregion

        /// <summary>
        /// 医院名称
        /// </summary>
        [DataMember]
        public HospitalOptionSetup HospitalNameConfig;

        /// <summary>
        /// Like every section field here, this is replaced as a whole when a received contract is
        /// deserialized, so references kept to the old section do not see new values.
        /// </summary>
        [DataMember]
        public FMOptionConfig fmOptionConfig;
        [DataMember]
        public MaternityOptionConfig maternitOptionConfig;


        /// x 系统生理参数（CTG）类的参数配置。
        [DataMember]
        public CTGAttrConfig sysCTGAttrConfig;

        /// x GUI样式相关参数配置
        [DataMember]
        public GUIAttrConfig sysGUIAttrConfig;
        /// x 报警声音配置
        [DataMember]
        public AlarmSoundConfig alarmSoundCfg;
        /// x 存盘配置
        [DataMember]
        public ArchiveOptionConfig archiveOptionCfg;

        /// X 打印配置
        [DataMember]
        public PrintSettingConfig printConfig;

        /// x 功能启用配置
        [DataMember]
        public EnableMaternitConfig enableMaternCfg;

        /// x 诊断设置配置
        [DataMember]
        public EnableDiagSetupConfig diagSetupConfig;

        /// x 网络配置数据
        [DataMember]
        public NetworkSetupConfig networkSetupCfg;

        /// x 数据库配置
        [DataMember]
        public DataBaseConfig DataBaseCfg;

        /// <summary>
        /// Set to a new empty instance by the default constructor and to null by the bool
        /// constructor, as are the other sections.
        /// </summary>
        [DataMember]
        public EnableFunctionConfig systemFunctionCfg;

        [DataMember]
        public SystemConfigSetup SystemConfig;

        [DataMember]
        public LabelSetting labeSetting;

        /// <summary>
        /// The same parameter alarm map type used by DeviceAlarmConfig, here holding the
        /// system-wide settings.
        /// </summary>
        [DataMember]
        public ParaAlarmAttrConfig paraAlarmAttrConfig;
        #endregion

        #region——构造函数——
        /// <summary>
        /// 构造函数，缺省生成所有被管理设置项的实例对象，空对象
        /// </summary>
        public SysSettingConfigContract()
        {
            //实例化各设置部分的对象。
            this.fmOptionConfig = new FMOptionConfig();
            // Each section is created empty so that a client can fill or read any part without
            // first checking for null.
            this.maternitOptionConfig = new MaternityOptionConfig();
            this.sysCTGAttrConfig = new CTGAttrConfig();
            this.sysGUIAttrConfig = new GUIAttrConfig();
            this.alarmSoundCfg = new AlarmSoundConfig();
            this.archiveOptionCfg = new ArchiveOptionConfig();
            this.printConfig = new PrintSettingConfig();
            this.enableMaternCfg = new EnableMaternitConfig();
            this.diagSetupConfig = new EnableDiagSetupConfig();
            this.networkSetupCfg = new NetworkSetupConfig();
            this.DataBaseCfg = new DataBaseConfig();
            this.systemFunctionCfg = new EnableFunctionConfig();
            this.SystemConfig = new SystemConfigSetup();
            // The user and device lists start empty rather than null; a receiver can therefore
            // tell "no users" from "section not sent" only when the bool constructor was used on
            // the sending side.
            this.userList = new List<User>();
            this.deviceDecList = new List<DeviceDec>();
            this.labeSetting = new LabelSetting();
            // A list of UserDeviceList objects, each of which is itself a dictionary from user
            // name to device list.
            this.UserDeviceList = new List<UserDeviceList>();
            this.paraAlarmAttrConfig = new ParaAlarmAttrConfig();
            this.HospitalNameConfig = new HospitalOptionSetup();
            // Already false as a bool default; set here so the starting state is stated with the
            // other fields.
            this.ifReloadClient = false;
        }

        /// <summary>
        /// 构造函数，所有设置对象置为空引用
        /// </summary>
        /// <param name="bComplete">只为区别于缺省构造函数而设，该参数不起任何作用</param>
        public SysSettingConfigContract(bool bComplete)
        {
            // Every section ends up null after this constructor: deviceDecList and
            // HospitalNameConfig are not assigned here, but as reference fields they start null
            // anyway. Code reading a contract built this way must check each section for null
            // before use.
            this.fmOptionConfig = null;
            this.maternitOptionConfig = null;
            this.sysCTGAttrConfig = null;
            this.sysGUIAttrConfig = null;
            this.alarmSoundCfg = null;
            this.archiveOptionCfg = null;
            this.printConfig = null;
            this.enableMaternCfg = null;
            this.diagSetupConfig = null;
            this.networkSetupCfg = null;
            this.DataBaseCfg = null;
            this.systemFunctionCfg = null;
            this.SystemConfig = null;
            this.userList = null;
            this.labeSetting = null;
            this.UserDeviceList = null;
            this.paraAlarmAttrConfig = null;
            // The reload flag is the only member given a value that is not null.
            this.ifReloadClient = false;
        }

        #endregion

        #region ICloneable 成员

        /// <summary>
        /// Copies the whole settings tree, including user, device and mapping lists. Null sections
        /// left by the bool constructor are copied as null without error, but any section that is
        /// present must be of a serializable type or Serialize throws.
        /// </summary>
        public object Clone()
        {
            MemoryStream ms = new MemoryStream();    // 实例化内存流

            BinaryFormatter bf = new BinaryFormatter();// 实例化序列化对象
            bf.Serialize(ms, this);                  // 执行序列化
            ms.Seek(0, SeekOrigin.Begin);            // 设置内存流初始位置

            object contract = bf.Deserialize(ms);//反序列化
            ms.Close();

            return contract;
        }

        #endregion
    }

    /// <summary>
    /// 全部配置管理类Contract类
    /// </summary>
    [Serializable]
    [DataContract]
    public class UnitedConfigContract : System.ICloneable
    {
        /// <summary>
        /// Holds the system settings; BaseConfig next to it carries the base configuration, so one
        /// object can move the complete configuration at once.
        /// </summary>
        [DataMember]
        public SysSettingConfigContract SysSettingConfig;

        [DataMember]
        public BaseConfigContract BaseConfig;

        /// <summary>
        /// Builds a full default SysSettingConfigContract, so both sections exist with empty
        /// sub-sections; no section here starts null.
        /// </summary>
        public UnitedConfigContract()
        { 
            this.SysSettingConfig = new SysSettingConfigContract();
            this.BaseConfig = new BaseConfigContract();
        }

        #region ICloneable 成员

        /// <summary>
        /// A deep copy of both halves, so the copy can be edited and sent without changing the
        /// configuration it came from.
        /// </summary>
        public object Clone()
        {
            MemoryStream ms = new MemoryStream();    // 实例化内存流

            BinaryFormatter bf = new BinaryFormatter();// 实例化序列化对象
            bf.Serialize(ms, this);                  // 执行序列化
            ms.Seek(0, SeekOrigin.Begin);            // 设置内存流初始位置

            object contract = bf.Deserialize(ms);//反序列化
            ms.Close();

            return contract;
        }

        #endregion

    }

    #endregion

    #region——通信协议定义数据结构——


    #region——和LIS融合的协议数据结构——

    /// <summary>
    /// 病人信息
    /// </summary>
    [DataContract]
    public class PatientInfo
    {

        /// <summary>
        /// 病人编号
        /// </summary>
        [DataMember]
        public string PatientID
        { get; set; }

        /// <summary>
        /// 病人姓名
        /// </summary>
        [DataMember]
        public string PatientName
        { set; get; }

        /// <summary>
        /// 申请单号
        /// </summary>
        [DataMember]
        public string RequestId
        { set; get; }

        /// <summary>
        /// 性别（M 男,F 女, U 不详）
        /// </summary>
        [DataMember]
        public string PatSex
        { get; set; }

        /// <summary>
        /// 出生日期
        /// </summary>
        [DataMember]
        public string PatientBirthday
        { get; set; }

        /// <summary>
        /// 年龄
        /// </summary>
        [DataMember]
        public string Age
        { get; set; }

        //接诊医师
        [DataMember]
        public string DoctorName
        { get; set; }

        //医师编码(号)

        [DataMember]
        public string RefDoctor
        { set; get; }

        //技师姓名

        [DataMember]
        public string
        Technician
        { get; set; }


        //检查室

        [DataMember]
        public string ExamRoom { set; get; }

        //送检科室代码

        [DataMember]
        public string RequestDept
        { get; set; }

        //医嘱检查日期

        [DataMember]
        public string
        ExamDate
        { set; get; }

        //医嘱检查时间

        [DataMember]
        public string ExamTime
        { set; get; }

        //医嘱项目编码

        [DataMember]
        public string OrderId
        { set; get; }


        //医嘱申请日期(大于检查日期)

        [DataMember]
        public string OrderDate
        { set; get; }

        //病人联系方式(手机或固定电话)

        [DataMember]
        public string PatientPhone
        { set; get; }

        //病人住址

        [DataMember]
        public string
        PatientAddr
        { set; get; }

        //病人登记日期

        [DataMember]
        public string
        PatientDate
        { set; get; }

        //病人历史数

        [DataMember]
        public string
        PatientHistory
        { set; get; }
    }

    /// <summary>
    /// 查询病人信息（姓名）
    /// </summary>
    [DataContract]
    public class QueryPatientInfo
    {
        /// <summary>
        /// 操作用户名
        /// </summary>
        [DataMember]
        public string QueryUserName
        { set; get; }

        /// <summary>
        /// 模糊查询参数
        /// </summary>
        [DataMember]
        public string QueryPara
        { set; get; }
    }

    /// <summary>
    /// 查询病人信息返回（病人查询模式为ByID返回）
    /// </summary>
    [DataContract]
    public class ResQueryIDPatInfo
    {
        /// <summary>
        /// 返回病人查询号
        /// </summary>
        [DataMember]
        public string QueryID
        { set; get; }

        /// <summary>
        /// 返回的查询病人信息
        /// </summary>
        [DataMember]
        public PatientInfo ResPatientInfo
        { set; get; }
    }


    /// <summary>
    /// 直接返回所有的查询病人IDMap
    /// </summary>
    [DataContract]
    public class ResQueryIDPatInfoMap
    {
        /// <summary>
        /// 返回病人信息mapID(patientID)
        /// </summary>
        [DataMember]
        public Dictionary<string, ResQueryIDPatInfo> ResUserPatInfo
        { set; get; }
    }

    /// <summary>
    /// 查询病人信息返回（病人查询模式为ByName返回）
    /// </summary>
    [DataContract]
    public class ResQueryNamePatInfo
    {
        /// <summary>
        /// 返回病人查询名字
        /// </summary>
        [DataMember]
        public string QueryName
        { set; get; }

        /// <summary>
        /// 返回的查询病人信息
        /// </summary>
        [DataMember]
        public List<PatientInfo> ResPatInfoList
        { set; get; }
    }

    /// <summary>
    /// 直接返回所有的查询病人（姓名）
    /// </summary>
    [DataContract]
    public class ResQueryNamePatInfoMap
    {
        /// <summary>
        /// 返回病人查询名字
        /// </summary>
        [DataMember]
        public Dictionary<string, ResQueryNamePatInfo> ResUserPatientInfo
        { set; get; }
    }

    /// <summary>
    /// 返回超时错误
    /// </summary>
    [DataContract]
    public class ResQueryTimeoutErrorMap
    {
        /// <summary>
        /// 明细 返回所有操作的用户名，超时消息
        /// </summary>
        [DataMember]
        public Dictionary<string, string> ResUserErrorTimeout
        { set; get; }
    }

    /// <summary>
    /// CTG数据
    /// </summary>
    [DataContract]
    public class CTGExamData
    {
        /// <summary>
        /// 生理参数类型和数据的键值对
        /// </summary>
        [DataMember]
        public Dictionary<uint, short> ParameterList;

        /// <summary>
        /// Maps a parameter type code to one short reading; the dictionary is created here so
        /// values can be stored right away. Setting a code twice through the indexer keeps the last
        /// value, while Add with an existing code throws.
        /// </summary>
        public CTGExamData()
        {
            this.ParameterList = new Dictionary<uint, short>();
        }
    }
    /// <summary>
    /// 波形数据
    /// </summary>
    [DataContract]
    public class WaveExamData
    {
        /// <summary>
        /// 字典类型的波形数据
        /// </summary>
        [DataMember]
        public Dictionary<uint, byte[]> WaveData;

        /// <summary>
        /// Maps a wave code to its raw bytes. The arrays are stored as given, so later changes to a
        /// caller's array show up in this object until it is serialized.
        /// </summary>
        public WaveExamData()
        {
            this.WaveData = new Dictionary<uint, byte[]>();
        }
    }

    /// <summary>
    /// 参数
    /// </summary>
    [Serializable]
    public class Param
    {
        /// <summary>
        /// 参数胎心
        /// </summary>
       [DataMember]
        public int FHR1;
        /// <summary>
        /// 参数胎心
        /// </summary>
       [DataMember]
        public int FHR2;

        /// <summary>
        /// 宫缩
        /// </summary>
       [DataMember]
        public int UA;
        /// <summary>
        /// 胎动
        /// </summary>
       [DataMember]
        public int MFM;
        /// <summary>
        /// 血氧
        /// </summary>
       [DataMember]
        public int MSpo2;
        /// <summary>
        /// HR
        /// </summary>
       [DataMember]
        public int MHR;
        /// <summary>
        /// 呼吸
        /// </summary>
       [DataMember]
        public int RR;
        /// <summary>
        /// 温度
        /// </summary>
       [DataMember]
        public decimal Temp1;
        /// <summary>
        /// 温度
        /// </summary>
       [DataMember]
        public decimal Temp2;
        /// <summary>
        /// NIBP的测量时间
        /// </summary>
       [DataMember]
        public DateTime NIBPTime;
        /// <summary>
        /// 收缩压
        /// </summary>
       [DataMember]
        public decimal SYS;
        /// <summary>
        /// 舒张压
        /// </summary>
       [DataMember]
        public decimal DIA;
        /// <summary>
        /// 平均压
        /// </summary>
       [DataMember]
        public decimal MAP;
        /// <summary>
        /// Every measured value starts at CommonVarible.InvalidValue so an unset reading can be
        /// told from a real one; the same constant is assigned to the int and decimal fields alike.
        /// </summary>
        public Param()
        {
            DIA = CommonVarible.InvalidValue;
            FHR1 = CommonVarible.InvalidValue;
            FHR2 = CommonVarible.InvalidValue;
            MAP = CommonVarible.InvalidValue;
            // MFM is the only count that starts at 0 instead of the invalid marker, so an unset
            // value here reads as zero movements.
            MFM = 0;
            MHR = CommonVarible.InvalidValue;
            MSpo2 = CommonVarible.InvalidValue;
            RR = CommonVarible.InvalidValue;
            SYS = CommonVarible.InvalidValue;
            Temp1 = CommonVarible.InvalidValue;
            Temp2 = CommonVarible.InvalidValue;
            // NIBPTime is not set here and keeps DateTime's default value until a measurement time
            // is written.
            UA = CommonVarible.InvalidValue;

        }
    }

    /// <summary>
    /// 监护趋势数据
    /// </summary>
    [Serializable]
    public class MVSTrend
    {
        /// <summary>
        /// 测量时间
        /// </summary>
       [DataMember]
        public DateTime checkTime;

        /// <summary>
        /// HR
        /// </summary>
       [DataMember]
        public int HR;

        /// <summary>
        /// Sp02
        /// </summary>
       [DataMember]
        public int Sp02;

        /// <summary>
        /// 收缩压
        /// </summary>
       [DataMember]
        public decimal SYS;
        /// <summary>
        /// 舒张压
        /// </summary>
       [DataMember]
        public decimal DIA;
        /// <summary>
        /// 平均压
        /// </summary>
       [DataMember]
        public decimal MAP;

        /// <summary>
        /// 呼吸
        /// </summary>
       [DataMember]
        public int RR;
        /// <summary>
        /// 温度1
        /// </summary>
       [DataMember]
        public decimal Temp1;
        /// <summary>
        /// 温度2
        /// </summary>
       [DataMember]
        public decimal Temp2;
    }

    /// <summary>
    /// NIBP参数
    /// </summary>
    [Serializable]
    public class NIBP
    {
        /// <summary>
        /// 测量时间
        /// </summary>
       [DataMember]
        public DateTime checkTime;

        /// <summary>
        /// 收缩压
        /// </summary>
       [DataMember]
        public decimal SYS;
        /// <summary>
        /// 舒张压
        /// </summary>
       [DataMember]
        public decimal DIA;
        /// <summary>
        /// 平均压
        /// </summary>
       [DataMember]
        public decimal MAP;

    }

    /// <summary>
    /// 监护仪数据
    /// </summary>
    [DataContract]
    public class DeviceData
    {
        /// <summary>
        /// 设备机位号
        /// </summary>
        public int devNo { set; get; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string userName { set; get; }

        /// <summary>
        /// CTG数据
        /// </summary>
        [DataMember]
        public Dictionary<int, CTGExamData> ctgExamData;

        /// <summary>
        /// 波形数据
        /// </summary>
        [DataMember]
        public WaveExamData waveExamData;

        /// <summary>
        /// NIBP参数
        /// </summary>
        [DataMember]
        public Dictionary<uint, NIBP> NIBPData;

        /// <summary>
        /// 监护仪趋势数据
        /// </summary>
        [DataMember]
        public Dictionary<uint, MVSTrend> MVSTrendData;

        /// <summary>
        /// 事件数据
        /// </summary>
        [DataMember]
        public List<EventContract> EventData;

        /// <summary>
        /// 参数数据
        /// </summary>
        [DataMember]
        public Param param;

        /// <summary>
        /// Starts false in the constructor; unlike devNo and userName above, it is a data member
        /// and travels with the object.
        /// </summary>
        [DataMember]
        public bool IfUnArchieveFinish { get; set; }

        /// <summary>
        /// These total and send-index counters, like devNo and userName, have no [DataMember], so
        /// the data contract serializer leaves them out and they only hold values on the side that
        /// set them. Nothing in this class keeps an index at or below its total.
        /// </summary>
        public int NibpTotalNum { set; get; }
        public int NibpSendIndex { set; get; }
        public int EventTotalNum { set; get; }
        public int EventSendIndex { set; get; }
        public int MvsTrendTotalNum { set; get; }
        public int MvsTrendSendIndex { set; get; }
        public int CtgTotalNum { set; get; }
        public int CtgSendIndex { set; get; }

        /// <summary>
        /// The CTG map is keyed by int while the NIBP and trend maps use uint keys; code filling
        /// them must use the matching key type.
        /// </summary>
        public DeviceData()
        {
            ctgExamData = new Dictionary<int, CTGExamData>();
            waveExamData = new WaveExamData();
            NIBPData = new Dictionary<uint, NIBP>();
            MVSTrendData = new Dictionary<uint, MVSTrend>();
            // A fresh Param starts with its readings at the invalid marker, so a DeviceData sent
            // before any values arrive carries no false readings.
            param = new Param();
            // EventData is not created here and stays null until assigned, so code adding events
            // must create the list first.
            IfUnArchieveFinish = false;
        }
    }

    /// <summary>
    /// One carrier for permission work: it holds a single item and a list for each of menus,
    /// operations, roles and permissions, plus role-user tree nodes, result rows and a language key
    /// map. ContractType and OperationType tell the handling code which members apply; unused
    /// members simply stay empty.
    /// </summary>
    public class Sys_PerMissionContract
    {
        /// <summary>
        /// Every item and list is created here, so no member starts null; ById, OperationType and
        /// OperatResult keep their defaults of 0 and false.
        /// </summary>
        public Sys_PerMissionContract()
        { 
            Menu=new Sys_MenuContract();
            MenuList = new List<Sys_MenuContract>();
            Operation = new Sys_OperationContract();
            OperationList = new List<Sys_OperationContract>();
            Role= new Sys_RoleContract();
            RoleList = new List<Sys_RoleContract>();
            Permission = new Sys_ConifgPermissionContract();
            PermissionList = new List<Sys_ConifgPermissionContract>();
            RoleUserTreeList = new List<SysConifg_RoleUserContractTree>();
            ConfigResultList = new List<Sys_ConfigResultListContract>();
            // Language keys map to their text; a key can appear only once, so a second Add with
            // the same key throws.
            KeyLanguge = new Dictionary<string,string>();
        }
        /// <summary>
        /// 操作类型
        /// </summary>
        public ContractType ContractType { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public int OperationType { get; set; }

        /// <summary>
        /// BY ID 查询
        /// </summary>
        public int ById { get; set; }
        /// <summary>
        /// 结果标记
        /// </summary>
        public Boolean OperatResult { get; set; }

        /// <summary>
        /// Menu 
        /// </summary>
        public Sys_MenuContract Menu { get; set; }

        /// <summary>
        /// All menus for a request or a reply; the single Menu above serves one-item operations.
        /// </summary>
        public List<Sys_MenuContract> MenuList { get; set; }
        /// <summary>
        /// Operation 
        /// </summary>
        public Sys_OperationContract Operation { get; set; }
        /// <summary>
        /// The list form of Operation, filled when a request or reply covers many operations.
        /// </summary>
        public List<Sys_OperationContract> OperationList { get; set; }
        /// <summary>
        /// Role 
        /// </summary>
        public Sys_RoleContract Role { get; set; }
        /// <summary>
        /// The list form of Role.
        /// </summary>
        public List<Sys_RoleContract> RoleList { get; set; }
        /// <summary>
        /// Permission 配置权限
        /// </summary>
        public Sys_ConifgPermissionContract Permission { get; set; }
        /// <summary>
        /// The list form of Permission.
        /// </summary>
        public List<Sys_ConifgPermissionContract> PermissionList { get; set; }

        /// <summary>
        /// SysConifg_RoleUserContractTree 角色选择节点
        /// </summary>
        public List<SysConifg_RoleUserContractTree> RoleUserTreeList { get; set; }
        /// <summary>
        /// Result rows that join a user, a role and the menus they reach.
        /// </summary>
        public List<Sys_ConfigResultListContract> ConfigResultList { get; set; }

        /// <summary>
        /// /添加对应的语言配置列表
        /// </summary>
        public Dictionary<string,string> KeyLanguge { get; set; }
    }

    /// <summary>
    /// A menu row as stored, with its creation and update audit fields; MenuContract below is the
    /// shorter form used inside result lists.
    /// </summary>
    public class Sys_MenuContract
    {
        /// <summary>
        /// The row key; ParentId in other rows refers to this value to build the menu tree.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 菜单名称语言key
        /// </summary>
        public string MenuNameKey { get; set; }
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string MenuName { get; set; }
        /// <summary>
        /// 菜单父节点ID
        /// </summary>
        public int ParentId { get; set; }
        /// <summary>
        /// 菜单链接
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 菜单图标
        /// </summary>
        public string Iconic { get; set; }
        /// <summary>
        /// 菜单排序
        /// </summary>
        public int Sort { get; set; }
        /// <summary>
        /// 菜单描述
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreatePerson { get; set; }
        /// <summary>
        /// 更新日期
        /// </summary>
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        public string UpdatePerson { get; set; }
        /// <summary>
        /// 菜单状态
        /// </summary>
        public int State { get; set; }
    }

    /// <summary>
    /// A short menu view holding its state both as an id and as a display name, and the operations
    /// available under it.
    /// </summary>
    public class MenuContract
    {
        /// <summary>
        /// The same key as Sys_MenuContract.Id for the matching menu.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 菜单名称语言key
        /// </summary>
        public string MenuNameKey { get; set; }
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string MenuName { get; set; }
        /// <summary>
        /// 菜单状态
        /// </summary>
        public int StateId { get; set; }
        /// <summary>
        /// 菜单状态名称
        /// </summary>
        public string StateName { get; set; }
        /// <summary>
        /// 操作集合
        /// </summary>
        public List<OperationContract> operationlist { get; set; }
    }
    /// <summary>
    /// An operation row as stored, with sort order, state and creation audit fields.
    /// </summary>
    public class Sys_OperationContract
    {
        /// <summary>
        /// The row key for the operation.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 操作名称语言key
        /// </summary>
        public string OperationName { get; set; }

        /// <summary>
        /// 菜单功能名称
        /// </summary>
        public string FunctionName { get; set; }
        /// <summary>
        /// 操作图标
        /// </summary>
        public string Iconic { get; set; }
        /// <summary>
        /// 操作排序
        /// </summary>
        public int Sort { get; set; }
        /// <summary>
        /// 操作描述
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 操作状态
        /// </summary>
        public int State { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreatePerson { get; set; }

    }
    /// <summary>
    /// A short operation view holding its state both as an id and as a display name, used inside
    /// MenuContract.operationlist.
    /// </summary>
    public class OperationContract
    {
        /// <summary>
        /// The same key as Sys_OperationContract.Id for the matching operation.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 操作名称语言key
        /// </summary>
        public string OperationName { get; set; }
        /// <summary>
        /// 操作状态
        /// </summary>
        public int StateId { get; set; }
        /// <summary>
        /// 操作状态名称
        /// </summary>
        public string StateName { get; set; }
    }

    /// <summary>
    /// A role row; RoleCode is the value other rows use to refer to the role, and the public
    /// configuration id and name say which shared settings the role gets.
    /// </summary>
    public class Sys_RoleContract
    {
        /// <summary>
        /// The row key, separate from RoleCode.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleName { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreatePerson { get; set; }
        /// <summary>
        /// 更新日期
        /// </summary>
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        public string UpdatePerson { get; set; }
        /// <summary>
        /// 角色编号
        /// </summary>
        public int RoleCode { get; set; }

        /// <summary>
        /// 公共权限配置Id
        /// </summary>
        public string SysPublicConfigId { get; set; }

        /// <summary>
        /// 公共权限配置名称name
        /// </summary>
        public string SysPublicConfigName { get; set; }

    }

    /// <summary>
    /// A per-user configuration row that links a user id and a role code to a private configuration
    /// id and name.
    /// </summary>
    public class Sys_ConifgPermissionContract
    {
        /// <summary>
        /// The row key of the configuration entry.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// sys用户id
        /// </summary>
        public int SysUserId { get; set; }
        /// <summary>
        /// 角色编号
        /// </summary>
        public int RoleCode { get; set; }

        /// <summary>
        /// 私有权限配置Id
        /// </summary>
        public string SysPivateConfigId { get; set; }
        /// <summary>
        /// 私有权限配置名称
        /// </summary>
        public string SysPivateConfigName { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 配置状态
        /// </summary>
        public int ConifgState { get; set; }

    }
    /// <summary>
    /// One user-role link, keyed by user id and role code.
    /// </summary>
    public class SysConifg_RoleUserContract
    {
        /// <summary>
        /// The row key of the link.
        /// </summary>
        public int Id { get; set; }
       /// <summary>
       /// sys用户id
       /// </summary>
        public int SysUserId { get; set; }  
        /// <summary>
        /// 角色编号
        /// </summary>
        public int RoleCode { get; set; }
    }
    /// <summary>
    /// A node of the role-user selection tree; ParentID points at another node's Id, and UserID and
    /// RoleID say which user or role the node stands for.
    /// </summary>
    public class SysConifg_RoleUserContractTree
    {
        /// <summary>
        /// The node key that ParentID of child nodes refers to.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 用户Id
        /// </summary>
        public int UserID { set; get; }
        /// <summary>
        /// 角色Id
        /// </summary>
        public int RoleID { set; get; }
        /// <summary>
        /// 父ID
        /// </summary> 
        public int ParentID { set; get; }
        /// <summary>
        /// 节点名称
        /// </summary> 
        public string NodeName { set; get; }

    }
    /// <summary>
    /// Names a single role node by its id.
    /// </summary>
    public class SysConifg_RoleNodeContract
    {
       /// <summary>
       /// The key of the node.
       /// </summary>
       public int Id { get; set; }
       /// <summary>
       /// 角色Id
       /// </summary>
       public int RoleID { set; get; }
    }
    /// <summary>
    /// A node of the role-menu tree built the same way as the role-user tree, with MenuID in place
    /// of UserID.
    /// </summary>
    public class SysConifg_RoleMenuContractTree
    {
       /// <summary>
       /// The node key that ParentID of child nodes refers to.
       /// </summary>
       public int Id { get; set; }
       /// <summary>
       /// 菜单Id
       /// </summary>
       public int MenuID { set; get; }
       /// <summary>
       /// 角色Id
       /// </summary>
       public int RoleID { set; get; }
       /// <summary>
       /// 父ID
       /// </summary> 
       public int ParentID { set; get; }
       /// <summary>
       /// 节点名称
       /// </summary> 
       public string NodeName { set; get; }
    }
    /// <summary>
    /// A flat result row joining user, role, public and private configuration data; all names are
    /// lower case, as written.
    /// </summary>
    public class RoleMenuConifgResultContract
    { 
        public int id { get; set; }
        /// <summary>
        /// Nullable so a row can exist without a user; the same applies to rolecode below.
        /// </summary>
        public int? userid { get; set; }
        public string username { get; set; }
        public int? rolecode { get; set; }
        public string rolename { get; set; }
        public string publicconfigid { get; set; }
        public string publicconfigname { get; set; }
        public string pivateconfigid { get; set; }
        public string pivateconfigname { get; set; }
        public string remark { get; set; }
        /// <summary>
        /// Plain int, so a row with no state reads as 0.
        /// </summary>
        public int conifgstate { get; set; }
    }
    /// <summary>
    /// A result row for one user and role, carrying the menus reached through the public and the
    /// private configuration.
    /// </summary>
    public class Sys_ConfigResultListContract
    {
        public int id { get; set; }
        public int sysuserid { get; set; }
        public string username { get; set; }
        public int rolecode { get; set; }
        public string rolename { get; set; }

        /// <summary>
        /// Not created by any constructor, so it is null until the code building the row assigns a
        /// list.
        /// </summary>
        public List<MenuContract> publicmenulist { get; set; }

        /// <summary>
        /// Like publicmenulist, this list starts null and must be created before items are added.
        /// </summary>
        public List<MenuContract> privatemenulist { get; set; }
    }
    #endregion

    #region 已删除记录信息

    /// <summary>
    /// Pairs an operation type with the record it applies to, so one message says both what was
    /// deleted and how the receiver is to handle it.
    /// </summary>
    [DataContract]
    public class DeletedRecordOperContract
    {
        /// <summary>
        /// 操作类型：主要用于从监护仪端身份删除数据时做的不同操作
        /// </summary>
        [DataMember]
        public DeletedReocordOperType OperType { get; set; }

        /// <summary>
        /// 已被删除记录的相关信息
        /// </summary>
        [DataMember]
        public DeletedRecordContract DeletedRecord { get; set; }
    }

    /// <summary>
    /// 已被删除记录的相关信息
    /// </summary>
    [DataContract]
    public class DeletedRecordContract
    {
        /// <summary>
        /// 检查记录的数据库索引值
        /// </summary>
        [DataMember]
        public int ExamDbKey { get; set; }

        /// <summary>
        /// 病人的数据库索引值
        /// </summary>
        [DataMember]
        public int PatDbKey { get; set; }

        /// <summary>
        /// 病历号
        /// </summary>
        [DataMember]
        public string PatNum { get; set; }

        /// <summary>
        /// 病人姓名
        /// </summary>
        [DataMember]
        public string PatName { get; set; }

        /// <summary>
        /// 检查开始时间
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }
    }

    #endregion 已删除记录信息
    #endregion
}
