using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 探头状态信息传输类
    /// </summary>
    [Serializable]
    [DataContract]
    public class SensorStatusContract : BaseContract
    {
        /// <summary>
        /// 胎心仪编号
        /// </summary>
        [DataMember]
        public int devNo;
        /// <summary>
        /// 1胎探头状态
        /// </summary>
        [DataMember]
        public int FHR1Sensor;
        /// <summary>
        /// 2胎探头状态
        /// </summary>
        [DataMember]
        public int FHR2Sensor;
        /// <summary>
        /// 宫缩探头状态
        /// </summary>
        [DataMember]
        public int UASensor;
        /// <summary>
        /// 心率信号
        /// </summary>
        [DataMember]
        public int HRSensor;
    }
}
