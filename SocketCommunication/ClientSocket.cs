/*
 * Opens a TCP connection to one fixed server on first use, sends byte payloads over it, and
 * reports each received chunk and each failure through the receive event inherited from
 * BaseSocket. DataExchange is the entry point: when no socket is held it calls SocketOpen, which
 * connects and starts the receive loop, and then it sends synchronously. BeginReceive and
 * AsyncCallbackReceive re-arm each other until the peer closes or an error occurs. CloseSelf then
 * clears m_socket, so the next DataExchange connects again. The shared state is m_socket, the
 * buffer m_buff and the rec_index counter.
 */
using System;
using NLog;
using System.Net;
using System.Net.Sockets;
using BRILALIN.Diagnosis;
namespace SocketCommunication
{
    /// <summary>
    /// 客户端的Socket对象减死sock对象
    /// </summary>
    public class ClientSocket : BaseSocket
    {
        /// <summary>
        /// Must be a literal IP address, because SocketOpen passes it to IPAddress.Parse; a host
        /// name fails there and is reported as a connection failure.
        /// </summary>
        public string serverIP;
        public int serverPort;
        /// <summary>
        /// 基础初始化
        /// </summary>
        public ClientSocket(string mIP, int Port, int paraTimeout)
        {
            //赋值超时事件
            this.para_timeout = paraTimeout;
            this.serverIP = mIP;
            this.serverPort = Port;
            // 102400 bytes. One receive delivers at most this many, so a larger reply arrives over
            // several callbacks with consecutive indices.
            this.m_size = 1024 * 100;
            this.m_buff = new byte[m_size];
            // Numbers the received chunks: the first gets 0, the next 1, and so on. Only the
            // constructor resets it, so a reconnect continues the count.
            this.rec_index = 0;
        }
        /// <summary>
        /// 打开Client连接，连接到服务器
        /// </summary>
        private void SocketOpen()
        {

            //设置超时时间，如果存在，那么覆盖之前的状态
            int timeout = 30000;//30秒
            // Drops any earlier socket first, so a reopen never leaves two connections held by
            // this object.
            CloseSelf();
            this.m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Both timeouts are a fixed 30000 ms and do not use para_timeout.
            this.m_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, timeout);
            this.m_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, timeout);
            try
            {
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(this.serverIP), this.serverPort);
                this.m_socket.Connect(endPoint);
                LogApp.Instance.logger.Debug("connect to :" + this.serverIP + "succes,port:" + this.serverPort);
                // One receive loop per connection, started here; later exchanges only send.
                BeginReceive();
            }
            catch (Exception error)
            {
                // Failure report: no data, index 0 and 1 as the last argument, where a received
                // chunk carries 0.
                DataInfo datainfo = new DataInfo(this.serverIP, this.serverPort, null, 0, 1);
                OnSoceketDataReceiveHandlerFire(datainfo);
                // Closed and cleared, so DataExchange skips the send.
                CloseSelf();
                LogApp.Instance.logger.Error("connect to :" + this.serverIP + "fail,port:" + this.serverPort + "错误信息:" + error.Message);
            }
        }
        /// <summary>
        /// 数据双向交换(支持的分包导出交换)
        /// 核心功能函数
        /// </summary>
        /// <param name="sendData"></param>
        public void DataExchange(byte[] sendData)
        {
            int SendNumber = 0;
            // A null payload returns before any connection is attempted.
            if (sendData == null)
            {
                return;
            }
            if (this.m_socket == null)
            {
                // Connects lazily. When the connect fails, SocketOpen leaves m_socket null and the
                // check below skips the send.
                SocketOpen();
            }
            if (this.m_socket != null)
            {
                try
                {
                    // The send is synchronous and subject to the 30 s SendTimeout. The reply is
                    // read by the receive loop that SocketOpen started.
                    SendNumber = this.m_socket.Send(sendData);
                    //更改空闲时间，
                    if (SendNumber > 0)
                    {
                        lastBusyTicks = DateTime.Now.Ticks;
                    }
                }
                catch (Exception er)
                {
                    // SendNumber is still 0 when Send itself throws, so such failures are logged
                    // before the socket is closed.
                    if (SendNumber == 0)
                    {
                        LogApp.Instance.logger.Error("when send data having an error of ：" + er.Message);
                    }
                    CloseSelf();
                }
            }
        }
        /// <summary>
        /// 数据交换第2级别 
        /// </summary>
        private void BeginReceive()
        {
            if (this.m_socket == null || !this.m_socket.Connected)
            {
                return;
            }
            this.m_socket.BeginReceive(this.m_buff, 0, this.m_size, SocketFlags.None, new AsyncCallback(AsyncCallbackReceive), this);
        }

        private void AsyncCallbackReceive(IAsyncResult ar)
        {
            try
            {
                // If CloseSelf has already run, the callback returns without calling EndReceive
                // and the loop stops.
                if (this.m_socket == null || !this.m_socket.Connected)
                {
                    return;
                }
                // EndReceive returns the byte count of this chunk; 0 means the peer shut the
                // connection down.
                int length = this.m_socket.EndReceive(ar);
                if (length > 0)
                {
                    // Copied out because m_buff is handed to the next BeginReceive, which can
                    // overwrite it while subscribers still hold the data.
                    byte[] temData = new byte[length];
                    Buffer.BlockCopy(this.m_buff, 0, temData, 0, length);
                    //每发送一个数据包算一次,存入当前的时间,防止死机
                    lastBusyTicks = DateTime.Now.Ticks;
                    //客户端大于0-》标识为传来的数据
                    DataInfo datainfo = new DataInfo(serverIP, serverPort, temData, (this.rec_index++), 0);
                    OnSoceketDataReceiveHandlerFire(datainfo);
                }
                else
                {
                    // A graceful close by the peer is only logged and closed here; no failure
                    // event is raised.
                    LogApp.Instance.logger.Error("socket close success");
                    //关闭此链接
                    CloseSelf();
                    return;
                }
                //循环的监听回送的字符串
                BeginReceive();
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error("socket closing error:" + ex.Message);
                // Closed and cleared before the report, so a subscriber that sends again on it
                // connects anew instead of writing to the dropped socket.
                //错误关闭
                CloseSelf();
                DataInfo datainfo = new DataInfo(serverIP, serverPort, null, 0, 1);
                OnSoceketDataReceiveHandlerFire(datainfo);
            }

        }
        //关闭自己的发送对象
        public void CloseSelf()
        {
            Close(m_socket);
            // Cleared so that the next exchange connects again.
            m_socket = null;
        }

    }
}
