using NLogAPP;
using System.Collections.Generic;

namespace ZenteNia
{
    /// <summary>
    /// Shared per-connection state for the decoders derived from it.
    /// </summary>
    public class BasicProperty
    {
        /// <summary>
        /// 当前接收数据的IP
        /// </summary>
        protected string currentIP = "";
        /// <summary>
        /// All Device
        /// </summary>
        protected int DeviceId = 0;
        /// <summary>
        /// 临时缓存数据队列
        /// </summary>
        protected DataCarry<Queue<PatientData>> ResultQueue { set; get; }
        /// <summary>
        ///  设备配置信息
        /// </summary>
        protected DecodeConfig ModelConfig;
        /// <summary>
        /// 设备在线状态
        /// </summary>
        protected bool isOnline = false;
   
        /// <summary>
        /// 解码线程控制开关
        /// </summary>
        protected bool LoopDecodeControl = true;
        /// <summary>
        /// 血氧版本号
        /// </summary>
        protected string sevEdition = "";//血氧版本号
     
        /// <summary>
        /// 检测是,不再重复解码
        /// </summary>
        protected bool isOnlineJust = true;
    }
}
