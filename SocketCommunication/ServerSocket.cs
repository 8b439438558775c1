/*
 * Runs a TCP listener on a chosen port and keeps one ChildrenSocket per accepted peer in
 * socket_list, keyed by its remote endpoint string; on request it also opens outgoing TCP and UDP
 * exchanges. OpenServerListening starts an accept thread (ConnetAccept) and a thread that logs the
 * connection count every second. Each accepted socket goes through createFactChennal, which wires
 * its events and starts its receive loop. Peer data surfaces as OnSoceketConnect, replies from
 * outgoing exchanges as OnCmdResponse, and removals as OnSoceketDisConnect. Static locks guard
 * both lists.
 */
using System;
using NLog;
using System.Linq;
using System.Net;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using BRILALIN.Diagnosis;
namespace SocketCommunication
{
    /// <summary>
    /// 服务器端功能
    ///    1:打开服务器侦听
    ///    2:作为Server时响应的其他1端的传递数据（当有数据时ClientSocket负责此部分的实现）
    /// </summary>
    public class ServerSocket
    {
        /// <summary>
        /// Used only for its name: the constructor stores its ToString() as currentSvrName, which
        /// appears in log lines.
        /// </summary>
        public enum ServiceName
        {
            BedDataServeice,
            DownDataService,
            StatService,
        } 
        /// <summary>
        /// Raised for each chunk received on an accepted connection, via
        /// mysocket_OnSoceketDataReceive.
        /// </summary>
        public delegate void OnSoceketConnectHandler(DataInfo mdinfo);// 当侦听到传入的数据报文时触发事件
        public event OnSoceketConnectHandler OnSoceketConnect;

        /// <summary>
        /// Handlers run synchronously on the thread that raised the socket event.
        /// </summary>
        public void OnSoceketConnectHandlerFire(DataInfo mdinfo)
        {
            if (OnSoceketConnect != null)
            {
                OnSoceketConnect(mdinfo);
            }
        }
        /// <summary>
        /// Carries the endpoint string of a removed connection. It is raised by explicit stops,
        /// idle timeouts and peer disconnects.
        /// </summary>
        public delegate void OnSoceketDisConnectHandler(string socketIP);
        public event OnSoceketDisConnectHandler OnSoceketDisConnect;

        public void OnSoceketDisConnectHandlerFire(string socketIP)
        {
            if (OnSoceketDisConnect != null)
            {
                OnSoceketDisConnect(socketIP);
            }
        }
        /// <summary>
        /// Receives both data and failure reports from outgoing TCP and UDP exchanges; a failed
        /// ClientSocket connect also arrives here.
        /// </summary>
        public delegate void OnCmdResponseHandler(DataInfo mdinfo);
        public event OnCmdResponseHandler OnCmdResponse;

        public void OnCmdResponseHandlerFire(DataInfo mdinfo)
        {
            if (OnCmdResponse != null)
            {
                OnCmdResponse(mdinfo);
            }
        }

        /// <summary>
        /// Set by OpenServerListening, and closed and nulled by StopAllConnects; ConnetAccept
        /// checks it on every pass.
        /// </summary>
        private Socket m_socket_listen = null;

        /// <summary>
        /// 超时时间
        /// </summary>
        public int freeTimeout = 6;
        //主监听端口
        public int m_boss_port = 9000;
        //退出点的次级别连接维护
        private bool stopChecklist = false;

        /// <summary>
        /// Text of the bound local endpoint, kept only for log lines.
        /// </summary>
        private string currentBind = "";
        //当前的服务名
        public string currentSvrName = "server1";
        /// <summary>
        /// 缓存所有的传入的Socekt对象
        /// </summary>
        private List<ChildrenSocket> socket_list;
        //缓存所有的主动请求连接的Socekt对象
        private List<ClientSocket> fileConect_list; 
        //监听传入的连接
        private Thread mainListenThead = null;
        /// <summary>
        /// Keeps ConnetAccept looping. OpenServerListening sets it to true before starting the
        /// thread, and StopAllConnects sets it to false.
        /// </summary>
        private bool mainLooplisten = true;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="nameService">当前的服务名</param>
        public ServerSocket(ServiceName nameService)
        {
            this.currentSvrName = nameService.ToString();
            socket_list = new List<ChildrenSocket>();
            fileConect_list = new List<ClientSocket>();
        }
        /// <summary>
        /// 重置发送的端口，重新侦听
        /// </summary>
        /// <param name="Liten_port"></param>
        public void ResetServerListening(int Liten_port)
        {
            //关闭所有的连接
            StopAllConnects();
            //给线程一点机会把数据处理完
            Thread.Sleep(1500);
            //dispost 子线程
            stopChecklist = false;
            // stopChecklist was set true by StopAllConnects. It is reset on the line above so the
            // count thread started by OpenServerListening keeps running.
            mainLooplisten = false;
            // Opens a new listener on the given port, with its own accept thread and count thread.
            OpenServerListening(Liten_port);
        }
        //析构函数
        ~ServerSocket()
        {
            stopChecklist = false;
            mainLooplisten = false;
        }

        /// <summary>
        /// 有超时时间的侦听方式
        /// </summary>
        /// <param name="Liten_port"></param>
        /// <param name="timeoutL"></param>
        public void OpenServerListening(int Liten_port,int timeoutL)
        {
            // Set before listening starts, so every connection accepted afterwards is created with
            // this timeout.
            this.freeTimeout = timeoutL;
            this.OpenServerListening(Liten_port);
        }
        /// <summary>
        /// 打开本地的端口,等待客户端的连接
        /// </summary>
        public void OpenServerListening(int Liten_port)
        {
            //切换全局变量，实例可以多用
            try
            {
                this.m_boss_port = Liten_port;
                System.Net.IPHostEntry ipHostEntry = System.Net.Dns.Resolve(System.Net.Dns.GetHostName());//ip地址对应的实例 
                // IPAddress.Any binds the port on every local IPv4 interface.
                System.Net.IPAddress localIP = System.Net.IPAddress.Any;
                this.m_socket_listen = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                System.Net.IPEndPoint localEP = new System.Net.IPEndPoint(localIP, this.m_boss_port);
                this.m_socket_listen.Bind(localEP);
                // Allows a backlog of up to 100 pending connections waiting for ConnetAccept.
                this.m_socket_listen.Listen(100);
                this.mainLooplisten = true;
                // Each successful call starts its own accept thread and count thread. A bind
                // failure is caught below, and then neither thread starts.
                this.mainListenThead = new Thread(new ThreadStart(ConnetAccept));
                mainListenThead.Start();
                currentBind = localEP.ToString();
                LogApp.Instance.logger.Debug(currentSvrName + " Start listening at: " + currentBind);
                //开始监听第二级别的连接
                Thread stateCheck = new Thread(new ThreadStart(printSocket_list));
                stateCheck.Start();

            }
            catch (Exception er)
            {
                LogApp.Instance.logger.Error("An error occured in start listening:" + er.Message);
            }
        }
        /// <summary>
        /// 向固定ip 连接的机器发送CMD
        /// </summary>
        /// <param name="strEndPoint"></param>
        /// <param name="sendCmd"></param>
        public void SendCmdFixIPmachine_SelfConnect(string strEndPoint, string sendCmd)
        {
            // Checks only that the endpoint contains a colon, as in host:port, the form
            // RemoteEndPoint.ToString() gives for IPv4 peers. A null command passes this check,
            // fails in GetBytes, and the catch logs it.
            if (string.IsNullOrEmpty(strEndPoint) || strEndPoint.IndexOf(":") < 0 || sendCmd == "")
            {
                LogApp.Instance.logger.Debug("The paras of CMD send are not right,don't  deal it. ");
            }
            else
            {
                try
                {
                    //将CMD字符串转换为字节流
                    Byte[] byteCMD = Encoding.Default.GetBytes(sendCmd);
                    // The bytes come from Encoding.Default, so the peer must decode the text with
                    // that same encoding.
                    SendCmdFixIPmachine_SelfConnect(strEndPoint, byteCMD);
                }
                catch (Exception er)
                {
                    LogApp.Instance.logger.Error("An error occured in send CMD:" + er.Message);
                }
            }

        }
        /// <summary>
        /// 向固定ip 连接的机器发送CMD
        /// </summary>
        /// <param name="strEndPoint"></param>
        /// <param name="sendCmd"></param>
        public void SendCmdFixIPmachine_SelfConnect(string strEndPoint, byte[] sendCmd)
        {
            try
            {
                if (string.IsNullOrEmpty(strEndPoint) || strEndPoint.IndexOf(":") < 0 || sendCmd == null || sendCmd.Length == 0)
                {
                    LogApp.Instance.logger.Debug("The paras of CMD send are not right,don't  deal it.");
                    return;
                }
                //查询机械臂2，多连接结构下
                if (this.socket_list != null && this.socket_list.Count > 0)
                {
                    ChildrenSocket activeSocket = null;
                    lock (socket_listLock)
                    {
                        // Matches the exact endpoint string stored at accept time, and the first
                        // match wins. When nothing matches, nothing is sent and nothing is logged.
                        activeSocket = (from c in this.socket_list where c.strRemoteEndPoint == strEndPoint select c).FirstOrDefault();
                    }
                    if (activeSocket != null)
                    {
                        // The send is handed to the ChildrenSocket and runs outside the list lock.
                        activeSocket.BeginSendCMD(sendCmd);
                    }
                    else
                    {
                    }
                }

            }
            catch (Exception er)
            {
                LogApp.Instance.logger.Error("Stoping connnect " + strEndPoint + ",An error occured:" + er.Message);
            }
        }

        /// <summary>
        /// 关闭新连接的保持请求连接
        /// </summary>
        /// <param name="strEndPoint"></param>是否要用户关闭
        public void StopFixIPmachine(string strEndPoint)
        {
            if (string.IsNullOrEmpty(strEndPoint) || strEndPoint.IndexOf(":") < 0)
            {
                LogApp.Instance.logger.Debug("The paras of stop fix machine are not right,don't deal it。");
            }
            else
            {
                try
                {
                    //查询机械臂2，多连接结构下
                    if (this.socket_list != null && this.socket_list.Count > 0)
                    {
                        ChildrenSocket childSocket = null;
                        lock (socket_listLock)
                        {
                            childSocket = (from c in this.socket_list where c.strRemoteEndPoint == strEndPoint select c).FirstOrDefault();
                        }
                        if (childSocket != null)
                        {
                            //记录远端机械臂的ip
                            String strEnd = childSocket.strRemoteEndPoint;
                            // Both flags are cleared before CloseSelf. The entry is then removed,
                            // and the disconnect event fires with the endpoint saved beforehand.
                            childSocket.loopCheck = false;
                            childSocket.ForceExitFlag = true;
                            childSocket.CloseSelf();
                            removeSocket(childSocket);
                            OnSoceketDisConnectHandlerFire(strEnd);
                            childSocket = null;
                        }
                        else
                        {
                            // An unknown endpoint is logged here; an empty list returns without
                            // any log.
                            LogApp.Instance.logger.Error("want to stop not exit device,paras=" + strEndPoint);
                        }
                    }
                }
                catch (Exception er)
                {
                    LogApp.Instance.logger.Error("Stoping Connect " + strEndPoint + ",an error occured:" + er.Message);
                }
            }
        }
        /// <summary>
        /// 关闭所有侦听使用的连接
        /// </summary>
        public void StopAllConnects()
        {
            //先停止自己的监听
            stopChecklist = true;
            // The flags are cleared first, so ConnetAccept does not call Accept again once the
            // listener is closed, and the count thread ends after its next sleep.
            mainLooplisten = false;
            try
            {
                if (m_socket_listen != null)
                {
                    // Closing the listener interrupts a blocking Accept on the accept thread, and
                    // ConnetAccept catches the resulting exception.
                    m_socket_listen.Close();
                    m_socket_listen = null;
                }
                // Only accepted connections are closed here; outgoing ClientSocket connections in
                // fileConect_list stay open.
                if (socket_list.Count > 0)
                {
                    lock (socket_listLock)
                    {
                        foreach (ChildrenSocket csocket in socket_list)
                        {
                            if (csocket != null)
                            { 
                                csocket.loopCheck = false;
                                csocket.ForceExitFlag = true;
                                csocket.CloseSelf();
                            }
                        }
                        // Cleared without raising OnSoceketDisConnect for the closed peers.
                        socket_list.Clear();
                    }
                }
            }
            catch (Exception er)
            {
                LogApp.Instance.logger.Error("The error of this style don't need to deal with id,message:" + er.Message);
            }
        }
       /// <summary>
        /// 向某个指定IP/PORT的机器发送CMD ,数据处理返回用户
       /// </summary>
        /// <param name="servIP"></param>
       /// <param name="servPort"></param>
       /// <param name="strCMD"></param>
        public void SendCMDgetData_newConnect(string servIP, int servPort, string strCMD)
        {
            if (servIP == "" || servPort == 0 || strCMD == null || strCMD == "")
            {
                LogApp.Instance.logger.Debug("The paras of CMD send are not right,don't  deal with it");
            }
            else
            {
                try
                {
                    //将CMD字符串转换为字节流
                    Byte[] byteCMD = Encoding.Default.GetBytes(strCMD);
                    SendCMDgetData_newConnect(servIP, servPort, byteCMD);
                }
                catch (Exception er)
                {
                    LogApp.Instance.logger.Error("An error of send  cmd:" + er.Message);
                }
            }
        }
        //Tcp 注册处理类函数
        void clientSocket_OnSoceketDataReceive(DataInfo dataResult)
        {
            // Forwards both data chunks and failure reports (last DataInfo argument 1) from
            // outgoing TCP connections.
            OnCmdResponseHandlerFire(dataResult);
        }
        /// <summary>
        /// 向某个指定IP/PORT的机器发送CMD ,数据处理返回用户
        /// </summary>
        /// <param name="servIP"></param>
        /// <param name="servPort"></param>
        /// <param name="byteCMD"></param>
        public void SendCMDgetData_newConnect(string servIP, int servPort, byte[] byteCMD)
        {
            if (servIP == "" || servPort == 0 || byteCMD == null || byteCMD.Length == 0)
            {
                LogApp.Instance.logger.Debug("The paras of CMD send are not right,don't  deal it");
            }
            else
            {
                try
                {
                    // Each call makes a new ClientSocket, even for an address already in
                    // fileConect_list. removeFileCmd_newConnect later finds only the first one for
                    // that address.
                    ClientSocket clientSocket = new ClientSocket(servIP, servPort, this.freeTimeout);
                    clientSocket.OnSoceketDataReceive += new BaseSocket.OnSoceketDataReceiveHandler(clientSocket_OnSoceketDataReceive);
                    clientSocket.OnSoceketFreeTimeout += clientSocket_OnSoceketFreeTimeout;
                    // Stored before DataExchange, so the entry exists even when the connect fails,
                    // and the idle timeout or removeFileCmd_newConnect can still close and drop
                    // it.
                    AddFileSocket(clientSocket);
                    //数据交换在内部
                    clientSocket.DataExchange(byteCMD);
                }
                catch (Exception er)
                {
                    LogApp.Instance.logger.Error("An error of send cmd:" + er.Message);
                }
            }
        }
        /// <summary>
        ///  将UDP（byte[])命令发送至目标机器
        /// </summary>
        /// <param name="servIP"></param>
        /// <param name="servPort"></param>
        /// <param name="strCMD"></param>
        public void SendUDPCMDgetData_newConnect(string servIP, int servPort, string strCMD)
        {
            if (servIP == "" || servPort == 0 || strCMD == null || strCMD == "")
            {
                LogApp.Instance.logger.Debug("The paras of CMD which will send in UDP are not right,don't  deal it");
            }
            else
            {
                try
                {
                    //将CMD字符串转换为字节流
                    Byte[] byteCMD = Encoding.Default.GetBytes(strCMD);
                    SendUDPCMDgetData_newConnect(servIP, servPort, byteCMD);
                }
                catch (Exception er)
                {
                    LogApp.Instance.logger.Error("An error of send UDP cmd:" + er.Message);
                }
            }
        }
        /// <summary>
        /// 将UDP（byte[])命令发送至目标机器
        /// </summary>
        /// <param name="servIP"></param>
        /// <param name="servPort"></param>
        /// <param name="byteCMD"></param>
        public void SendUDPCMDgetData_newConnect(string servIP, int servPort, byte[] byteCMD)
        {
            if (servIP == "" || servPort == 0 || byteCMD == null || byteCMD.Length == 0)
            {
                LogApp.Instance.logger.Debug("The paras of CMD which will send in UDP are not right,don't  deal it");
            }
            else
            {
                try
                {
                    // Unlike the TCP path, the UDP client is not kept in any list. Its reply
                    // reaches OnCmdResponse only through the handler wired below.
                    ClientUdp clientUdp = new ClientUdp(servIP, servPort, this.freeTimeout);
                    clientUdp.OnSoceketDataReceive += new BaseSocket.OnSoceketDataReceiveHandler(udpSocket_OnSoceketDataReceive);
                    //数据交换内部函数
                    clientUdp.UdpDataExchange(byteCMD);
                    clientUdp = null;
                }
                catch (Exception er)
                {
                    LogApp.Instance.logger.Error("An error of send UDP cmd:" + er.Message);
                }
            }

        }
        //接收Udp返回的请求
        void udpSocket_OnSoceketDataReceive(DataInfo mdinfo)
        {
            OnCmdResponseHandlerFire(mdinfo);
        }
        /// <summary>
        /// 超时的处理
        /// </summary>
        /// <param name="msocket"></param>
        void clientSocket_OnSoceketFreeTimeout(BaseSocket msocket)
        {
            try
            {
                // The cast throws for any other BaseSocket type, and the catch logs it.
                ClientSocket clsocekt = (ClientSocket)msocket;
                //标志退出
                clsocekt.loopCheck = false;
                //移除循环
                // This connection itself: another one to the same ip and port may still be in use.
                clsocekt.CloseSelf();
                lock (fileConectLock)
                {
                    // Removal uses reference equality, so only this instance leaves the list.
                    fileConect_list.Remove(clsocekt);
                }
                OnSoceketDisConnectHandlerFire(clsocekt.strRemoteEndPoint);
                clsocekt = null;
            }
            catch (Exception er)
            {
                LogApp.Instance.logger.Error("when notify the message ---Send cmd hava been timeout,occured an error:" + er.Message);
            }
        }
        //打印当前的线程池中的数据
        void printSocket_list()
        {
            try
            {
                // Loops until StopAllConnects sets stopChecklist, reading the count once per
                // second.
                while (!stopChecklist)
                {
                    Thread.Sleep(1000);
                    int nCount = socket_list.Count;
                    LogApp.Instance.logger.Debug(currentSvrName + " service having  connnects of " + nCount);
                }
                LogApp.Instance.logger.Debug("stop check the number of connects");
            }
            catch (Exception er)
            {
                LogApp.Instance.logger.Error(er);
            }
        }
        /// <summary>
        /// 建立连接,并侦听MSGID,当侦听到信息后,传递出去,并建立[MSGID]Socket服务
        /// 此Socket反馈ereoyi数据并接收其他对方发送来的数据,同时可以发送数据到对方
        /// </summary>
        private void ConnetAccept()
        {
            Socket acceptedclient;
            String clientInfo;
            while (mainLooplisten)
            {
                try
                {
                    if (m_socket_listen != null && m_socket_listen.IsBound)
                    {
                        acceptedclient = null;
                        // Blocks until a peer connects or the listener is closed.
                        acceptedclient = m_socket_listen.Accept();
                        if (acceptedclient != null && acceptedclient.Connected)
                        {
                            // CreateLock is static, so channel creation is serialized across every
                            // ServerSocket instance.
                            lock (CreateLock)
                            {
                                // This endpoint string becomes the key that
                                // SendCmdFixIPmachine_SelfConnect and StopFixIPmachine later look
                                // up.
                                clientInfo = acceptedclient.RemoteEndPoint.ToString();
                                LogApp.Instance.logger.Info(clientInfo + " Connecting," + currentSvrName + " procedure ......");
                                createFactChennal(acceptedclient, clientInfo);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends only this accept; the loop ends once mainLooplisten is
                    // cleared, as StopAllConnects does before it closes the listener.
                    if (ex.Message.IndexOf("WSACancelBlockingCall") < 0)
                    {
                        // The message raised when the listener is closed during a blocking Accept
                        // is left out of the log.
                        LogApp.Instance.logger.Error("Accept fail.error message is:" + ex.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Asynchronous accept path. Each completion in AsyncCallbackAccept builds a channel and
        /// calls this again, so one accept stays pending at a time.
        /// </summary>
        private void BeginAccept()
        {
            try
            {
                if (this.m_socket_listen != null && this.m_socket_listen.IsBound)
                {
                    this.m_socket_listen.BeginAccept(new AsyncCallback(AsyncCallbackAccept), m_socket_listen);
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error("BeginAccept fail.error message is:" + ex.Message);
            }
        }

        private void AsyncCallbackAccept(IAsyncResult ar)
        {
            Socket socket = null;
            string clientinfo = "";
            try
            {
                if (this.m_socket_listen != null && this.m_socket_listen.IsBound && ar.IsCompleted)
                {
                    try
                    {
                        // A closed listener makes EndAccept throw ObjectDisposedException, which
                        // is logged and leaves socket null.
                        socket = m_socket_listen.EndAccept(ar);
                        if (socket != null)
                        {
                            clientinfo = socket.RemoteEndPoint.ToString();
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                        LogApp.Instance.logger.Error("Accept server children connect for relogin fail.");
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error("Accept server children connect for relogin fail." + ex.Message);
            }

            ////create fact channel
            if (socket != null && socket.Connected)
            {
                createFactChennal(socket, clientinfo);
            }
            ////relogin
            BeginAccept();
        }
        private void createFactChennal(Socket socket, string clientinfo)
        {
            ChildrenSocket cSocket = null;
            try
            {
                if (socket != null && socket.Connected)
                {
                    // The ChildrenSocket takes over the accepted socket. All three events are
                    // wired before it is stored and before its receive loop starts.
                    cSocket = new ChildrenSocket(socket, this.freeTimeout);
                    cSocket.OnSoceketDataReceive += new BaseSocket.OnSoceketDataReceiveHandler(mysocket_OnSoceketDataReceive);
                    cSocket.OnSoceketDisConnect += new BaseSocket.OnSoceketDisConnectHandler(mysocket_OnSoceketDisConnect);
                    cSocket.OnSoceketFreeTimeout += new BaseSocket.OnSoceketFreeTimeoutHandler(mysocket_OnSoceketFreeTimeout);
                    LogApp.Instance.logger.Debug("from " + this.currentBind + " create connect for a remote machine:" + clientinfo);
                    cSocket.strRemoteEndPoint = clientinfo;
                    // AddSocket skips the store when the endpoint is already listed, but receiving
                    // still starts below.
                    AddSocket(cSocket);
                    cSocket.BeginReceive();
                }
            }
            catch (Exception er)
            {
                if (cSocket != null)
                {
                    // On failure the connection is stopped by endpoint through StopFixIPmachine,
                    // which closes and removes the listed entry with that endpoint and raises
                    // OnSoceketDisConnect.
                    cSocket.loopCheck = false;
                    cSocket.ForceExitFlag = true;
                    StopFixIPmachine(cSocket.strRemoteEndPoint);
                }
                LogApp.Instance.logger.Error("when createFactChennal,there having an error:" + er.Message);
            }
        }
        void mysocket_OnSoceketFreeTimeout(BaseSocket msocket)
        {
            // The idle timeout goes through StopFixIPmachine, which closes the socket, removes it
            // from socket_list and raises OnSoceketDisConnect.
            msocket.loopCheck = false;
            //双次关闭
            StopFixIPmachine(msocket.strRemoteEndPoint);
            msocket = null;
        }
        private void removeSocket(ChildrenSocket msocket)
        {
            try
            {
                // An empty list skips both the removal and its log line.
                if (socket_list != null && socket_list.Count > 0)
                {
                    //锁定列表
                    lock (socket_listLock)
                    {
                        socket_list.Remove(msocket);
                    }
                    LogApp.Instance.logger.Debug("Remove the connect which ip=" + msocket.strRemoteEndPoint);
                }
            }
            catch (Exception er)
            {
                LogApp.Instance.logger.Error("Remove the connect occurred error:" + er.Message);
            }
        }
        /// <summary>
        /// 保存用户请求连接
        /// </summary>
        /// <param name="msocket"></param>
        private void AddFileSocket(ClientSocket msocket)
        {
            try
            {
                if (fileConect_list != null)
                {
                    lock (fileConectLock)
                    {
                        fileConect_list.Add(msocket);
                    }
                    LogApp.Instance.logger.Debug("Save the connect which ip=" + msocket.serverIP + ":" + msocket.serverPort);
                }
            }
            catch (Exception er)
            {
                LogApp.Instance.logger.Error("An error occurred when Saveing the connect :" + er.Message);
            }
        }
        /// <summary>
        /// 关闭方式的第2级别数据
        /// </summary>
        /// <param name="servIP"></param>
        /// <param name="servPort"></param>
        public void removeFileCmd_newConnect(string servIP, int servPort)
        {
            if (servIP == "" || servPort == 0)
            {
                LogApp.Instance.logger.Debug("The paras of stop connect are not right。");
            }
            else
            {
                try
                {
                    if (fileConect_list != null && fileConect_list.Count > 0)
                    {
                        ClientSocket cs_socket = null;
                        lock (fileConectLock)
                        {
                            // Takes the first outgoing connection that matches both IP and port;
                            // any later duplicates stay listed.
                            cs_socket = (from c in fileConect_list where c.serverIP == servIP && c.serverPort == servPort select c).FirstOrDefault<ClientSocket>();
                        }
                        if (cs_socket != null)
                        {
                            //记录ip
                            String strIP = cs_socket.strRemoteEndPoint;
                            // Closed outside the lock, then removed under it, then announced with
                            // the endpoint saved above.
                            cs_socket.CloseSelf();
                            //删除此对象
                            lock (fileConectLock)
                            {
                                fileConect_list.Remove(cs_socket);
                            }
                            OnSoceketDisConnectHandlerFire(strIP);
                            cs_socket = null;
                        }
                        else
                        {
                        }
                    }
                }
                catch (Exception er)
                {
                    LogApp.Instance.logger.Error("Stopping connect of " + servIP + ":" + servPort + ",an error is:" + er.Message);
                }
            }
        }
        /// <summary>
        /// 第2级别的管理，必要管理
        /// </summary>
        /// <param name="msocket"></param>
        private void AddSocket(ChildrenSocket msocket)
        {
            try
            {
                if (socket_list != null)
                {
                    lock (socket_listLock)
                    {
                        //1: 查询 是否存在以前的记录信息
                        String strEndPoint = msocket.strRemoteEndPoint;
                        // The duplicate check runs under the same lock as the add, so two threads
                        // cannot both insert the same endpoint.
                        ChildrenSocket cs_socket = (from c in socket_list where c.strRemoteEndPoint == strEndPoint select c).FirstOrDefault<ChildrenSocket>();
                        //2:如果不连接则增加新的记录
                        if (cs_socket == null)
                        {
                            socket_list.Add(msocket);
                        }
                    }
                    LogApp.Instance.logger.Debug("Saveing connect from " + currentBind + ",the connect ip info=" + msocket.strRemoteEndPoint);
                }
            }
            catch (Exception er)
            {
                LogApp.Instance.logger.Error("An error occurred when Saving the connect :" + er.Message);
            }
        }
        void mysocket_OnSoceketDisConnect(ChildrenSocket msocket)
        {
            //移除某个异常的SOCKET出去 ,已经在内部终止连接
            OnSoceketDisConnectHandlerFire(msocket.strRemoteEndPoint);
            // Removal comes after the event, so a handler still finds the entry in socket_list.
            removeSocket(msocket);
        }
        void mysocket_OnSoceketDataReceive(DataInfo mdinfo)
        {
            //连接里面的数据流
            LogApp.Instance.logger.Debug(currentSvrName + " post data from  :" + mdinfo.ClientIP + " ,length=" + mdinfo.Original_Buff.Length);
            // After the chunk length is logged, the DataInfo is passed unchanged to
            // OnSoceketConnect subscribers.
            OnSoceketConnectHandlerFire(mdinfo);
        }
        #region 自由锁对象

        /// <summary>
        /// These locks are static, so every ServerSocket instance shares them even though each
        /// instance has its own lists.
        /// </summary>
        private static readonly object socket_listLock = new object();
        private static readonly object fileConectLock = new object();
        private static readonly object CreateLock = new object();

        #endregion
    }
}
