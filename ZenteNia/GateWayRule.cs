using NLogAPP;
using System.Collections.Generic;

namespace ZenteNia
{
    /// <summary>
    /// 该类主要用于过滤来自同一个路径的数据入口的统一协议数据,标准而且是完整的数据
    /// </summary>
    public class GateWayRule
    {
        /// <summary>
        /// 使用规则 默认true
        /// </summary>
        public bool UseRule { get; set; }
        /// <summary>
        /// 包头标志 默认为null
        /// </summary>
        public byte[] HeadFlag { get; set; }
        /// <summary>
        /// 包尾标志 默认为null
        /// </summary>
        public byte[] TailFlag { get; set; }
        /// <summary>
        /// 数据的最小长度，为了去掉零碎数据，默认0字节
        /// </summary>
        public int LeastLength { get; set; }
        /// <summary>
        /// 超时时间 秒为单位 ，默认6秒
        /// </summary>
        public int TimeOutSecond { get; set; }
        /// <summary>
        /// 当前角色 客户端还是服务端
        /// </summary>
        public CommonMessage.USRole USRole { get; set; }
        /// <summary>
        /// 允许的IP 默认为空
        /// </summary>
        public List<string> IPs { get; set; }
        /// <summary>
        /// 允许的端口 默认为空
        /// </summary>
        public List<int> Ports { get; set; }

        public GateWayRule()
        {
            // Without rules (UseRule false), DataSplit hands over the whole buffer as a single
            // packet.
            UseRule = true;
            HeadFlag = null;
            TailFlag = null;
            LeastLength = 0;// 字节
            TimeOutSecond = 6;
            IPs = new List<string>();
            Ports = new List<int>();
        }
    }
}
