/*
 * Receives UDP datagrams from monitors on one port and routes each to a per-IP ZentevikClient,
 * creating and initialising that client on first contact. The receive callback, the client event
 * handlers and a heartbeat thread all touch the clients dictionary under clientLock. Every
 * outgoing command takes a fresh serial from getSerail. The heartbeat thread pings online clients
 * every 10 seconds and removes those idle for longer than 6 seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using NLogAPP;

namespace AlbeFen
{
    /// <summary>
    /// Accepts UDP datagrams from the monitors, keeps one ZentevikClient per monitor IP, and sends
    /// heartbeats on a background thread.
    /// </summary>
    public class ZentevikServer
    {
        /// <summary>
        /// Static, so the sequence is shared by every server instance in the process.
        /// </summary>
        private static Int32 serail = 1;
        private static readonly object serailLock = new object();
        private readonly object clientLock = new object();
        private string serverIP = "";
        private Int32 serverPort = 5510;
        private DalvibexControl pcontrol = new DalvibexControl();
        ZentevikCRC pCRC = new ZentevikCRC();

        /// <summary>
        /// Keyed by bare IP without the port, so one monitor maps to one client whatever source
        /// port it uses.
        /// </summary>
        private Dictionary<string, ZentevikClient> clients;
        /// <summary>
        /// Touched only by the heartbeat thread. Keys are collected here because removing entries
        /// from clients while enumerating it would throw.
        /// </summary>
        private List<string> needRemoveList = new List<string>();//待移除clientlist
        private UdpClient uclient;

        #region 委托
        public delegate void ListenPortInfoDelegate(string server);

        /// <summary>
        /// 当前监听端口号
        /// </summary>
        public event ListenPortInfoDelegate ListenPortInfoHandler;

        public void ListenPortInfoFire(string server)
        {
            if (ListenPortInfoHandler != null)
                ListenPortInfoHandler(server);
        }

        /// <summary>
        /// 接收到的数据
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="data"></param>
        public delegate void BufferDataDelegate(string ip, byte[] data);
        public event BufferDataDelegate BufferDataHandler;
        public void BufferDataFire(string ip, byte[] data)
        {
            if (BufferDataHandler != null)
                BufferDataHandler(ip, data);
        }
        /// <summary>
        /// 获取全局流水号
        /// </summary>
        /// <returns></returns>
        public int getSerail()
        {
            // Called from the receive callback and from client events, so the increment is locked.
            // The first value returned is 2.
            lock (serailLock)
            {
                serail++;
                return serail;
            }
        }
        #endregion

        public ZentevikServer()
        {
            clients = new Dictionary<string, ZentevikClient>();
        }

        /// <summary>
        /// 添加一个新客戶端
        /// </summary>
        /// <param name="clientIP">客戶端IP地址</param>
        /// <param name="pc"></param>
        private void AddClient(string clientIP, ZentevikClient pc)
        {
            try
            {
                // Takes no lock here; its only caller, CreateClient, already holds clientLock. A
                // second add for the same IP is ignored.
                if (!clients.ContainsKey(clientIP))
                {
                    clients.Add(clientIP, pc);
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 移除客户端
        /// </summary>
        /// <param name="clientIP"></param>
        private void DeleteClient(string clientIP)
        {
            try
            {
                // Takes clientLock itself, so the heartbeat thread calls it only after leaving its
                // own locked loop. Unknown IPs are a no-op.
                lock (clientLock)
                {
                    if (clients.ContainsKey(clientIP))
                    {
                        clients[clientIP].RunLooping = false;
                        clients[clientIP] = null;
                        clients.Remove(clientIP);

                        NLogAPP.LogApp.Instance.logger.Info("remove client ip of " + clientIP);
                    }
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        public ZentevikClient getClientDevice(string clientIP)
        {
            lock (clientLock)
            {
                // Returns null for an IP with no client; callers must pass the bare IP, not
                // ip:port.
                if (clients.ContainsKey(clientIP))
                {
                    return clients[clientIP];
                }
            }
            return null;
        }

        public void StartListen(string svrIP, int svrPort, int DalvibexPort)
        {
            try
            {
                serverIP = svrIP;
                serverPort = svrPort;
                // The server binds to DalvibexPort on every interface. svrIP and svrPort are only
                // stored and handed to each new ZentevikClient.
                IPEndPoint ipe = new IPEndPoint(IPAddress.Any, DalvibexPort);//本机预使用的IP和端口  
                uclient = new UdpClient(ipe);

                ListenPortInfoFire(ipe.Address.ToString() + ":" + ipe.Port);
                // The bound endpoint is passed as async state so ReceiveCallback has an IPEndPoint
                // to hand to EndReceive.
                uclient.BeginReceive(new AsyncCallback(ReceiveCallback), ipe);

                // The heartbeat thread is a default foreground thread running an endless loop. A
                // second StartListen call would try to bind the port again and start another loop.
                Thread lifeTickThread = new Thread(LifeCheckLoop);
                lifeTickThread.Start();
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        private void LifeCheckLoop()
        {
            try
            {
                byte[] lifetick = this.BuildLifeTickMessage();
                // Any exception escapes the while loop to the outer catch, which ends heartbeats
                // and idle removal for good.
                while (true)
                {
                    // Count is read without the lock as an early check; the enumeration itself is
                    // locked so CreateClient cannot add an entry mid-loop.
                    if (clients.Count > 0)
                    {
                        lock (clientLock)
                        {
                            foreach (var c in clients)
                            {
                                if (c.Value.ClientOnlintState == true)
                                {
                                    c.Value.SendDataToClient(lifetick);
                                    // Ticks are 100 ns, so 60,000,000 is 6 seconds. An online
                                    // client whose lastBusyTicks is older than that at a 10-second
                                    // check is stopped, marked offline and queued for removal. The
                                    // heartbeat has already been sent to it.
                                    if (DateTime.Now.Ticks - c.Value.lastBusyTicks > 60000000L)
                                    {
                                        c.Value.RunLooping = false;
                                        c.Value.ClientOnlintState = false;
                                        needRemoveList.Add(c.Key);
                                    }
                                }
                            }
                        }
                    }
                    //remove
                    if (needRemoveList.Count > 0)
                    {
                        // Deleted after the locked enumeration has finished, since DeleteClient
                        // removes entries from clients.
                        foreach (var key in needRemoveList)
                        {
                            DeleteClient(key);
                        }
                    }
                    needRemoveList.Clear();
                    Thread.Sleep(10000);
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 创建生命询问信息
        /// </summary>
        /// <returns></returns>
        private byte[] BuildLifeTickMessage()
        {
            // Builds a 10-byte frame: byte 1 is 0x01, and bytes 6-7 stay zero, so the length field
            // at 2-3 becomes 0x00 0x04. The last two bytes get the CRC. This matches the length
            // rule in RealtData.DecocdeData, where 4 + 6 = 10. The frame is built once and reused
            // for every heartbeat.
            byte[] msg = new byte[10];
            try
            {
                msg[1] = 0x01;

                UInt16 TotalLength = (UInt16)((msg[6] * 256 + msg[7]) + 4);
                msg[3] = (byte)(TotalLength);
                msg[2] = (byte)(TotalLength >> 8);

                pCRC.ConCRC(ref msg, msg.Length - 2);
            }
            catch
            {
            }
            return msg;
        }

        /// <summary>
        /// 创建新客户端
        /// </summary>
        /// <param name="ipPortClient">ip+port</param>
        private void CreateClient(string ipPortClient, byte[] firstData)
        {
            try
            {
                lock (clientLock)
                {
                    // The key is the text before the first colon of the ip:port string.
                    string clientIP = ipPortClient.Split(':')[0];
                    //客户端从未开启线程
                    if (!string.IsNullOrEmpty(clientIP))
                    {
                        if (!clients.ContainsKey(clientIP))
                        {
                            // Order for a new IP: the first datagram is queued, both events are
                            // wired, and a query command and a bind each take their own serial.
                            // After 200 ms the device ID and name are set and the client is
                            // stored. clientLock is held throughout, including the sleep, so other
                            // receives and the heartbeat wait.
                            ZentevikClient pclient = new ZentevikClient(serverIP, serverPort);
                            pclient.EnQueueData(firstData);


                            pclient.HistoryDataHandler += new ZentevikClient.HistoryDataDelegate(pc_HistoryDataHandler);
                            pclient.PatientDataHandler += new ZentevikClient.PatientDataDelegate(pc_PatientDataHandler);

                            byte[] cmdbyte = pcontrol.QuerySerailStartIndex(getSerail());

                            pclient.initSocketForMonitor(clientIP, cmdbyte);
                            pclient.BindMonior(getSerail());

                            System.Threading.Thread.Sleep(200);

                            // The device ID is the last octet of the IPv4 address, so an address
                            // ending in 37 becomes device 37 named Bed37. A non-numeric part
                            // throws and the client is never added.
                            pclient.DeviceID = int.Parse(clientIP.Split('.')[3]);
                            pclient.SetMoniorID(getSerail(), "Bed" + pclient.DeviceID);

                            AddClient(clientIP, pclient);
                            NLogAPP.LogApp.Instance.logger.Info("***create new device " + clientIP);
                        }
                        else
                        {
                            ZentevikClient mypclient = clients[clientIP];
                            // For a known IP, data is queued only while the client is marked
                            // online; otherwise it is dropped with a log line. Datagrams of length
                            // 310 or 242 are queued without logging.
                            if (mypclient.ClientOnlintState == true)
                            {
                                mypclient.EnQueueData(firstData);
                                if ((firstData.Length != 310) && (firstData.Length != 242))
                                {
                                    NLogAPP.LogApp.Instance.logger.Info("***find out exist device online, add data " + firstData.Length);
                                }
                            }
                            else
                            {
                                NLogAPP.LogApp.Instance.logger.Info("*** device off online, abort data " + firstData.Length);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 病人历史数据查询回调事件
        /// </summary>
        /// <param name="startid"></param>
        /// <param name="endid"></param>
        private void pc_HistoryDataHandler(string ip, string startid, string endid)
        {
            try
            {
                // Looks up by bare IP and builds the query inside the lock, so a serial is used
                // only when the client exists. The query is sent with SendCmdData rather than
                // SendDataToClient.
                string clientIP = ip.Split(':')[0];
                lock (clientLock)
                {
                    if (clients.ContainsKey(clientIP))
                    {
                        byte[] patientBuff = pcontrol.makeQueryHistoryData(getSerail(), startid, endid);

                        NLogAPP.LogApp.Instance.logger.Info("startid=" + startid + " ,endid=" + endid);
                        clients[clientIP].SendCmdData(patientBuff);
                    }
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 查询病人后返回病人信息
        /// </summary>
        /// <param name="id">院内ID</param>
        /// <param name="name">病人姓名</param>
        private void pc_PatientDataHandler(string ip, string id, string name)
        {
            try
            {

                string clientIP = ip.Split(':')[0];
                // A local DalvibexControl builds the message before the lock is taken, so a serial
                // is consumed even if the client has since been removed.
                DalvibexControl pcontrol = new DalvibexControl();
                byte[] patientBuff = pcontrol.GetPatientSetBuff((uint)getSerail(), name, " ", id);//name
                lock (clientLock)
                {
                    if (clients.ContainsKey(clientIP))
                    {
                        clients[clientIP].SendDataToClient(patientBuff);
                    }
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 病人出院
        /// </summary>
        /// <param name="ipclient"></param>
        private void dischagePatient(string ipclient)
        {
            try
            {

                // Sends two messages about one second apart, each with its own serial, and checks
                // for the client again before the second. ipclient is used as the key directly, so
                // it must be the bare IP.
                DalvibexControl pcontrol = new DalvibexControl();
                byte[] dischagebuff = pcontrol.makeDischarge((uint)getSerail());

                lock (clientLock)
                {
                    if (clients.ContainsKey(ipclient))
                    {
                        clients[ipclient].SendDataToClient(dischagebuff);
                    }
                }
                Thread.Sleep(1000);
                dischagebuff = pcontrol.makeDischargeLink((uint)getSerail());
                lock (clientLock)
                {
                    if (clients.ContainsKey(ipclient))
                    {
                        clients[ipclient].SendDataToClient(dischagebuff);
                    }
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 开始异步接收数据
        /// </summary>
        /// <param name="ar"></param>
        public void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                // The first call gets the bound endpoint from StartListen. EndReceive then
                // replaces ipe with the sender's endpoint, and that endpoint is what gets passed
                // on to the next BeginReceive.
                IPEndPoint ipe = (IPEndPoint)ar.AsyncState;
                try
                {
                    //常规数据接收
                    Byte[] receiveBytes = uclient.EndReceive(ar, ref ipe);
                    // Datagrams are handled synchronously here, so the next receive is not posted
                    // until CreateClient returns, including the 200 ms wait for a new device.
                    CreateClient(ipe.ToString(), receiveBytes);
                }
                catch (Exception ex)
                {
                    NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
                }
                // Errors from receiving or handling one datagram are caught above, so this re-arm
                // still runs; if BeginReceive itself throws, reception stops.
                uclient.BeginReceive(new AsyncCallback(ReceiveCallback), ipe);
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }
    }
}
