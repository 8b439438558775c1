using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 报警开关状态类
    /// </summary>
    [DataContract]
    public class AlarmActiveStatus
    {
        /// <summary>
        /// 报警标签值
        /// </summary>
        [DataMember]
        public uint AlarmTag;
        /// <summary>
        /// 是否开启
        /// </summary>
        [DataMember]
        public bool isActive;
        /// <summary>
        /// 报警等级
        /// </summary>
        [DataMember]
        public int AlarmLevel;
        /// <summary>
        /// 持续时间
        /// </summary>
        [DataMember]
        public int KeepTime;
        /// <summary>
        /// 限值
        /// </summary>
        [DataMember]
        public float Limit;
         /// <summary>
        /// 报警类型
        /// </summary>
        [DataMember]
        public AlarmStyle AlarmStyle;
         
    }
}
