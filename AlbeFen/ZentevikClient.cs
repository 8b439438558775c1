/*
 * Bridges one monitor to a server. A UDP socket is opened toward the monitor and each datagram
 * received is copied into a locked queue. A thread started by the server-aware constructor drains
 * that queue every 250 ms and dispatches each packet by its header bytes to DalvibexDecodeCarry,
 * RealtData or MonitorInfoDecoder. Successfully decoded real-time records of one kind are
 * forwarded over a TCP link that is rebuilt on demand. Replies on that link are parsed into a
 * patient ID and name and raised through PatientDataHandler. The decode thread shares
 * currentPatientID and NextPatientID with OnlineFirstDataTransact, and initSocketForMonitor must
 * run before any UDP traffic is sent or received.
 */
using NLogAPP;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Threading;
using System.Net.Sockets;

namespace AlbeFen
{
    /// <summary>
    ///     customize one class for receiving the data manually 
    /// 
    ///  two clients needed for one DeviceId
    ///  one asyc received for get the live data ,
    ///  another client is for send one, respond message.
    /// 
    /// </summary>
    public class ZentevikClient
    {
        #region property

        /// <summary>
        /// Stays empty until the first successfully decoded d1 record, which
        /// OnlineFirstDataTransact uses to set it; the online bookkeeping therefore runs only for
        /// that first record.
        /// </summary>
        string currentPatientID = "";
        /// <summary>
        /// Set on the decode thread when NewPatientID yields a serial; the next successfully
        /// decoded d1 record is marked as a new patient and this is cleared again.
        /// </summary>
        string NextPatientID = "";

        /// <summary>
        /// udp client receive data from monitor
        /// </summary>
        Socket SocketClient;
        /// <summary>
        /// end point about udp client
        /// </summary>
        IPEndPoint ep;
        int m_size = 20000;
        /// <summary>
        /// Reused by every UDP receive; the callback copies the received bytes out before
        /// re-arming, so queued arrays never share this buffer.
        /// </summary>
        byte[] m_buff;

        /// <summary>
        /// monitor ip and local port of the udp client.
        /// </summary>
        public string currentClientIp = "";
        /// <summary>
        /// Checked only between rounds of DecodeAndSend, so clearing it stops that thread after its
        /// current sleep and drain.
        /// </summary>
        public bool RunLooping = true;
        public bool ClientOnlintState = true;
        /// <summary>
        /// Non-generic queue of byte arrays; both the enqueue and dequeue paths lock its SyncRoot.
        /// </summary>
        Queue receiveAllData;

        DalvibexControl pc = null;

        DalvibexDecodeCarry pdc = null;

        /// <summary>
        /// Handed to every RealtData created while decoding.
        /// </summary>
        public int DeviceID = 0;

        /// <summary>
        /// DateTime ticks, in 100 ns units, of the last non-empty UDP or TCP receive.
        /// </summary>
        public long lastBusyTicks = 0;

        #endregion
        #region about  delegate and event func 

        /// <summary>
        /// received patientID and name
        /// </summary>
        public delegate void PatientDataDelegate(string ip, string id, string name);

        /// <summary>
        /// received data from monitor
        /// </summary>
        public delegate void BufferDataDelegate(string ip, byte[] data);

        /// <summary>
        /// LOST DATA BETWEEN STARTID AND ENDID
        /// </summary>
        public delegate void HistoryDataDelegate(string ip, string startid, string endid);

        public event BufferDataDelegate BufferDataHandler;
        /// <summary>
        /// Invokes the subscribers synchronously on the caller's thread and does nothing when none
        /// are attached.
        /// </summary>
        public void BufferDataFire(string ip, byte[] data)
        {
            if (BufferDataHandler != null)
            {
                BufferDataHandler(ip, data);
            }
        }

        public event PatientDataDelegate PatientDataHandler;
        /// <summary>
        /// Raised from the TCP receive callback, so subscribers run on that callback's thread.
        /// </summary>
        public void PatientDataFire(string ip, string id, string name)
        {
            if (PatientDataHandler != null)
            {
                PatientDataHandler(ip, id, name);
            }
        }

        public event HistoryDataDelegate HistoryDataHandler;
        /// <summary>
        /// Raised by OnlineFirstDataTransact with the stored last data ID and the first new data ID
        /// as the range to collect.
        /// </summary>
        public void HistoryDataFire(string ip, string startid, string endid)
        {
            if (HistoryDataHandler != null)
            {
                HistoryDataHandler(ip, startid, endid);
            }
        }

        #endregion
        #region reveiced queue
        /// <summary>
        /// Called from the UDP receive callback, which runs on a different thread than the decoder.
        /// </summary>
        public void EnQueueData(byte[] data)
        {
            lock (receiveAllData.SyncRoot)
            {
                receiveAllData.Enqueue(data);
            }
        }


        /// <summary>
        /// Queue.Dequeue throws on an empty queue; the only caller checks Count first and is the
        /// sole consumer, since this method is private to the decode loop.
        /// </summary>
        private byte[] DeQueueData()
        {
            byte[] data = null;
            lock (receiveAllData.SyncRoot)
            {
                data = (byte[])receiveAllData.Dequeue();
            }
            return data;
        }


        public void SendCmdData(byte[] buff)
        {
            SendDataToClient(buff);
        }

        /// <summary>
        /// Builds the binding packet for the given serial and sends it over UDP; nothing is sent
        /// when initSocketForMonitor has not set up the socket.
        /// </summary>
        public void BindMonior(int serail)
        {
            byte[] buff1 = pc.BedBinding(serail);
            SendDataToClient(buff1);
        }

        /// <summary>
        /// Sends the bed-label packet carrying ID for the given serial over the same UDP socket.
        /// </summary>
        public void SetMoniorID(int serail, string ID)
        {

            byte[] buff1 = pc.patientInfoSetBedLable(serail, ID);
            SendDataToClient(buff1);
        }

        #endregion

        public ZentevikClient()
        {

        }

        /// <summary>
        /// Stores the server endpoint used for TCP forwarding, allocates both receive buffers, the
        /// queue and the packet builder and decoder, then starts the decode thread at once.
        /// </summary>
        public ZentevikClient(string svrIP, int svrPort)
        {
            this.serverIP = svrIP;
            this.serverPort = svrPort;

            m_buff = new byte[m_size];
            m_buff_tcp = new byte[m_size];


            receiveAllData = new Queue();

            pc = new DalvibexControl();
            pdc = new DalvibexDecodeCarry();

            // A Thread is a foreground thread by default, so this loop keeps the process alive
            // until RunLooping is cleared.
            Thread decodeTh = new Thread(new ThreadStart(DecodeAndSend));
            decodeTh.Priority = ThreadPriority.Highest;
            decodeTh.Start();
        }


        #region AboutDecode


        /// <summary>
        /// Conditions are tested in order and the first match wins; for example bytes 1, 5 and 11
        /// equal to 01, 03 and 0C route to decode03Of0C. Reading a header byte beyond the array
        /// throws, and the outer catch logs the message, as it does for any decoder exception.
        /// Packets matching no condition are logged as hex.
        /// </summary>
        public void decodeData(byte[] data)
        {
            try
            {
                if (data[1] == 0x01 &&
                    data[5] == 0x03 &&
                    data[11] == 0x0a
                    )
                {
                    pdc.SetLableResult03_L08(data);
                }
                else if (data[1] == 0x01 &&
                data[5] == 0x03 &&
                data[11] == 0x08
                )
                {
                    LogApp.Instance.logger.Info(" the result from monitor mochine,need'e transact...... ");

                }//获取当前患者ID  或者 新患者的ID
                else if (
                data[1] == 0x01 &&
                data[5] == 0x01 &&
                data[11] == 0x0a
                )
                {
                    // NewPatientID returns an empty string unless the F001 tag is present and the
                    // layout ends exactly at the packet length, so only a real serial replaces
                    // NextPatientID.
                    string ID = pdc.NewPatientID(data);
                    if (!string.IsNullOrEmpty(ID))
                    {
                        NextPatientID = ID;
                    }
                }
                else if (
                data[1] == 0x01 &&
                data[5] == 0x03 &&
                data[11] == 0x02 &&
                data[15] == 0x0e &&
                data[16] == 0x01
                )
                {
                    // The returned dictionary is not kept; the call only runs the length and CRC
                    // checks and parses the fields.
                    pdc.PatientStartMonitorID(data);
                }
                else if (
                data[1] == 0x01 &&
                data[5] == 0x02 &&
                data[11] == 0x0a
                )
                {//message id   send result
                    // An empty dictionary comes back when the length or CRC check fails; the
                    // indexer then throws KeyNotFoundException, the outer catch logs it, and no
                    // response is sent.
                    Dictionary<string, int> result = pdc.SetLableResult03_L1a(data);
                    int serail = result["serail"];
                    // The acknowledgement echoes the serial read from bytes 8 and 9 of the
                    // incoming packet.
                    byte[] buff = pc.make020AResponse((uint)serail);
                    SendDataToClient(buff);
                }
                    #region  realtime data  decode
                else if (
                data[1] == 0x01 &&
                data[5] == 0x04 &&
                data[8] == 0x07 &&
                data[9] == 0xd3
                )
                {
                    // The decoded result is discarded; only the d1 branch below forwards data.
                    RealtData realt = new RealtData(DeviceID);
                    realt.DecocdeData(data);
                }
                else if ((data[1] == 0x01 || data[1] == 0x02) &&
                data[5] == 0x04 &&
                data[8] == 0x07 &&
                data[9] == 0xd1
                )
                {
                    // Unlike the branch above, byte 1 may be either 01 or 02 here.
                    RealtData realt = new RealtData(DeviceID);
                    BasicData data485 = realt.DecocdeData(data);
                    if (data485 != null &&
                        data485.dalvibexData != null &&
                        data485.dalvibexData.DecodeResult
                      )
                    {
                        // Runs the first-record bookkeeping only once per client, while
                        // currentPatientID is still empty.
                        if (currentPatientID == "")
                        {
                            OnlineFirstDataTransact(data485);
                        }

                        // Placed after the first-record step, so OnlineFirstDataTransact reads the
                        // previously stored LastdataID before it is overwritten by this record's
                        // ID.
                        DeviceOnlineControl.Instance.setLastDataID(data485.Mac, data485.DataID);

                        // NextPatientID is consumed by exactly one record and then reset.
                        if (NextPatientID != "")
                        {
                            data485.dalvibexData.SetNewPatient();
                            NextPatientID = "";
                        }

                        // The encoded record bytes are what the TCP server receives.
                        byte[] buff = data485.dalvibexData.BRALETIAData.ToArray();
                        SendDataToServer(buff);
                    }
                    else
                    {
                        if (data485.is07d3Decode)
                        {
                            LogApp.Instance.logger.Info(" is07d3Decode,data485 return null");
                            return;
                        }
                        LogApp.Instance.logger.Info(" data485 return null");
                    }
                    
                }
                    #endregion
                else if (
                    data[1] == 0x0 &&
                    data[2] == 0x1 &&
                    data[3] == 0x0 &&
                    data[4] == 0x0 &&
                    data[5] == 0x1
                    )
                {
                    // The decoded info is read into a local only; nothing here stores or forwards
                    // it.
                    MonitorInfoDecoder infoDecoder = new MonitorInfoDecoder();
                    Dictionary<string, string> info = infoDecoder.decode(data);
                    string IpAddress = info["IpAddress"];
                }



                #region search receive
                else if (
                data[1] == 0x01 &&
                data[5] == 0x03 &&
                data[11] == 0x0c
                )
                {
                    pdc.decode03Of0C(data);

                }
                else if (
                data[1] == 0x01 &&
                data[5] == 0x03 &&
                data[11] == 0x04
                )
                {
                    pdc.decode03Of04(data);

                } 
                #endregion
                else
                {
                    // Unrecognised packets are written as space-separated hex pairs so their
                    // headers can be inspected in the log.
                    StringBuilder hex = new StringBuilder();
                    foreach (byte tmpByte in data)
                    {
                        hex.Append(tmpByte.ToString("X2") + " ");
                    }
                    LogApp.Instance.logger.Info(hex.ToString());
                }
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
            }
        }

        /// <summary>
        /// Handles three cases. An unknown Mac is registered with its patient and data ID. A known
        /// Mac with the same patient ID fires a history request from its stored LastdataID to this
        /// record's DataID before being reset. A known Mac with a different patient is only reset,
        /// with no history request.
        /// </summary>
        private void OnlineFirstDataTransact(BasicData data485)
        {
            try
            {
                //online first data receive  ,need transact about monitor ,patientid,last transact data time
                if (currentPatientID == "")
                {
                    //设置当前ID
                    currentPatientID = data485.patientID;


                    bool existMonitor = DeviceOnlineControl.Instance.existMonitor(data485.Mac);
                    //如果不存在，直接添加信息
                    if (existMonitor == false)
                    {

                        DeviceOnlineControl.Instance.addPatient(data485.Mac, data485.patientID, data485.DataID);

                    }
                    else//如果存在 取出lastdataid，添加历史数据采集请求
                    {
                        //如果PatientID一致
                        if (DeviceOnlineControl.Instance.GetMonitor(data485.Mac).patientID == data485.patientID)
                        {
                            string lastcolldataid = DeviceOnlineControl.Instance.GetMonitor(data485.Mac).LastdataID;
                            HistoryDataFire(currentClientIp, lastcolldataid, data485.DataID);
                        }

                        //设置最后数据的ID
                        DeviceOnlineControl.Instance.resetPatient(data485.Mac, data485.patientID, data485.DataID);
                    }


                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
            }
        }


        #endregion
        /// <summary>
        /// Every 250 ms decodes all the packets queued so far.
        /// </summary>
        void DecodeAndSend()
        {
            while (RunLooping)
            {
                try
                {
                    Thread.Sleep(250);
                    // Drains everything queued, including packets that arrive during the drain,
                    // before sleeping again.
                    while (receiveAllData.Count > 0)
                    {
                        byte[] buff = DeQueueData();
                        if (buff == null) continue;
                        decodeData(buff);
                    }
                }
                catch (Exception ex)
                {
                    LogApp.Instance.logger.Error(ex.Message);
                }
            }
        }


        #region client Socket
        /// <summary>
        /// the client init socket ....
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="data"></param>
        public string initSocketForMonitor(string ip, byte[] data)
        {
            // Parses the monitor IP, targets fixed remote port 24010 and creates the UDP socket,
            // then sends the first packet and starts receiving. It returns the IP joined with the
            // local port, so a local port of 53122 gives a value ending in ":53122". Any failure
            // is swallowed, and the previous currentClientIp, initially empty, is returned.
            try
            {
                IPAddress Ip = IPAddress.Parse(ip);
                ep = new IPEndPoint(Ip, 24010);
                SocketClient = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // Set before the socket is bound, which happens implicitly on the first SendTo.
                SocketClient.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                // The send binds the socket to a local port; LocalEndPoint is null on an unbound
                // socket, so reading it before this send would throw.
                SendDataToClientAndStart(data);
                // LocalEndPoint text has the form address:port, and index 1 of the split is the
                // port.
                currentClientIp = ip + ":" + SocketClient.LocalEndPoint.ToString().Split(':')[1];
            }
            catch (Exception)
            {
            }
            return currentClientIp;
        }
        public void SendDataToClientAndStart(byte[] buff)
        {
            try
            {
                if (SocketClient != null && buff != null && ep != null)
                {
                    SocketClient.SendTo(buff, buff.Length, SocketFlags.None, ep);
                    // The receive chain is started only here; AsyncCallbackReceive re-arms it
                    // after each datagram.
                    SocketClient.BeginReceive(m_buff, 0, m_size, SocketFlags.None, AsyncCallbackReceive, SocketClient);
                }
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.ToString());
            }
        }


        /// <summary>
        /// send data 
        /// </summary>
        /// <param name="buff"></param>
        /// <returns></returns>
        public void SendDataToClient(byte[] buff)
        {
            try
            {
                if (SocketClient != null && buff != null && ep != null)
                {
                    SocketClient.SendTo(buff, buff.Length, SocketFlags.None, ep);
                }
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.ToString());
            }
        }

        /// <summary>
        /// Restarts itself at the end, also after a socket error on the receive. When EndReceive
        /// throws anything else, as after CloseSocket, it returns without restarting, which ends
        /// the chain.
        /// </summary>
        private void AsyncCallbackReceive(IAsyncResult ar)
        {
            try
            {
                if (SocketClient == null)
                {
                    CloseSocket();
                    return;
                }
                //read data count
                int count = -1;
                try
                {
                    // A count left at -1 or a returned 0 skips the copy, but the receive is still
                    // re-armed.
                    count = SocketClient.EndReceive(ar);
                }
                catch (SocketException)
                {
                }
                catch
                {
                    return;
                }
                if (count > 0)
                {

                    byte[] messagebyte = new byte[count];
                    Buffer.BlockCopy(m_buff, 0, messagebyte, 0, count);
                    // currentClientIp is assigned only after the first send and receive start, so
                    // datagrams arriving before then are discarded rather than queued.
                    if (!string.IsNullOrEmpty(currentClientIp))
                    {
                        EnQueueData(messagebyte);
                    }
                    lastBusyTicks = DateTime.Now.Ticks;
                }
                //receive message again
                SocketClient.BeginReceive(m_buff, 0, m_size, SocketFlags.None, AsyncCallbackReceive, SocketClient);
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.ToString());
            }
        }


        /// <summary>
        /// Close current socket
        /// </summary>
        public void CloseSocket()
        {
            try
            {
                // Shutdown errors, such as on an unconnected datagram socket, are ignored so that
                // Close in the finally block still runs.
                if (SocketClient != null)
                {
                    SocketClient.Shutdown(SocketShutdown.Both);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (SocketClient != null)
                {
                    SocketClient.Close();
                }
            }
        }
        #endregion

        #region tcp client
        byte[] m_buff_tcp;
        long LastSocketUseTime = 0;
        string serverIP = "";
        int serverPort = 5510;
        Socket msocket = null;
        /// <summary>
        /// send data to ward sever
        /// </summary>
        /// <param name="dataWard"></param>
        private void SendDataToServer(byte[] dataWard)
        {
            try
            {
                // Payloads shorter than two bytes are not forwarded.
                if (dataWard == null || dataWard.Length < 2)
                {
                    return;
                }
                if (msocket != null && msocket.Connected)
                {
                    //3秒以内不重复检测
                    if ((DateTime.Now.Ticks - LastSocketUseTime) >= 30000000)
                    {
                        GetOneConect(dataWard);
                    }
                    else
                    {
                        int sent = 0;
                        try
                        {
                            sent = msocket.Send(dataWard);
                        }
                        catch (Exception ex)
                        {
                            closeSocket();
                            // Send failures whose message contains this code close the link
                            // without logging; all others are logged.
                            if (!ex.Message.Contains("0x80004005"))
                            {
                                LogApp.Instance.logger.Error(ex.Message);
                            }
                        }
                        //if there have result from socket ,update lastusetime and continue;
                        if (sent > 0)
                        {
                            LastSocketUseTime = DateTime.Now.Ticks;
                        }
                        else
                        {
                            GetOneConect(dataWard);
                            //need send again.with new sockt...
                        }
                    }

                }
                else
                {
                    GetOneConect(dataWard);
                }
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.ToString());
            }
        }

        /// <summary>
        /// Connects synchronously with an 800 ms send timeout and returns null after closing the
        /// half-made socket if any step throws.
        /// </summary>
        private Socket CreateSelfClient()
        {
            Socket sendSocket = null;
            try
            {
                //6.创建接收服务端信息的EndPoint对象
                IPEndPoint endpoint = new IPEndPoint(IPAddress.Parse(serverIP), serverPort);

                //7.创建客户端Socket对象
                sendSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                //设置发送超时
                sendSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 800);
                sendSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Debug, true);
                //8.连接服务端
                sendSocket.Connect(endpoint);
                return sendSocket;
            }
            catch
            {
                if (sendSocket != null)
                {
                    sendSocket.Close();
                }
                return null;
            }
        }

        /// <summary>
        /// The real payload doubles as the probe, so a true result means it was already delivered
        /// once and callers do not send it again.
        /// </summary>
        private bool CheckLinkCanUse(byte[] dataWard)
        {
            try
            {
                int sent = 0;
                try
                {
                    sent = msocket.Send(dataWard);
                }
                catch (Exception ex)
                {
                    closeSocket();
                    LogApp.Instance.logger.Error(ex.ToString());
                }
                if (sent > 0)
                {
                    return true;
                }
                return false;
            }
            catch
                (Exception ex)
            {
                LogApp.Instance.logger.Error("Connect not ok,continue." + ex.ToString());
                //set connect is error.
                return false;
            }
        }

        /// <summary>
        /// Makes at most two connection attempts, probing only a socket that reports Connected. The
        /// TCP receive chain is started only when the probe sent at least one byte.
        /// </summary>
        private bool CreateNewConnect(byte[] dataWard)
        {
            bool linked = false;

            try
            {
                msocket = CreateSelfClient();
                if (msocket == null || !msocket.Connected)
                {
                    //try again....
                    msocket = CreateSelfClient();
                    if (msocket != null && msocket.Connected && CheckLinkCanUse(dataWard))
                    {
                        linked = true;
                    }
                }
                else
                {
                    linked = CheckLinkCanUse(dataWard);
                }
                if (linked)
                {
                    msocket.BeginReceive(m_buff_tcp, 0, m_size, SocketFlags.None, AsyncCallbackTcpReceive, msocket);
                }
            }
            catch (Exception e)
            {
                closeSocket();
                linked = false;
                LogApp.Instance.logger.Error(e.ToString());
            }
            return linked;
        }

        /// <summary>
        /// Expects frames laid out as: byte 0 holds the count of the remaining bytes, byte 1 the ID
        /// length n, then n UTF-8 ID bytes, one name byte count m, then m UTF-16LE name bytes. An
        /// ID "12" with a 4-byte name gives 9 bytes in total with byte 0 equal to 8, so the name
        /// starts at index 5. Frames of any other shape are ignored, and receiving continues.
        /// </summary>
        private void AsyncCallbackTcpReceive(IAsyncResult ar)
        {
            try
            {
                if (msocket == null)
                {
                    closeSocket();
                    return;
                }
                //read data count
                int count = -1;
                try
                {
                    count = msocket.EndReceive(ar);
                }
                catch
                {
                    return;
                }
                if (count > 0)
                {
                    try
                    {
                        byte[] messagebyte = new byte[count];
                        Buffer.BlockCopy(m_buff_tcp, 0, messagebyte, 0, count);
                        if (messagebyte.Length - 1 == messagebyte[0])
                        {
                            //ip长度
                            int ipPatientiLen = messagebyte[1];
                            string ipPatientiID = Encoding.UTF8.GetString(messagebyte, 2, ipPatientiLen);

                            int indexFlag = 2 + messagebyte[1];
                            string ipPatientiName = Encoding.Unicode.GetString(messagebyte, indexFlag+1, messagebyte[indexFlag]);
                            ipPatientiName = ipPatientiName.Replace("||", "");
                            //添加一个事件，获取病人数据
                            PatientDataFire(currentClientIp, ipPatientiID, ipPatientiName);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogApp.Instance.logger.Error("receice and decode cns patient info:"+ex.ToString());
                    }
                    lastBusyTicks = DateTime.Now.Ticks;
                    //receive message again
                    if (msocket != null && msocket.Connected)
                    {
                        msocket.BeginReceive(m_buff_tcp, 0, m_size, SocketFlags.None, AsyncCallbackTcpReceive, msocket);
                    }
                }
                else
                {
                    //receive not any data. 
                    closeSocket();
                }
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.ToString());
            }
        }

        /// <summary>
        /// The timestamp is set whether or not the reconnect succeeded, so the 3-second reuse
        /// window counts from this attempt.
        /// </summary>
        private void GetOneConect(byte[] dataWard)
        {
            try
            {
                closeSocket();

                CreateNewConnect(dataWard);
                LastSocketUseTime = DateTime.Now.Ticks;
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.ToString());
            }
        }

        /// <summary>
        /// Close current socket
        /// </summary>
        public void closeSocket()
        {
            // msocket is closed but not cleared, so callers rely on Connected rather than null to
            // detect a dead link.
            try
            {
                if (msocket != null)
                {
                    msocket.Shutdown(SocketShutdown.Both);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (msocket != null)
                {
                    msocket.Close();
                }
            }
        }
        #endregion
    }
}
