using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// Like DeviceInfoContract, only Serializable is shown, so WCF use of these DataMember fields
    /// relies on the base class.
    /// </summary>
    [Serializable]
    public class SensorSourceContract:BaseContract
    {
        [DataMember]
        public int devNo;

        /// <summary>
        /// FHR1信号源
        /// </summary>
        [DataMember]
        public FHRSource FHR1Source;

        /// <summary>
        /// FHR2信号源
        /// </summary>
        [DataMember]
        public FHRSource FHR2Source;

        /// <summary>
        /// MHR信号源
        /// </summary>
        [DataMember]
        public HRSource MHRSource;

        /// <summary>
        /// UA信号源
        /// </summary>
        [DataMember]
        public UASource UASource;
        
    }

    /// <summary>
    /// 传感器参数与数据源包含的参数测量状态
    /// </summary>
    [Serializable]
    public class ParamExistContract:BaseContract
    {
        [DataMember]
        public int DeviceNo;

        /// <summary>
        /// FHR1
        /// </summary>
        [DataMember]
        public bool FHR1Exist;

        /// <summary>
        /// FHR2
        /// </summary>
        [DataMember]
        public bool FHR2Exist;

        /// <summary>
        /// UC
        /// </summary>
        [DataMember]
        public bool UAExist;

        /// <summary>
        /// AFM
        /// </summary>
        [DataMember]
        public bool AFMExist;

        /// <summary>
        /// MHR
        /// </summary>
        [DataMember]
        public bool HRExist;

        /// <summary>
        /// brilaLinO2
        /// </summary>
        [DataMember]
        public bool Sp02Exist;

        /// <summary>
        /// 温度1 T1
        /// </summary>
        [DataMember]
        public bool Temp1Exist;

        /// <summary>
        /// 温度2 T2
        /// </summary>
        [DataMember]
        public bool Temp2Exist;

        /// <summary>
        /// NIBP
        /// </summary>
        [DataMember]
        public bool NIBPExist;

        /// <summary>
        /// RESP
        /// </summary>
        [DataMember]
        public bool RRExist;

        /// <summary>
        /// CTG record exist ?
        /// </summary>
        [DataMember]
        public bool CTGRecord;

    }

    /// <summary>
    /// This class has no DataContract attribute even though its fields carry DataMember. The
    /// constructor creates every collection empty, so a login with no devices gives empty lists
    /// rather than nulls.
    /// </summary>
    public class InitDataContract
    {
        /// <summary>
        /// 设备列表
        /// </summary>
        [DataMember]
        public List<DeviceInfoContract> deviceInfo;

        /// <summary>
        /// 设备测量参数状态列表
        /// </summary>
        [DataMember]
        public List<ParamExistContract> paramExistList;

        /// <summary>
        /// 患者当前的基本信息
        /// </summary>
        [DataMember]
        public List<MaterInfo> patientInfoList;

        /// <summary>
        /// 患者当前的孕产信息
        /// </summary>
        [DataMember]
        public List<ExamInfoContract> examInfoList;

        /// <summary>
        /// 报警配置信息
        /// </summary>
        [DataMember]
        public Dictionary<int, DeviceAlarmConfig> DeviceParaAlarmConfig;

        /// <summary>
        /// 信号源列表
        /// </summary>
        [DataMember]
        public List<SensorSourceContract> sourceList;

        /// <summary>
        /// 参数通道数列表
        /// </summary>
        [DataMember]
        public Dictionary<int, int> leadNums;

        /// <summary>
        /// 传感器状态列表
        /// </summary>
        [DataMember]
        public List<SensorStatusContract> statusList;

        /// <summary>
        /// NST设置列表
        /// </summary>
        [DataMember]
        public List<NSTContract> devNSTList;

        /// <summary>
        /// Alarm states are grouped per device number. Like DeviceParaAlarmConfig and leadNums,
        /// this dictionary is keyed by an int, so adding a duplicate device number with Add throws.
        /// </summary>
        [DataMember]
        public Dictionary<int, List<AlarmActiveStatus>> devAlarmStatus;
        public InitDataContract()
        {
            this.deviceInfo = new List<DeviceInfoContract>();
            this.paramExistList = new List<ParamExistContract>();
            this.patientInfoList = new List<MaterInfo>();
            this.examInfoList = new List<ExamInfoContract>();
            this.DeviceParaAlarmConfig = new Dictionary<int, DeviceAlarmConfig>();
            this.sourceList = new List<SensorSourceContract>();
            this.statusList = new List<SensorStatusContract>();
            this.devNSTList = new List<NSTContract>();
            this.devAlarmStatus = new Dictionary<int, List<AlarmActiveStatus>>();
            this.leadNums = new Dictionary<int, int>();
        }
    }


}
