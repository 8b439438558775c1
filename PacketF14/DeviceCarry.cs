/*
 * Reassembles length-prefixed packets from one device's shared byte buffer and turns them into
 * PatientData items on a shared result queue. DecodeRun scans BufferQueue and drops single bytes
 * until a length and checkData agree. It then hands each whole packet to DecodeTransact, which
 * picks a decoder by function code. SetDecodeData stamps every item with device id, IP, name,
 * protocol style and a running upload index, then enqueues it under the queue's lock and signals.
 * Device name and model config from earlier packets are kept in fields and attached to later ones,
 * so the order in which they arrive matters.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using ZenteNia;
using System.Net.Sockets;
using NLogAPP;

namespace PacketF14
{
    public class DeviceCarry : DataCheck, IDevice
    {
        //解包后数据栈
        DataCarry<Queue<PatientData>> resultQueue;
        /// <summary>
        /// Last name from a DeviceName packet; empty until one arrives, and copied onto every
        /// queued item.
        /// </summary>
        string deviceName = "";
        /// <summary>
        /// Raw received bytes; this class never adds to it, only reads and removes from the front.
        /// </summary>
        private DataCarry<List<byte>> BufferQueue { get; set; }
        //命令处理
        Dictionary<UInt32, FTSDataF14> DataDecodeCarry;
        /// <summary>
        /// Sequence number for queued items; starts at 1 and grows by one per SetDecodeData call,
        /// notices included.
        /// </summary>
        ulong DataUploadIndex = 1;
        //构造

        public DeviceCarry(ref DataCarry<Queue<PatientData>> queue_result, ref DataCarry<List<byte>> myqueue, object[] ip)
        {
            // If ip is empty or any step throws, the error is only logged and every field after
            // that point stays unset.
            try
            {
                currentIP = ip[0].ToString();
                resultQueue = queue_result;
                DataDecodeCarry = new Dictionary<uint, FTSDataF14>();
                // Keys are function codes; Add throws on a repeated code, which would skip the
                // rest of the table.
                DataDecodeCarry.Add(2006, new F14PatientInfo(CommonEnumConst.CMDType.PatientInfo));
                DataDecodeCarry.Add(2004, new F14NIBP(CommonEnumConst.CMDType.NIBPResult));
                DataDecodeCarry.Add(2002, new F14DeviceModelConfig(CommonEnumConst.CMDType.DeviceModelConfig));
                DataDecodeCarry.Add(2008, new F14CommonSetting(CommonEnumConst.CMDType.CommonSetting));
                DataDecodeCarry.Add(2011, new F14DeviceName(CommonEnumConst.CMDType.DeviceName));
                DataDecodeCarry.Add(2009, new F14Note(CommonEnumConst.CMDType.Note));
                DataDecodeCarry.Add(2005, new F14AlarmSetting(CommonEnumConst.CMDType.AlarmSetting));
                DataDecodeCarry.Add(2007, new F14RealtimeData(CommonEnumConst.CMDType.RealtimeData));
                DataDecodeCarry.Add(2033, new F14DataReloadError(CommonEnumConst.CMDType.RealtimeDataError));
                DataDecodeCarry.Add(2034, new F14DataReload(CommonEnumConst.CMDType.RealtimeDataReload));
                DataDecodeCarry.Add(2013, new F14RunMode(CommonEnumConst.CMDType.RunMode));
                BufferQueue = myqueue;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.ToString());
            }
        }
        /// <summary>
        /// Stops the decode loop, marks the device offline and queues a Disconnect notice carrying
        /// the last known device id and IP.
        /// </summary>
        public void NotifyDisconnect()
        {
            try
            {
                LoopDecodeControl = false;
                isOnline = false;
                PatientData obstetricData = new ObstetricDevInfo(CommonEnumConst.FrameStyle.Disconnect);
                obstetricData.DeviceID = DeviceId;
                obstetricData.DeviceIP = currentIP;
                obstetricData.frameStyle = CommonEnumConst.FrameStyle.Disconnect;
                obstetricData.DataClass = CommonEnumConst.DataStyle.CNS_F14;
                // SetDecodeData overwrites DataClass from the reported version, so the CNS_F14 set
                // just above holds only when the version is not "1.5".
                SetDecodeData(obstetricData);
            }
            catch (Exception ex)
            {
               LogApp.Instance.logger.Error(ex.ToString());
            }
        }
        public void DecodeRun()
        {
            byte[] packet = null;

            // DataComing is stamped once, on the first call only.
            if(FirstStart)
            {
                FirstStart = false;
                DataComing = Environment.TickCount;
            }
            try
            {
                // When the base check reports true before any scanning, the device is reported
                // disconnected and the pass ends; the same check runs inside the loop with false
                // as its second argument.
                if (DecodeStateCheck(BufferQueue, true, 6))//睡眠
                {
                    NotifyDisconnect();
                    return;
                }
                // More than 10 bytes are needed because the header spans bytes 0-9 and payload
                // decoding starts at index 10.
                while (BufferQueue.Carry.Count > 10 && LoopDecodeControl)
                {
                    try
                    {
                        if (DecodeStateCheck(BufferQueue, false, 6))
                        {
                            NotifyDisconnect();
                            break;
                        }
                        // Bytes 0-1 give the whole packet length, big-endian: 0x00 0x1C gives 28.
                        int pacLen = BufferQueue.Carry[0] * 256 + BufferQueue.Carry[1];
                       
                        // A too-short length is treated as noise: one byte is dropped, its hex
                        // kept in ErrorSb, and the scan retries from the next byte.
                        if (pacLen < 8)//字节数少于8认为为干扰
                        {
                            ErrorSb.Append(BufferQueue.Carry[0].ToString("X2") + " ");
                      
                            BufferQueue.Carry.RemoveRange(0, 1);
                            continue;
                        }
                        else if (pacLen > BufferQueue.Carry.Count)
                        {
                            // When the claimed length exceeds what is buffered, a byte is dropped
                            // only if more than 5000 ms passed since the last queued item;
                            // otherwise the length check below fails and the loop stops to wait
                            // for more data. The unchecked subtraction keeps the elapsed time
                            // right when TickCount wraps, and a LastDecodeClk of 0 means nothing
                            // has been queued yet, so nothing is dropped.
                            if (LastDecodeClk != 0 && unchecked(Environment.TickCount - (int)LastDecodeClk) > 5000)//超过5s没出数则删掉1字节，继续解包
                            { 
                                ErrorSb.Append(BufferQueue.Carry[0].ToString("X2") + " ");
                               
                                BufferQueue.Carry.RemoveAt(0);
                                continue;
                            }
                        }

                        if (BufferQueue.Carry.Count >= pacLen)
                        {
                            // Bytes dropped so far are logged in one line once a full-length
                            // candidate is reached, then cleared.
                            if (ErrorSb.Length > 0)
                            {
                                LogApp.Instance.logger.Error(currentIP + ",Remove data:" + ErrorSb.ToString());
                                ErrorSb.Clear();
                            }
                            packet = BufferQueue.Carry.GetRange(0, pacLen).ToArray();
                            // Only a packet passing checkData leaves the buffer whole; otherwise
                            // one byte is dropped and the search for a packet start goes on byte
                            // by byte.
                            if (checkData(packet))
                            {
                                BufferQueue.Carry.RemoveRange(0, pacLen);
                            }
                            else//找不到对的包头则逐字节搜索
                            {
                                
                                ErrorSb.Append(BufferQueue.Carry[0].ToString("X2") + " ");
                            
                                BufferQueue.Carry.RemoveRange(0, 1);
                                packet = null;
                            }
                        }
                        else
                            break;
                        #region 解密数据
                        // isOnline is set after every decoded packet; NotifyOnline runs only while
                        // isOnlineJust is true, and the flag is cleared first so it isn't
                        // repeated.
                        if (packet != null)
                        {
                            DecodeTransact(packet);
                            isOnline = true;
                            packet = null;
                            if (isOnlineJust)//上线通知
                            {
                                isOnlineJust = false;
                                NotifyOnline();
                            }
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // An error in one pass is logged and the loop goes on with the next pass.
                        LogApp.Instance.logger.Error(currentIP + ",error:" + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(currentIP + ",error:" + ex.Message);
            }
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="srcBuff"></param>
        void DecodeTransact(byte[] srcBuff)
        {
           
            try
            {
                if (srcBuff == null)
                {
                    LogApp.Instance.logger.Error(currentIP + ",srcBuff=NULL");
                    return;
                }
                // Payload units start at byte 10, after the header: length (0-1), device id (2-3),
                // function code (4-5) and version (8).
                int index = 10;
                DeviceId = (ushort)(256 * srcBuff[2] + srcBuff[3]);
                // Big-endian like the length: 0x07 0xD6 in bytes 4-5 gives 2006, the PatientInfo
                // decoder.
                UInt16 functionCode = (UInt16)(256 * srcBuff[4] + srcBuff[5]);
                // 0x14 gives "14" here and "1.4" below; every value other than 0x15 keeps the
                // CNS_F14 style.
                sevEdition = srcBuff[8].ToString("X2");
                // The version byte is read as two hex digits, so 0x15 becomes "1.5", which chooses
                // the CNS_F15 style.
                sevEdition = sevEdition.Substring(0, 1) + "." + sevEdition.Substring(1, 1);
                // An unknown function code is logged and the packet is dropped, yet DecodeRun
                // still marks the device online after it returns.
                if (DataDecodeCarry == null || !DataDecodeCarry.ContainsKey(functionCode) || DataDecodeCarry[functionCode] == null)
                {
                    LogApp.Instance.logger.Error(currentIP + ",decodeEntry can't find " + functionCode.ToString());
                    return;
                }
                if (DataDecodeCarry.ContainsKey(functionCode))
                {
                    var decoder = DataDecodeCarry[functionCode];
                    decoder.ClientIP = currentIP;
                    
                    // InitReult fills decoder.DataF14 from the payload, which is then queued;
                    // F14CommonSetting, for one, builds a new object on each call, so queued items
                    // don't share it.
                    decoder.InitReult(srcBuff, index);
                    if (CommonEnumConst.CMDType.DeviceName == decoder.CurrentCMDType)
                    {
                        // Kept so SetDecodeData puts the name on every later item.
                        deviceName = decoder.DataF14.DeviceName;
                    }
                    else if (CommonEnumConst.CMDType.DeviceModelConfig == decoder.CurrentCMDType)
                    {
                        ModelConfig = decoder.DataF14.decodeConfig;
                        ModelConfig.sConfig = decoder.DataF14.ModelstrConfig;
                        // The name is applied only if a DeviceName packet came first; a name
                        // arriving later is not copied into ModelConfig here.
                        if (!string.IsNullOrEmpty(deviceName))
                        {
                            ModelConfig.DevName = deviceName;
                        }
                    }
                    else if (CommonEnumConst.CMDType.RealtimeData == decoder.CurrentCMDType)
                    {
                        // Realtime data gets whatever ModelConfig holds at that moment; nothing
                        // here sets it before a DeviceModelConfig packet arrives.
                        decoder.DataF14.decodeConfig = ModelConfig;
                    }
                    //对初始化完成的解码数据进行交接---放置对象数据栈
                    this.SetDecodeData(decoder.DataF14);

                }
                else
                {
                    LogApp.Instance.logger.Error(currentIP + " *** data can't decode,not decode type=" + functionCode + "  ....");
                    
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.ToString());
            }
        }
        /// <summary>
        /// 上线通知
        /// </summary>
        public void NotifyOnline()
        {
            // Online marks a device coming online; SetDecodeData fills in the other common fields.
            PatientData obstetricData = new ObstetricDevInfo(CommonEnumConst.FrameStyle.Online);
            obstetricData.DeviceID = DeviceId;
            obstetricData.DeviceIP = currentIP;
            SetDecodeData(obstetricData);
        }
        /// <summary>
        /// SetDecodeData 信号量模式单次解码数据交接
        /// </summary>
        /// <param name="data"></param>
        void SetDecodeData(PatientData data)
        {
            try
            {
                // Stamping and enqueueing share one lock, so the upload index advances in the same
                // order items become visible.
                lock (resultQueue.GetLock())
                {
                    try
                    {
                        data.CurrentDataType = CommonEnumConst.DataType.Waveform;
                        data.DataClass = (sevEdition == "1.5") ? CommonEnumConst.DataStyle.CNS_F15 : CommonEnumConst.DataStyle.CNS_F14;
                        data.DeviceID = DeviceId;
                        data.DeviceIP =currentIP;
                        data.DeviceName = deviceName;
                        // DeviceKey joins the host part of currentIP with the device id: host:port
                        // with id 7 gives host:7.
                        data.DeviceKey = currentIP.Split(':')[0]+":"+ data.DeviceID;
                        data.DataUploadIndex = DataUploadIndex;
                        DataUploadIndex++;
                    }
                    catch { }
                    resultQueue.Carry.Enqueue(data);
                    // Every queued item, notices included, resets the clock behind DecodeRun's
                    // 5000 ms rule.
                    LastDecodeClk = Environment.TickCount;
                }
                // Signalled after the lock is released.
                resultQueue.SetSignal();
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.ToString());
            }
        }
        /// <summary>
        /// Ends decoding and queues a disconnect notice; the loop in DecodeRun stops at its next
        /// condition check.
        /// </summary>
        public void SetEndDecode()
        {
            LoopDecodeControl = false;
            NotifyDisconnect();
        }

        public DecodeConfig GetModelConfig()
        {
            return ModelConfig;
        }
        /// <summary>
        /// Refreshes the attributeBed field with receive counters, version, online state and
        /// config, then returns that same object.
        /// </summary>
        public BedAttribute GetBedAttribute()
        {
            attributeBed.DecodeThreadID = ThreadID;
            attributeBed.DeviceKey = currentIP.Split(':')[0] + ":" + DeviceId;
            attributeBed.AllReceiveDataL = BufferQueue.ALL_ReceiveL;
            attributeBed.ReceiveDataNumber = BufferQueue.current_ReceiveN;
            attributeBed.ReceiveDataL = BufferQueue.current_ReceiveL;

            attributeBed.DevEdition = sevEdition;
            attributeBed.IsOnline = isOnline;
            attributeBed.DeviceID = DeviceId;
            attributeBed.sConfig = ModelConfig != null ? ModelConfig.sConfig : "";
            attributeBed.DeviceName = deviceName;
            attributeBed.DeviceIP = currentIP;
            // The index the next queued item will get, not the last one used.
            attributeBed.DataIndex = DataUploadIndex;
            // Same rule as SetDecodeData: only version "1.5" reports CNS_F15.
            attributeBed.Protocol = (sevEdition == "1.5") ? CommonEnumConst.DataStyle.CNS_F15 : CommonEnumConst.DataStyle.CNS_F14;
            return attributeBed;
        }
        /// <summary>
        /// Only the decode thread id is taken from the incoming attributes.
        /// </summary>
        public void SetBedAttribute(BedAttribute attributes)
        {
            ThreadID = attributes.DecodeThreadID;
        }


    }
}
