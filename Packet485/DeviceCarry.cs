/*
 * Turns the raw byte stream buffered for one monitor connection into decoded items on a shared
 * result queue. DecodeRun cuts length-prefixed frames off the front of BufferQueue and hands each
 * accepted frame to DataTransact. When a length or check fails, it drops single bytes to find the
 * next frame start. DataTransact picks a decoder from decodeEntry by the style byte, and for FM485
 * also by the revision byte; CMS_M9AllData parts are first merged by MDataToPacket. Every item,
 * whether decoded data or an Online, Disconnect or ConfigChange notice, goes through
 * SetDecodeData. SetDecodeData stamps device fields and a running index, enqueues the item under
 * the queue lock and signals the consumer.
 */
using ZenteNia;
using NLogAPP;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Packet485
{
    /// <summary>
    /// Holds per-connection state: the merge buffer for CMS_M9AllData parts, the last configuration
    /// byte seen and the next upload index. DecodeRun is the method a decode thread calls
    /// repeatedly.
    /// </summary>
    public class DeviceCarry : ZenteNia.DataCheck, ZenteNia.IDevice
    {
        /// <summary>
        /// Incoming bytes for this connection, shared with the caller through the constructor;
        /// DecodeRun only reads from the front and removes bytes it has consumed or discarded.
        /// </summary>
        private ZenteNia.DataCarry<List<byte>> BufferQueue { get; set; }// 待处理数据队列

        /// <summary>
        /// CMS_M9AllData parts waiting to be merged, keyed by the part number in byte 4;
        /// MDataToPacket adds to it, flushes it and clears it.
        /// </summary>
        private Dictionary<int, List<byte>> MAllData;
        /// <summary>
        /// Filled once in the constructor; DataTransact looks entries up by key and casts them, so
        /// each key must map to an object of the matching decoder type.
        /// </summary>
        private Dictionary<string, ZenteNia.InterfaceDecode> decodeEntry;// 各债协议类别对象
        /// <summary>
        /// Configuration byte of the last decoded FM485 or CMS_M9AllData frame. Starting at 255
        /// means the first frame whose byte differs, e.g. 0, sends a ConfigChange, while a device
        /// reporting 255 from the start sends none.
        /// </summary>
        private Byte LastnConfig = 255;

        /// <summary>
        /// Taken from the last constructor parameter; when false, FMPatientInfo and
        /// CMS_M9PatientInfo frames are dropped without decoding.
        /// </summary>
        private bool acceptPID;

        /// <summary>
        /// Stamped on each queued item and then increased, so the first item gets 1;
        /// GetBedAttribute reports the value the next item will get.
        /// </summary>
        private ulong DataUploadIndex = 1;

        /// <summary>
        /// Both carriers are the caller's objects, so items queued here reach the caller and bytes
        /// the caller adds reach DecodeRun. paras must be a string array: element 0 is the
        /// connection address, and the last element is parsed as a bool. Any exception, such as a
        /// failed cast or bool.Parse, is logged and leaves only the fields set before it.
        /// </summary>
        public DeviceCarry(ref ZenteNia.DataCarry<Queue<ZenteNia.PatientData>> resultQueue, ref ZenteNia.DataCarry<List<byte>> myqueue, Object[] paras)
        {
            try
            {
                String[] params1 = (String[])paras;
                decodeEntry = new Dictionary<string, ZenteNia.InterfaceDecode>();
                // Real-time keys are the style name plus the protocol number, e.g. "FM485" + 12
                // gives "FM48512". DataTransact must build the same string to find them.
                decodeEntry.Add((ZenteNia.CommonEnumConst.FrameStyle.FM485).ToString() + 10, new Protocol10(params1));
                decodeEntry.Add((ZenteNia.CommonEnumConst.FrameStyle.FM485).ToString() + 11, new Protocol11(params1));
                decodeEntry.Add((ZenteNia.CommonEnumConst.FrameStyle.FM485).ToString() + 12, new Protocol12(params1));
                decodeEntry.Add((ZenteNia.CommonEnumConst.FrameStyle.FM485).ToString() + 13, new Protocol13(params1));
                decodeEntry.Add((ZenteNia.CommonEnumConst.FrameStyle.FM485).ToString() + 14, new Protocol14(params1));
                decodeEntry.Add(CommonEnumConst.FrameStyle.FMPatientInfo.ToString(), new ProtocolFMPatientInfo());
                decodeEntry.Add(CommonEnumConst.FrameStyle.FMNote.ToString(), new ProtocolFMNote());

                decodeEntry.Add(CommonEnumConst.FrameStyle.CMS_M9AllData.ToString(), new ProtocolCMS_M9AllData());
                decodeEntry.Add(CommonEnumConst.FrameStyle.CMS_M9PatientInfo.ToString(), new ProtocolCMS_M9PatientInfo());
                MAllData = new Dictionary<int, List<byte>>();

                this.ResultQueue = resultQueue;
                this.currentIP = params1[0];
                acceptPID = bool.Parse(params1[params1.Length - 1]);
                this.BufferQueue = myqueue;
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
            }
        }


        private void NotifyConfigChange()
        {
            try
            {
                // Sends the current ModelConfig downstream as a ConfigChange item. It is called only
                // when the configuration byte changes.
                var stinfo = new ObstetricDevInfo(ZenteNia.CommonEnumConst.FrameStyle.ConfigChange)
                {
                    DeviceID = this.DeviceId,
                    DeviceIP = this.currentIP,
                    ModelConfig = this.ModelConfig
                };
                this.SetDecodeData(stinfo);
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// 数据包解包
        /// </summary>
        /// <param name="srcBuffer"></param>
        private void DataTransact(byte[] srcBuffer)
        {
            // Frame layout used here: byte 2 is the device ID, byte 3 the style, and for FM485
            // byte 7 the revision. Only styles with a case below produce output; any other style
            // that passed checkBufferData, such as FMZentevik, is traced and dropped.
            CommonEnumConst.FrameStyle curProtocolStyle = CommonEnumConst.FrameStyle.FMZentevik;
            ZenteNia.Rs485Interface packet = null;
            Byte revision = 0;
            try
            {
                // decodeEntry is still null here only if the constructor failed before creating
                // it.
                if (decodeEntry == null || srcBuffer == null)
                {
                    NLogAPP.LogApp.Instance.logger.Error(currentIP + ",decodeEntry or srcBuffer is reset to NULL");
                    return;
                }
                curProtocolStyle = (CommonEnumConst.FrameStyle)srcBuffer[3];
                switch (curProtocolStyle)
                {
                    case CommonEnumConst.FrameStyle.FM485:
                        // FM485 frames update the connection's device ID on every frame, before
                        // decoding.
                        this.DeviceId = srcBuffer[2];
                        revision = srcBuffer[7];
                        // The revision byte's two hex digits become the edition text: 0x12 gives
                        // "12" and then "1.2".
                        this.sevEdition = revision.ToString("X2");
                        this.sevEdition = this.sevEdition.Substring(0, 1) + "." + this.sevEdition.Substring(1, 1);
                        // Revisions 0x10 to 0x14 select a decoder; any other value leaves packet
                        // null, so the frame yields neither data nor a configuration check.
                        switch (revision)
                        {
                            case 0x10:
                                packet = (Packet485.Protocol10)decodeEntry[curProtocolStyle.ToString() + 10];
                                break;
                            case 0x11:
                                packet = (Packet485.Protocol11)decodeEntry[curProtocolStyle.ToString() + 11];
                                break;
                            case 0x12:
                                packet = (Packet485.Protocol12)decodeEntry[curProtocolStyle.ToString() + 12];
                                break;
                            case 0x13:
                                packet = (Packet485.Protocol13)decodeEntry[curProtocolStyle.ToString() + 13];
                                break;
                            case 0x14:
                                packet = (Packet485.Protocol14)decodeEntry[curProtocolStyle.ToString() + 14];
                                break;
                        }

                        if (packet != null)
                        {
                            PatientData data = packet.DecodeFrame(srcBuffer);
                            // 创建待显存实例
                            if (data != null)
                            {
                                // 套接字绑定设备
                                data.DeviceID = DeviceId;
                                data.DeviceIP = this.currentIP;
                                data.DataClass = ZenteNia.CommonEnumConst.DataStyle.Obstetrics;// 区分新老协议
                                this.SetDecodeData(data);
                            }
                            // Checked even when DecodeFrame returned null, so a configuration byte
                            // change is still reported. ModelConfig is refreshed before
                            // NotifyConfigChange reads it.
                            if (LastnConfig != packet.GetByteConfig())
                            {
                                LastnConfig = packet.GetByteConfig();
                                this.ModelConfig = packet.GetModelConfig();
                                this.NotifyConfigChange();
                            }
                        }

                        break;
                    case CommonEnumConst.FrameStyle.FMPatientInfo:
                        // The device ID is taken from byte 2 only after a successful decode,
                        // unlike FM485 frames.
                        if (acceptPID)
                        {
                            packet = (Packet485.ProtocolFMPatientInfo)decodeEntry[curProtocolStyle.ToString()];
                            if (packet != null)
                            {
                                PatientData data = packet.DecodeFrame(srcBuffer);
                                // 创建待显存实例
                                if (data != null)
                                {
                                    this.DeviceId = srcBuffer[2];
                                    // 套接字绑定设备
                                    data.DeviceID = DeviceId;
                                    data.DeviceIP = this.currentIP;
                                    data.DataClass = ZenteNia.CommonEnumConst.DataStyle.Obstetrics;// 区分新老协议
                                    this.SetDecodeData(data);
                                }
                            }
                        }
                        break;
                    case CommonEnumConst.FrameStyle.FMNote://病历信息
                        // Note frames keep the device ID already learned from other frames.
                        packet = (Packet485.ProtocolFMNote)decodeEntry[curProtocolStyle.ToString()];
                        if (packet != null)
                        {
                            PatientData data = packet.DecodeFrame(srcBuffer);
                            // 创建待显存实例
                            if (data != null)
                            {
                                // 套接字绑定设备
                                data.DeviceID = DeviceId;
                                data.DeviceIP = this.currentIP;
                                data.DataClass = ZenteNia.CommonEnumConst.DataStyle.Obstetrics;// 区分新老协议
                                this.SetDecodeData(data);
                            }
                        }
                        break;
                    case CommonEnumConst.FrameStyle.CMS_M9AllData://产科M9监护全部数据
                        // A null result means the set is still being collected or the part number
                        // is not 10, 12, 13 or 14, and nothing is decoded.
                        srcBuffer = MDataToPacket(srcBuffer);
                        packet = (Packet485.ProtocolCMS_M9AllData)decodeEntry[curProtocolStyle.ToString()];
                        if (packet != null && srcBuffer != null)
                        {
                            PatientData data = packet.DecodeFrame(srcBuffer);
                            // 创建待显存实例
                            if (data != null)
                            {
                                // 套接字绑定设备
                                data.DeviceID = DeviceId;
                                data.DeviceIP = this.currentIP;
                                this.SetDecodeData(data);
                            }
                            if (LastnConfig != packet.GetByteConfig())
                            {
                                LastnConfig = packet.GetByteConfig();
                                this.ModelConfig = packet.GetModelConfig();
                                // The edition for this style is fixed text and is set only when
                                // the configuration byte changes.
                                this.sevEdition = "PM1.0";
                                this.NotifyConfigChange();
                            }
                        }
                        break;
                    case CommonEnumConst.FrameStyle.CMS_M9PatientInfo:// 产科M9监护病人信息
                        if (acceptPID)
                        {
                            packet = (Packet485.ProtocolCMS_M9PatientInfo)decodeEntry[curProtocolStyle.ToString()];
                            if (packet != null)
                            {
                                PatientData data = packet.DecodeFrame(srcBuffer);
                                // 创建待显存实例
                                if (data != null)
                                {
                                    this.DeviceId = srcBuffer[2];
                                    // The ID from byte 2 is kept only when the buffer's source
                                    // port is 5594; otherwise getDeviceIDForOLDCMS derives it from
                                    // the frame and the connection address.
                                    if (BufferQueue.SoucePort != 5594)
                                    {
                                        this.DeviceId = getDeviceIDForOLDCMS(srcBuffer, currentIP);
                                    }
                                    // 套接字绑定设备
                                    data.DeviceID = DeviceId;
                                    data.DeviceIP = this.currentIP;
                                    this.SetDecodeData(data);
                                }
                            }
                        }
                        break;
                    default:
                        NLogAPP.LogApp.Instance.logger.Trace("DeviceId: " + DeviceId + " Discard Data Type:" + curProtocolStyle.ToString()); break;
                }

            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
            }

        }

        /// <summary>
        /// Collects CMS_M9AllData parts and returns one merged frame once a set is closed. Example:
        /// parts 10, 12, 13 and 14 arrive and are stored, each returning null. When 10 arrives
        /// again, it fails the rising-number test, so the four stored parts are merged and
        /// returned, and the new 10 starts the next set. Output therefore waits for the first part
        /// of the following set; a repeated number, e.g. 12 after 12, also flushes.
        /// </summary>
        private byte[] MDataToPacket(byte[] srcBuffer)
        {
            List<byte> newBuff = new List<byte>();
            // Only part numbers 10, 12, 13 and 14 are handled; any other part returns null and
            // leaves the stored parts untouched.
            if (srcBuffer[4] == 10 || srcBuffer[4] == 12 || srcBuffer[4] == 13 || srcBuffer[4] == 14)
            {
                // Parts come in rising number order. A part numbered above every stored part is
                // stored and yields no output; any other part marks the start of the next set.
                if (MAllData.Keys.All(k => k < srcBuffer[4]))
                {
                    MAllData.Add(srcBuffer[4], srcBuffer.ToList());
                    return null;
                }
                foreach (var item in MAllData)
                {
                    // Each part drops its first four header bytes but keeps its part-number byte
                    // at the start of its slice; slices are joined in the dictionary's enumeration
                    // order.
                    newBuff.AddRange(item.Value.GetRange(4, item.Value.Count - 4));
                }
                // The length counts only the joined bytes, not the four header bytes inserted
                // next.
                var len = newBuff.Count;
                // New header: length low byte, length high byte, device ID, then the CMS_M9AllData style.
                // For 300 payload bytes this gives 44, 1.
                var header = new[] { (Byte)(len % 256), (Byte)(len / 256), (Byte)DeviceId, (Byte)CommonEnumConst.FrameStyle.CMS_M9AllData };
                newBuff.InsertRange(0, header);
                // Clearing before storing the current part is required, because its number is not
                // above the stored ones and could equal one of them, which Add would reject.
                MAllData.Clear();
                MAllData.Add(srcBuffer[4], srcBuffer.ToList());
                return newBuff.ToArray();
            }
            return null;
        }
        /// <summary>
        /// 通知数据输出队列，断开连接
        /// </summary>
        public void NotifyDisconnect()
        {
            try
            {
                // Stops the decode loop before reporting Disconnect, so no more frames follow the
                // offline notice.
                LoopDecodeControl = false;
                // GetBedAttribute reports offline from here until a frame decodes again.
                isOnline = false;
                PatientData data = new ObstetricDevInfo(ZenteNia.CommonEnumConst.FrameStyle.Disconnect);
                data.DeviceID = this.DeviceId;
                data.DeviceIP = this.currentIP;
                this.SetDecodeData(data);
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }

        }
        /// <summary>
        /// 解码主循环函数
        /// </summary>
        public void DecodeRun()
        {
            // Each call processes whatever complete frames are buffered. It returns when 10 or
            // fewer bytes remain, when a frame is still incomplete, or when the loop is stopped.
            byte[] tempBuffer = null;
            // DataComing is stamped only on the first call.
            if (FirstStart)
            {
                FirstStart = false;
                DataComing = Environment.TickCount;
            }
            try
            {
                // DecodeStateCheck runs once with true before the loop and with false before each
                // frame; a true result ends this call with a Disconnect notice.
                if (DecodeStateCheck(BufferQueue, true, 6))
                {
                    this.NotifyDisconnect();
                    return;
                }
                // More than 10 bytes must be buffered before a length is read, so a short frame of
                // 8 to 10 bytes waits until more data arrives.
                while (LoopDecodeControl && (BufferQueue.Carry.Count > 10))
                {
                    try
                    {
                        if (DecodeStateCheck(BufferQueue, false, 6))
                        {
                            this.NotifyDisconnect();
                            break;
                        }
                        //取出帧长度
                        int curFrameLen = BufferQueue.Carry[1] * 256 + BufferQueue.Carry[0] + 2;
                        if (curFrameLen < 8)// 不是有效报文长度，长度字段有误
                        {
                            // Dropping one byte and retrying moves the search to the next possible
                            // frame start; dropped bytes gather in ErrorSb for a single log entry.
                            ErrorSb.Append(BufferQueue.Carry[0].ToString("X2") + " ");
                            BufferQueue.Carry.RemoveRange(0, 1);
                            continue;
                        }
                        if (curFrameLen > BufferQueue.Carry.Count)
                        {
                            // An incomplete frame is waited for unless more than 5000 ms have
                            // passed since the last item was queued; after that, its first byte is
                            // dropped as noise. While LastDecodeClk is 0, before any item, the
                            // code always waits. unchecked lets the subtraction wrap with
                            // TickCount instead of throwing.
                            if (LastDecodeClk != 0 && unchecked(Environment.TickCount - (int)LastDecodeClk) > 5000)
                            {
                                ErrorSb.Append(BufferQueue.Carry[0].ToString("X2") + " ");
                                BufferQueue.Carry.RemoveAt(0);
                                continue;
                            }
                        }

                        if (BufferQueue.Carry.Count >= curFrameLen)
                        {
                            // Bytes dropped during the search are logged once, when the next
                            // complete frame is found.
                            if (ErrorSb.Length > 0)
                            {
                                NLogAPP.LogApp.Instance.logger.Error(currentIP + ",Remove data:" + ErrorSb.ToString());
                                ErrorSb.Clear();
                            }
                            //将这一帧数据复制出来
                            tempBuffer = BufferQueue.Carry.GetRange(0, curFrameLen).ToArray();
                            if (checkBufferData(tempBuffer))
                            {
                                // The patient-info decoder reads 242 bytes. A 244-byte frame is cut
                                // to them, its last 2 bytes staying in the buffer as the start of
                                // the next frame; a 235-byte frame is taken whole and padded with
                                // zeros.
                                if (curFrameLen == 244 || curFrameLen == 235)
                                {
                                    if ((Byte)CommonEnumConst.FrameStyle.CMS_M9PatientInfo == tempBuffer[3])
                                    {
                                        curFrameLen = Math.Min(curFrameLen, 242);
                                        Array.Resize(ref tempBuffer, 242);
                                    }
                                }
                                // The frame leaves the buffer before it is decoded, so a frame
                                // that fails to decode is never retried.
                                BufferQueue.Carry.RemoveRange(0, curFrameLen);
                            }
                            else
                            {
                                // A rejected frame loses only its first byte, so a real frame
                                // starting inside it can still be found.
                                ErrorSb.Append(BufferQueue.Carry[0].ToString("X2") + " ");
                                BufferQueue.Carry.RemoveRange(0, 1);
                                tempBuffer = null;
                            }
                        }
                        else
                        {
                            break;
                        }

                        // tempBuffer is null when the frame was rejected, so nothing is decoded
                        // and the online state is untouched.
                        if (tempBuffer != null && tempBuffer.Length > 0)
                        {
                            this.DataTransact(tempBuffer);
                            tempBuffer = null;
                            isOnline = true;
                            if (isOnlineJust) //离线变在线，发送重置MMS消息
                            {
                                isOnlineJust = false;
                                NotifyOnline();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception ends only the current pass; the loop then tries again.
                        LogApp.Instance.logger.Error(currentIP + ",error:" + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(currentIP + ",error:" + ex.Message);
            }
        }
        /// <summary>
        /// Accepts or rejects a candidate frame by its style byte 3. The four styles isF_Monitor
        /// names must also pass CheckData, and styles isM_Monitor accepts pass with no content
        /// check. All other styles are logged and rejected, which makes DecodeRun drop one byte.
        /// </summary>
        private Boolean checkBufferData(Byte[] buffs)
        {
            try
            {
                if (isF_Monitor(buffs[3]))
                {
                    if (CheckData(buffs))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (isM_Monitor(buffs[3]))
                {
                    return true;
                }
                else
                {
                    LogApp.Instance.logger.Error("Unknown Data Type : " + buffs[3]);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.ToString());
                return false;
            }
        }
        private Boolean isF_Monitor(int pk_cmd)
        {
            try
            {
                // True for FM485, FMPatientInfo, FMNote and FMZentevik, compared as byte values.
                if (pk_cmd == (Byte)CommonEnumConst.FrameStyle.FM485 ||
                    pk_cmd == (Byte)CommonEnumConst.FrameStyle.FMPatientInfo ||
                    pk_cmd == (Byte)CommonEnumConst.FrameStyle.FMNote ||
                    pk_cmd == (Byte)CommonEnumConst.FrameStyle.FMZentevik
                    )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// 增加特殊处理：设备离线变在线发送复位报文
        /// </summary>
        public void NotifyOnline()
        {
            // Called from DecodeRun after a successful frame when isOnlineJust is set; DecodeRun
            // clears the flag before calling.
            PatientData data = new ObstetricDevInfo(ZenteNia.CommonEnumConst.FrameStyle.Online);
            data.DeviceID = this.DeviceId;
            data.DeviceIP = this.currentIP;
            this.SetDecodeData(data);
        }

        /// <summary>
        /// 数据包入显示队列
        /// </summary>
        /// <param name="data"></param>
        private void SetDecodeData(ZenteNia.PatientData data)
        {
            try
            {
                // Errors while stamping are swallowed so that the item is still queued.
                try
                {
                    // The stamped fields overwrite whatever the caller already set on the item.
                    data.CurrentDataType = CommonEnumConst.DataType.Complete;
                    data.TClass = ZenteNia.CommonEnumConst.CMSTClass.COMPLETE;
                    data.DataClass = ZenteNia.CommonEnumConst.DataStyle.Obstetrics;
                    data.DeviceID = this.DeviceId;
                    data.DeviceIP = this.currentIP;
                    // DeviceKey is the text of currentIP up to its first colon, then a colon and
                    // the device ID; an address with no colon is used whole.
                    data.DeviceKey = currentIP.Split(':')[0] + ":" + data.DeviceID;
                    data.DataUploadIndex = DataUploadIndex;
                    DataUploadIndex++;
                }
                catch (Exception)
                {
                }
                // The result queue is shared with its consumer, so the enqueue holds the queue's
                // own lock.
                lock (ResultQueue.GetLock())
                {
                    this.ResultQueue.Carry.Enqueue(data);
                }
                // This timestamp drives DecodeRun's 5000 ms rule for dropping bytes of an
                // incomplete frame; notices such as Online and ConfigChange refresh it too.
                LastDecodeClk = Environment.TickCount;
                //通知解码池中的队列容器
                this.ResultQueue.SetSignal();
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.ToString());
            }
        }


        /// <summary>
        /// 外部指示结束解包
        /// </summary>
        public void SetEndDecode()
        {
            LoopDecodeControl = false;
            this.NotifyDisconnect();
        }

        public DecodeConfig GetModelConfig()
        {
            // ModelConfig is replaced from the decoder whenever the configuration byte changes.
            return this.ModelConfig;
        }

        /// <summary>
        /// 取得解码设备的属性
        /// </summary>
        /// <returns></returns>
        public BedAttribute GetBedAttribute()
        {
            // Fills attributeBed with live counters from BufferQueue and the current state;
            // sConfig and DeviceName are empty while ModelConfig is null.
            attributeBed.DecodeThreadID = ThreadID;
            attributeBed.DeviceKey = DeviceId.ToString();
            attributeBed.AllReceiveDataL = BufferQueue.ALL_ReceiveL;
            attributeBed.ReceiveDataNumber = BufferQueue.current_ReceiveN;
            attributeBed.ReceiveDataL = BufferQueue.current_ReceiveL;
            attributeBed.DevEdition = sevEdition;
            attributeBed.IsOnline = isOnline;
            attributeBed.sConfig = this.ModelConfig != null ? this.ModelConfig.sConfig : "";
            attributeBed.DeviceID = this.DeviceId;
            attributeBed.DeviceName = this.ModelConfig != null ? this.ModelConfig.DevName : "";
            attributeBed.DeviceIP = this.currentIP;
            attributeBed.Protocol = ZenteNia.CommonEnumConst.DataStyle.Obstetrics;
            // One more than the number of items stamped so far, i.e. the index the next item will
            // get.
            attributeBed.DataIndex = DataUploadIndex;
            return attributeBed;
        }
        public void SetBedAttribute(BedAttribute attributes)
        {
            // Only the decode thread ID is taken; all other attributes are ignored.
            this.ThreadID = attributes.DecodeThreadID;
        }

    }
}
