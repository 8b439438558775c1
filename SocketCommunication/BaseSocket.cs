/*
 * Sends single UDP datagrams to a fixed server and reports each outcome through the data-receive
 * event, on top of a base that can watch a connection for idleness. The base constructor records
 * the current time and starts a thread that checks once per second and raises the free-timeout
 * event when ForceExitFlag is set or more than para_timeout seconds have passed since
 * lastBusyTicks. The UDP client stops that loop. On each send it opens a socket, sends, raises a
 * DataInfo with ResultCode 0 after a successful send or 1 on failure, and closes the socket again
 * before returning.
 */
using System;
using System.Net;
using System.Threading;
using BRILALIN.Diagnosis;
using System.Net.Sockets;


namespace SocketCommunication
{
    /// <summary>
    /// SOCKET 基类
    /// </summary>
    public class BaseSocket
    {
        #region 属性事件
        public bool loopCheck = true;//空闲检测线程
        private long nowTick = 0;//_now tick
        /// <summary>
        /// Seconds; idleSccketCheck turns this into 100-nanosecond ticks before comparing.
        /// </summary>
        protected int para_timeout = 6;//空闲检测的超时时间
        protected Socket m_socket;
        protected int m_size;
        protected int rec_index;//子线程中的缓存递增
        protected byte[] m_buff;
        public bool ForceExitFlag = false;

        public delegate void OnSoceketDataReceiveHandler(DataInfo mdinfo);
        public delegate void OnSoceketDisConnectHandler(ChildrenSocket msocket);
        public delegate void OnSoceketFreeTimeoutHandler(BaseSocket msocket);
        public event OnSoceketDisConnectHandler OnSoceketDisConnect;
        public event OnSoceketDataReceiveHandler OnSoceketDataReceive;
        public event OnSoceketFreeTimeoutHandler OnSoceketFreeTimeout;

        /// <summary>
        /// The null test keeps a raise with no subscribers from throwing.
        /// </summary>
        public void OnSoceketFreeTimeoutHandlerFire(BaseSocket msocket)
        {
            if (OnSoceketFreeTimeout != null)
                OnSoceketFreeTimeout(msocket);
        }

        public void OnSoceketDisConnectHandlerFire(ChildrenSocket msocket)
        {
            if (OnSoceketDisConnect != null)
                OnSoceketDisConnect(msocket);
        }

        public void OnSoceketDataReceiveHandlerFire(DataInfo mdinfo)
        {
            if (OnSoceketDataReceive != null)
                OnSoceketDataReceive(mdinfo);
        }
        #endregion

        public string strRemoteEndPoint;
        #region 构造函数
        public BaseSocket()
        {
            //空闲socket检测
            lastBusyTicks = DateTime.Now.Ticks;
            // The thread starts before any derived constructor body runs, so values a subclass
            // sets there are written while the check loop may already be running.
            Thread checkFreeSocket = new Thread(new ThreadStart(idleSccketCheck));
            checkFreeSocket.Start();
        }

        ~BaseSocket()
        {
            // Clearing the flag ends the check loop at its next test.
            loopCheck = false;
        }
        #endregion

        #region 检查未使用的socket 数据处理
        /// <summary>
        /// 空闲超时检查
        /// </summary>
        protected void idleSccketCheck()
        {
            try
            {
                while (loopCheck)
                {
                    this.nowTick = DateTime.Now.Ticks;
                    // With para_timeout 6 the limit is 6 * 1000 * 10000 = 60,000,000 ticks, which
                    // is 6 seconds. Nothing in this loop resets lastBusyTicks, so once the limit
                    // is passed the event is raised again on every one-second pass.
                    if (ForceExitFlag || ((nowTick - lastBusyTicks) > (para_timeout * 1000 * 10000)))
                    {
                        OnSoceketFreeTimeoutHandlerFire(this);
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by an event handler, ends the loop for good.
                LogApp.Instance.logger.Error("when check timeout of socket,hava an error :" + ex.Message);
            }
        }

        protected long lastBusyTicks;

        #region socket关闭
        protected void Close(Socket socket)
        {
            try
            {
                if (socket != null)
                {
                    // Shutdown is skipped for unconnected sockets, and Close runs either way.
                    if (socket.Connected)
                    {
                        socket.Shutdown(SocketShutdown.Both);
                    }
                    socket.Close();
                    socket = null;
                }
            }
            catch (Exception)
            {
                socket = null;
                LogApp.Instance.logger.Debug("when closing the fact socket,it have been closed.");
            }
        }
        #endregion

        #endregion
    }

     /// <summary>
    /// 子类U客户端
    /// </summary>
   public class ClientUdp : BaseSocket
    {
        public string serverIP;
        public int serverPort;
        #region 构造函数
        public ClientUdp(string mIP, int Port, int paraTimeout)
        {
            this.para_timeout = paraTimeout;
            this.serverIP = mIP;
            this.serverPort = Port;
            // The base constructor has already started the idle thread, and this makes its loop
            // stop at the next test.
            this.loopCheck = false;
        }
        #endregion

        #region 创建UDP规则
        private void UdpSocketOpen()
        {
            try
            {
                m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                IPEndPoint endpoint = new IPEndPoint(IPAddress.Parse(serverIP), serverPort);
                // Connect on a datagram socket sends nothing. It fixes the remote endpoint that
                // Send uses. A malformed serverIP makes IPAddress.Parse throw into the catch
                // below.
                m_socket.Connect(endpoint);
                LogApp.Instance.logger.Debug("success,Connect to :" + serverIP + ",port:" + serverPort);
            }
            catch (Exception ex)
            {
                // ResultCode 1 with null data reports that the socket could not be set up;
                // m_socket is closed and cleared so the caller skips sending.
                DataInfo mdata = new DataInfo(serverIP, serverPort, null, 0, 1);
                this.OnSoceketDataReceiveHandlerFire(mdata);
                CloseSelf();
                LogApp.Instance.logger.Error("fail,Connect to:" + serverIP + ",port:" + serverPort + "message:" + ex.Message);
            }
        }
        #endregion

        #region 收发控制
        public void UdpDataExchange(byte[] sendData)
        {
            int sendNum = 0;

            if (sendData == null)
            {
                return;
            }
            // The socket is opened lazily. If opening fails, m_socket stays null and the send
            // block is skipped.
            if (m_socket == null)
            {
                UdpSocketOpen();
            }
            if (m_socket != null)
            {
                try
                {
                    sendNum = m_socket.Send(sendData);
                    if (sendNum > 0)
                    {
                        DataInfo mdata = new DataInfo(serverIP, serverPort, null, 0, 0);
                        OnSoceketDataReceiveHandlerFire(mdata);
                        LogApp.Instance.logger.Debug("UDP send cmd length：" + sendNum);
                    }
                }
                catch (Exception ex)
                {
                    // If Send threw, sendNum is still 0. If a success handler threw, sendNum is
                    // positive and subscribers get ResultCode 1 after ResultCode 0.
                    if (sendNum == 0)
                        LogApp.Instance.logger.Error("UDP send cmd fail,length=0,error：" + ex.Message);
                    DataInfo mdata = new DataInfo(serverIP, serverPort, null, 0, 1);
                    OnSoceketDataReceiveHandlerFire(mdata);
                    this.CloseSelf();
                }
                finally
                {
                    // The socket is closed even after success, so every call reopens one. Calling
                    // CloseSelf twice is harmless because the second call sees null.
                    CloseSelf();
                }
            }
        }
        #endregion

        #region 关闭自己
        public void CloseSelf()
        {
            Close(m_socket);
            // Close only clears its own parameter, so the field must be cleared here for the next
            // exchange to reopen.
            m_socket = null;
        }
        #endregion
    }
   
 
}
