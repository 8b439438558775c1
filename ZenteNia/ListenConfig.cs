/*
 * Listen options: whether SSL is used, whether the data follows the gateway protocol, and a
 * timeout in seconds.
 */
namespace ZenteNia
{
    public class ListenConfig
    {
        private bool useSSL;
        /// <summary>
        /// 是否需要启动SSL
        /// </summary>
        public bool UseSSL
        {
            get { return useSSL; }
            set { useSSL = value; }
        }

        private bool gateWayIs = false;
        /// <summary>
        /// 是否是网关协议，如果是网关，则在实例化CarryStatus类时，需要做网关规则判断
        /// </summary>
        public bool IsGateWay
        {
            get { return gateWayIs; }
            set { gateWayIs = value; }
        }

        /// <summary>
        /// The 3 is always replaced, because the only constructor takes timeOut.
        /// </summary>
        private int timeOut = 3;
        /// <summary>
        /// 超时时间，只是在IsGateWay为true时有效，秒为单位
        /// </summary>
        public int TimeOut
        {
            get { return timeOut; }
            set { timeOut = value; }
        }
        /// <summary>
        /// gateWayIs is optional and defaults to false.
        /// </summary>
        public ListenConfig(bool useSSL,int timeOut,bool gateWayIs=false)
        {
            this.UseSSL = useSSL;
            this.IsGateWay = gateWayIs;
            this.TimeOut = timeOut;
        }
    }
}
