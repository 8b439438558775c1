using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 设备操作协定
    /// </summary>
    [DataContract]
    public class OperateDeviceContract
    {
        [DataMember]
        public int srcDevno;

        /// <summary>
        /// 目标设备
        /// </summary>
        [DataMember]
        public int destDevNo;

        [DataMember]
        public UserIdentity user;

        /// <summary>
        /// 操作方法
        /// </summary>
        [DataMember]
        public ClientOperate operation;
    }

    /// <summary>
    /// 设置导联帽参数
    /// </summary>
    [DataContract]
    public class LeadContract
    {
        /// <summary>
        /// 导联帽对应的设备号
        /// </summary>
        [DataMember]
        public int Devno;

        /// <summary>
        /// 导联号
        /// </summary>
        [DataMember]
        public int leadNum;
    }

    /// <summary>
    /// 错误信息
    /// </summary>
    [DataContract]
    public class RALNEZOErrInfo
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        [DataMember]
        public RALNEZOInfoType InfoType;

        /// <summary>
        /// 消息文本
        /// </summary>
        [DataMember]
        public string Message;
    }
}
