using System;

namespace SocketCommunication
{
    /// <summary>
    /// Describes one packet or send result; ClientIP holds the device address when receiving and
    /// the server address when sending.
    /// </summary>
    public  class DataInfo
    {
        public string ClientIP;

        public byte[] Original_Buff;

        public int DataIndex;
        public DateTime mdate;
        public int ResultCode;

        /// <summary>
        /// 创建一个收发的信息描述IP byte
        /// </summary>
        /// <param name="clientIP">服务器IP外来的天线IP，接收的时候为天线IP 发送的 对应服务器ip</param>
        /// <param name="bytes"></param>
        /// <param name="index"></param>
        public DataInfo(string clientIP, byte[] bytes, int index)
        {
            this.ClientIP = clientIP;
            this.Original_Buff = bytes;
            this.DataIndex = index;
            // mdate is local time at construction, not when the bytes hit the wire. ResultCode
            // stays 0 here.
            this.mdate = DateTime.Now;
        }
  
       /// <summary>
        /// 创建一个收发的信息描述IP byte
       /// </summary>
        /// <param name="clientIP"></param>
        /// <param name="port"></param>
        /// <param name="bytes"></param>
        /// <param name="index"></param>
        /// <param name="resultCode">0为成功 -1为超时  非零为错误标识 1远程端断开或者连接不能建立</param>
        public DataInfo(string clientIP,int port, byte[] bytes, int index,int resultCode)
        {
            this.ClientIP =clientIP+":"+port;
            this.Original_Buff = bytes;
            this.ResultCode = resultCode;
            this.mdate = DateTime.Now;
            this.DataIndex = index;
        }

        public DataInfo()
        {
        }
    }
}
