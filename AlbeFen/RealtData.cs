/*
 * Validates one monitor datagram and splits it into decoded record objects. DecocdeData checks the
 * declared length and the CRC, then branches on the command word. History replies go to
 * DecocdeData07d3, which cuts the payload into one BasicData per event in HistoryData. Live frames
 * yield a monitoring block that is either decoded directly or, when typed blocks follow, passed
 * with each block through OhterDecode and decodeOtherData to a decoder such as Note, SPO2 or Nibp.
 * Any failure is logged and reported to the caller as null.
 */
using NLogAPP;
using System;
using System.Linq;
using System.Text;

namespace AlbeFen
{
    /// <summary>
    /// 解码归类
    /// </summary>
    public class RealtData : DataBase
    {
        /// <summary>
        /// Set once by the constructor and copied onto the typed records built here before their
        /// MakeBraletiaData runs.
        /// </summary>
        public int deviceID = -1;
        public RealtData(int deviceid)
        {
            deviceID = deviceid;
        }

        /// <summary>
        /// 开始解析总调度方法
        /// </summary>
        /// <param name="messageBuffer"></param>
        /// <returns></returns>
        public BasicData DecocdeData(byte[] messageBuffer)
        {
            try
            {
                // The container collects header fields and either dalvibexData (live frames) or
                // HistoryData (history replies). It is returned only if one of these decoded;
                // otherwise the result is null.
                BasicData braletia485data = new BasicData();
                //数据长度合法
                int length = messageBuffer[2] * 256 + messageBuffer[3] + 6;
                // Bytes 2-3 hold a big-endian body length that excludes 6 framing bytes, so 0x00
                // 0x50 means an 86-byte datagram; any other size is rejected. A datagram shorter
                // than 4 bytes throws here and ends as null.
                if (length == messageBuffer.Length)
                {
                    //数据做CRC校验
                    int currentCRC = messageBuffer[length - 2] * 256 + messageBuffer[length - 1];
                    // The received CRC is read big-endian from the last two bytes, which are then
                    // zeroed so ConCRC can write its own result there. This changes the caller's
                    // array, whose last two bytes end up holding the recomputed CRC.
                    messageBuffer[length - 2] = 0x00;
                    messageBuffer[length - 1] = 0x00;
                    ZentevikCRC crc = new ZentevikCRC();
                    crc.ConCRC(ref messageBuffer, length - 2);
                    int nowCRC = messageBuffer[length - 2] * 256 + messageBuffer[length - 1];
                    if (nowCRC == currentCRC)
                    {
                        // Offsets 8-9 hold the command word. Only 0x07d3 and 0x07d1 are handled;
                        // any other leaves both result fields empty and returns null.
                        int indexflag = 8;
                        //判断命令对象
                        int commandword = U16(messageBuffer, indexflag);
                        indexflag += 2;
                        if (0x07d3 == commandword) //扩展历史查询
                        {
                            braletia485data.is07d3Decode = true;
                            DecocdeData07d3(messageBuffer, ref braletia485data);
                        }
                        else if (0x07d1 == commandword) //固定数据解析
                        {
                            //判断额外数据长度
                            int otherdatalength = U16(messageBuffer, indexflag);
                            // The extra-data length read at offset 10 must fit inside the body: in
                            // an 82-byte frame it may be at most 68. When it does not fit, nothing
                            // is decoded and the result is null.
                            if ((length - 12) >= (otherdatalength + 2))
                            {
                                indexflag += 2;
                                braletia485data.Mac = getMacString(messageBuffer, indexflag);
                                indexflag += 6;
                                braletia485data.patientID = getSerailNumber(messageBuffer, indexflag);
                                indexflag += 4;
                                braletia485data.DataID = getSerailNumber(messageBuffer, indexflag);
                                indexflag += 4; //新增4个字节时间戳数据
                                // After the 4-byte timestamp another 8 bytes are skipped, so the
                                // block-type byte is read at offset 34. Any value other than 0x43
                                // leaves dalvibexData null.
                                indexflag += 8;
                                if (0x43 == messageBuffer[indexflag]) //实时数据块
                                {
                                    indexflag += 1;
                                    // The 45-byte monitoring block is copied from the fixed offset
                                    // 35, which equals indexflag at this point; a header change
                                    // must update both.
                                    byte[] moniData = new byte[45];
                                    Buffer.BlockCopy(messageBuffer, 35, moniData, 0, 45);
                                    indexflag += 45;
                                    // A frame of exactly 82 bytes carries only the monitoring
                                    // block and the CRC, so it becomes a plain BasicData. Longer
                                    // frames carry typed blocks starting at offset 80.
                                    if (indexflag + 2 == length)  //最后2个字节是CRC校验位
                                    {
                                        braletia485data.dalvibexData = new BasicData();
                                        braletia485data.dalvibexData.basicData(moniData);
                                        braletia485data.dalvibexData.deviceID = deviceID; //设置设备ID
                                        braletia485data.dalvibexData.MakeBraletiaData();
                                        NLogAPP.LogApp.Instance.logger.Trace(braletia485data.DataID + "   ***** over *****");
                                    }
                                    else
                                    {
                                        OhterDecode(messageBuffer, braletia485data, length, indexflag, moniData); //整体数据解密
                                    }
                                }
                            }
                        }
                        // Only frames that ended up with a successfully decoded dalvibexData, or a
                        // fully decoded history in HistoryData, are returned.
                        if (braletia485data != null && ((braletia485data.dalvibexData != null && braletia485data.dalvibexData.DecodeResult == true) || (braletia485data.is07d3Decode && braletia485data.DecodeResult)))
                        {
                            return braletia485data;
                        }
                        else
                        {
                            // Both failure paths return null and differ only in the log text,
                            // which tells history failures apart from live ones.
                            if (braletia485data.is07d3Decode)
                            {
                                NLogAPP.LogApp.Instance.logger.Error(" *** braletia485data error.return null");
                                return null;
                            }
                            NLogAPP.LogApp.Instance.logger.Error(" braletia485data error.return null");
                            return null;
                        }
                    }
                    else
                    {
                        NLogAPP.LogApp.Instance.logger.Error(" CRC error.return null");
                        return null;
                    }
                }
                else
                {
                    NLogAPP.LogApp.Instance.logger.Error(" length error.return null");
                    return null;
                }

            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Walks the typed blocks that follow the monitoring block and hands each one to
        /// decodeOtherData with the same moniData. A block that runs past the buffer makes
        /// BlockCopy throw. That stops the walk but keeps whatever dalvibexData the earlier blocks
        /// produced.
        /// </summary>
        private void OhterDecode(byte[] messageBuffer, BasicData braletia485data, int length, int indexflag, byte[] moniData)
        {
            try
            {
                int otherlength = 0;
                byte[] block = null;
                // Blocks are read until only the CRC is left.
                while (indexflag + 2 < length)
                {
                    //单个额外数据长度
                    otherlength = U16(messageBuffer, indexflag);
                    int otherlengthDatashow = U16(messageBuffer, indexflag + 2);
                    // The block size comes from the two header fields: first+2 when the first
                    // exceeds the second, otherwise second+4. Fields 10 and 8 give 12 bytes, while
                    // fields 5 and 9 give 13.
                    if (otherlength > otherlengthDatashow)
                    {
                        otherlength += 2;
                    }
                    else
                    {
                        otherlength = otherlengthDatashow + 2 + 2;
                    }
                    block = new byte[otherlength]; //另一个数据块
                    Buffer.BlockCopy(messageBuffer, indexflag, block, 0, otherlength);
                    // Each block replaces braletia485data.dalvibexData, so only the last block
                    // decoded survives.
                    decodeOtherData(braletia485data, length, moniData, block);
                    indexflag += otherlength;
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the type byte at block offset 4, after the two U16 header fields, and replaces
        /// braletia485data.dalvibexData with the matching decoder built from moniData plus a slice
        /// of the block. Decoder constructors catch their own errors and report them through
        /// DecodeResult. An exception inside a case, such as a slice running past the block, is
        /// logged and leaves dalvibexData as it was.
        /// </summary>
        private void decodeOtherData(BasicData braletia485data, int length, byte[] moniData, byte[] block)
        {
            try
            {
                int index = 0;
                int tmplen = U16(block, index);
                index += 2;
                index += 2;//实际链接长度
                switch (block[index])
                {
                    case 0x4E://标注
                        try
                        {
                            index++;
                            // An optional 0x00 after the type byte is skipped; the note text is
                            // everything left in the block.
                            if (block[index] == 0x00)
                            {
                                index++;
                            }
                            int notelength = block.Length - index;

                            byte[] notetmp = new byte[notelength];
                            Buffer.BlockCopy(block, index, notetmp, 0, notelength);
                            braletia485data.dalvibexData = new Note(moniData, notetmp);
                            braletia485data.dalvibexData.deviceID = this.deviceID; //设置设备ID
                            braletia485data.dalvibexData.MakeBraletiaData();
                            index += notelength;
                            NLogAPP.LogApp.Instance.logger.Trace(braletia485data.DataID + "*****标注解析 ");
                        }
                        catch (Exception ex)
                        {
                            NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
                        }

                        break;
                    case 0x53://SPO2
                        try
                        {
                            index++;
                            // SPO2 takes the 3 bytes after the type byte, at block offsets 5-7.
                            byte[] spo2tmp = new byte[3];
                            Buffer.BlockCopy(block, index, spo2tmp, 0, 3);
                            braletia485data.dalvibexData = new SPO2(moniData, spo2tmp);
                            braletia485data.dalvibexData.deviceID = this.deviceID; //设置设备ID
                            braletia485data.dalvibexData.MakeBraletiaData();
                            index += 3;
                            NLogAPP.LogApp.Instance.logger.Trace(braletia485data.DataID + "*****SPO2解析 ");
                        }
                        catch (Exception ex)
                        {
                            NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
                        }

                        break;
                    case 0x50: //NIBP
                        try
                        {
                            index++;
                            // NIBP takes the 8 bytes at block offsets 5-12, so a block shorter
                            // than 13 bytes makes BlockCopy throw.
                            byte[] nibptmp = new byte[8];
                            Buffer.BlockCopy(block, index, nibptmp, 0, 8);
                            braletia485data.dalvibexData = new Nibp(moniData, nibptmp);
                            braletia485data.dalvibexData.deviceID = this.deviceID; //设置设备ID
                            braletia485data.dalvibexData.MakeBraletiaData();
                            index += 8;
                            index++;
                            NLogAPP.LogApp.Instance.logger.Trace(braletia485data.DataID + "*****NIBP解析 ");
                        }
                        catch (Exception ex)
                        {
                            NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
                        }

                        break;
                    case 0x4C://0x4C  standby
                        try
                        {
                            index++;
                            byte[] standbytmp = new byte[1];
                            // The standby byte is 6 bytes past the type byte.
                            standbytmp[0] = block[index + 6];
                            // With index now 5, the standby byte comes from block offset 11.
                            braletia485data.dalvibexData = new Standby(moniData, standbytmp);
                            braletia485data.dalvibexData.deviceID = this.deviceID; //设置设备ID
                            braletia485data.dalvibexData.MakeBraletiaData();
                            index += length - 2 - index;
                            NLogAPP.LogApp.Instance.logger.Trace(braletia485data.DataID + "*****Standby ");
                        }
                        catch (Exception ex)
                        {
                            NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
                        }

                        break;
                    //常规数据段=
                    case 0x4D://0x4D alarm
                        try
                        {
                            index++;
                            byte[] alarmtmp = new byte[1];
                            // The alarm byte is the one right after the type byte, at block offset
                            // 5.
                            alarmtmp[0] = block[index];
                            braletia485data.dalvibexData = new Alarm(moniData, alarmtmp);
                            braletia485data.dalvibexData.deviceID = this.deviceID; //设置设备ID
                            braletia485data.dalvibexData.MakeBraletiaData();
                            index++;
                            NLogAPP.LogApp.Instance.logger.Trace(braletia485data.DataID + "*****报警状态 ");
                        }
                        catch (Exception ex)
                        {
                            NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
                        }

                        break;
                    case 0x07: //历史数据流数据流水号
                        try
                        {
                            // Here the U16 that starts at the type byte must equal 0x07d2. It is
                            // followed by a U16 length at offset 6 and that many bytes from offset
                            // 8. Unlike the other cases, this one neither sets deviceID nor calls
                            // MakeBraletiaData. Any other value only has the block logged.
                            if (0x07d2 == U16(block, index))
                            {
                                index += 2;
                                int dtlen = U16(block, index);
                                index += 2;
                                byte[] timetmp = new byte[dtlen];
                                Buffer.BlockCopy(block, index, timetmp, 0, dtlen);
                                braletia485data.dalvibexData = new DataIDCounter(moniData, timetmp);
                                index += dtlen;
                                NLogAPP.LogApp.Instance.logger.Trace(braletia485data.DataID + "*****0x07d2 ");
                            }
                            else
                            {
                                printData(block);
                            }

                        }
                        catch (Exception ex)
                        {
                            NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
                        }
                        break;
                    case 0x52://0x52 打印状态
                        try
                        {
                            index++;
                            byte[] printtmp = new byte[1];
                            // The print status is the byte at block offset 5.
                            printtmp[0] = block[index];
                            braletia485data.dalvibexData = new PrintState(moniData, printtmp);
                            braletia485data.dalvibexData.deviceID = this.deviceID; //设置设备ID
                            braletia485data.dalvibexData.MakeBraletiaData();
                            index += 1;
                            NLogAPP.LogApp.Instance.logger.Trace(braletia485data.DataID + "*****打印机状态 ");
                        }
                        catch (Exception ex)
                        {
                            NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
                        }
                        break;
                    default:
                        try
                        {
                            // Unknown types still produce a plain record from the monitoring
                            // block, so the frame is still returned; the block itself is logged as
                            // hex.
                            braletia485data.dalvibexData = new BasicData();
                            braletia485data.dalvibexData.basicData(moniData);
                            braletia485data.dalvibexData.deviceID = this.deviceID; //设置设备ID
                            braletia485data.dalvibexData.MakeBraletiaData();
                            printData(block);
                            NLogAPP.LogApp.Instance.logger.Trace("device id=" + deviceID + "  " + braletia485data.DataID + "*****unknow ");
                        }
                        catch (Exception ex)
                        {
                            NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Logs the buffer at Info level as space-separated uppercase hex pairs; bytes 0x4E 0x0A
        /// give "4E 0A ".
        /// </summary>
        private void printData(byte[] mBuffer)
        {
            StringBuilder sbTemp = new StringBuilder();
            for (int i = 0; i < mBuffer.Length; i++)
            {
                sbTemp.Append(mBuffer[i].ToString("X2") + " ");
            }
            NLogAPP.LogApp.Instance.logger.Info("***** other data: " + sbTemp.ToString());
        }

        /// <summary>
        /// Finds where the record after id starts. id is parsed as hexadecimal, incremented,
        /// formatted as 8 hex digits and searched for as 4 consecutive bytes from startindex
        /// onward; for id 0000001F it looks for 00 00 00 20. The index of the first match is
        /// returned. 0 means not found, and it also covers a parse failure or a partial match near
        /// the end that reads past the array.
        /// </summary>
        private int getNextDataIDIndex(string id, byte[] data, int startindex)
        {
            int index = 0;
            try
            {
                uint idflag = Convert.ToUInt32(id, 16);
                idflag++;
                string nextID = idflag.ToString("X2").PadLeft(8, '0');
                for (int i = startindex; i < data.Length; i++)
                {
                    if ((data[i].ToString("X2") == nextID.Substring(0, 2))
                        &&
                        (data[i + 1].ToString("X2") == nextID.Substring(2, 2))
                         &&
                        (data[i + 2].ToString("X2") == nextID.Substring(4, 2))
                          &&
                        (data[i + 3].ToString("X2") == nextID.Substring(6, 2))
                        )
                    {
                        index = i;
                        break;
                    }
                }
            }
            catch
            {
                index = 0;
            }
            return index;
        }

        /// <summary>
        /// 历史查询数据包解析
        /// </summary>
        /// <param name="messageBuffer"></param>
        private void DecocdeData07d3(byte[] messageBuffer, ref BasicData braletia485data)
        {
            try
            {
                // The history header is read 8 bytes further on than the offsets named below: MAC
                // at 16-21, patient ID at 22-25, the event count at 26-27, and records from offset
                // 30 after two skipped bytes.
                int indexflag = 16;
                //offset 8~13 MAC
                braletia485data.Mac = getMacString(messageBuffer, indexflag);
                indexflag += 6;
                //offset 14~17 patientid
                braletia485data.patientID = getSerailNumber(messageBuffer, indexflag);
                indexflag += 4;
                //offset 18~19 Counter of available Event objects
                int TriggeredEvents = U16(messageBuffer, indexflag);
                indexflag += 2;
                //offset 20~21 offset into 2003 attribute
                indexflag += 2;
                //Event Object Description Variable
                #region EventObjectDescriptionVariable descriptions
                braletia485data.initListForHistory();
                string historyid = "";
                byte[] histmp = null;
                StringBuilder sbTemp = new StringBuilder();
                // Each record begins with its 4-byte id and ends where the next consecutive id
                // appears; its first 13 bytes are dropped before basicData. A record at 30 whose
                // successor is found at 100 spans 70 bytes and yields 57.
                for (int i = 0; i < TriggeredEvents; i++)
                {
                    historyid = getSerailNumber(messageBuffer, indexflag);
                    int nextflag = getNextDataIDIndex(historyid, messageBuffer, indexflag);
                    if (nextflag != 0)
                    {
                        nextflag = nextflag - indexflag;
                        //历史数据经过格式化修正（修正成与0x07d1类似格式，故长度取15-2=13）
                        BasicData record = new BasicData(historyid);
                        // A record shorter than 13 bytes makes the array size negative. The
                        // exception is logged, DecodeResult is never set true, and DecocdeData
                        // returns null.
                        histmp = new byte[nextflag - 13];
                        Buffer.BlockCopy(messageBuffer, indexflag + 13, histmp, 0, nextflag - 13);
                        record.basicData(histmp);
                        braletia485data.HistoryData.Add(record);
                        indexflag += nextflag;
                        sbTemp.AppendLine(historyid + " Length=" + histmp.Length);
                    }
                    else
                    {
                        // With no successor found, this record runs up to the CRC and the loop
                        // stops, even if the event count promised more records.
                        int tmplen = messageBuffer.Length - 2 - indexflag;
                        //历史数据经过格式化修正（修正成与0x07d1类似格式，故长度取15-2=13）
                        BasicData record = new BasicData(historyid);
                        histmp = new byte[tmplen - 13];
                        Buffer.BlockCopy(messageBuffer, indexflag + 13, histmp, 0, tmplen - 13);
                        record.basicData(histmp);
                        braletia485data.HistoryData.Add(record);
                        sbTemp.AppendLine(historyid + " last Length=" + histmp.Length);
                        break;
                    }
                }
                NLogAPP.LogApp.Instance.logger.Info(sbTemp.ToString());
                // Reached only if no exception occurred while cutting records; DecocdeData tests
                // this flag to accept a history reply.
                braletia485data.DecodeResult = true;
                #endregion
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }
    }
}
