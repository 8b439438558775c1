/*
 * Checks and converts raw monitor traffic before decoding. DecodeStateCheck moves newly received
 * bytes into the working Carry list. From LastDecodeClk, DataComing and isOnline it decides
 * whether the link has gone quiet too long; its online timeout path clears Carry and resets
 * LastDecodeClk, so the next call measures from DataComing again. CheckData with CheckSum,
 * GetCheckSum, and checkData with CRCUint16 validate frames by an 8-bit sum, a folded 16-bit sum
 * and a CRC-16. The other helpers parse key=value text, decode ASCII, UTF-8 and UTF-16 byte runs
 * while dropping DisableChar characters, derive a device ID, and turn times into text or bytes.
 */
using NLogAPP;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ZenteNia
{
    public class DataCheck:BasicProperty
    {
        /// <summary>
        /// These characters are dropped by the text decoders when filtering is on. The set includes
        /// '?', so ASCII bytes above 0x7F, which decode as '?', are dropped as well.
        /// </summary>
        private string DisableChar = "='%_[]\\/:*?<>|\"@";
        /// <summary>
        /// 错误日志拼接
        /// </summary>
        protected StringBuilder ErrorSb = new StringBuilder();
        /// <summary>
        /// 线程ID
        /// </summary>
        protected int ThreadID = 0;
        /// <summary>
        /// 数据接收时间
        /// </summary>
        protected long DataComing = 0;
        /// <summary>
        /// 处理缓存数据时间
        /// </summary>
        protected long LastDecodeClk = 0;
        private double timeTicks;
        private double timespan;
        /// <summary>
        /// This is the next TickCount at which the it20 bad-signal message may be logged again,
        /// which limits it to one message per five seconds.
        /// </summary>
        private long timeLogFlag;
        protected BedAttribute attributeBed;
        protected bool FirstStart = true;
        /// <summary>
        /// DecodeStateCheck overwrites this with its seconds argument on each call that passes the
        /// LoopDecodeControl test, and the value appears in the timeout log.
        /// </summary>
        protected int TimeoutSeconds = 6; //单位: 秒
        /// <summary>
        /// 上次运行时间
        /// </summary>
        protected string LastRunTime = string.Empty;
        /// <summary>
        /// 数据解码前检查
        /// </summary>
        /// <param name="bufferQueue"></param>
        /// <param name="moveData"></param>
        /// <param name="seconds"></param>初始解码状态时间
        /// <returns></returns>
        protected bool DecodeStateCheck(DataCarry<List<byte>> bufferQueue, bool moveData, int seconds = 6)
        {
            bool rtn = false;
            try
            {
                // With decoding switched off nothing is moved or checked, and no timeout is
                // reported.
                if (!LoopDecodeControl)
                {
                    return false;
                }
                if (moveData)
                {
                    Byte[] buf = null;
                    if (bufferQueue != null && bufferQueue.CacheNetData != null && bufferQueue.CacheNetData.Count > 0)
                    {
                        // The copy and the Clear happen under the carrier's lock, so a writer
                        // holding the same lock cannot add bytes between them.
                        lock (bufferQueue.GetLock())
                        {
                            buf = bufferQueue.CacheNetData.ToArray();
                            bufferQueue.CacheNetData.Clear();
                        }
                    }
                    if (buf != null)
                    {
                        // Receive counters change only for batches of two or more bytes; a single
                        // byte is appended without being counted.
                        if (buf.Length > 1)
                        {
                            // Carry keeps growing across calls; in this method only the online
                            // timeout path below clears it.
                            bufferQueue.Carry.AddRange(buf);
                            bufferQueue.ALL_ReceiveL += buf.Length;
                            bufferQueue.current_ReceiveL = buf.Length;
                            bufferQueue.current_ReceiveN++;
                        }
                        else if (buf.Length == 1)
                        {
                            bufferQueue.Carry.Add(buf[0]);
                        }
                    }
                }
                TimeoutSeconds = seconds;
                // A LastDecodeClk of 0, as at start or after the reset below, makes the wait count
                // from DataComing; with seconds 6 the limit is 6000 ms. This branch only reports
                // the timeout and leaves Carry alone.
                if (LastDecodeClk == 0)
                {
                    //持续6秒没有数据产生
                    timeTicks = 1000 * seconds;
                    timespan = Environment.TickCount - DataComing;
                    if (timespan > timeTicks)
                    {
                        NLogAPP.LogApp.Instance.logger.Error($"{currentIP} * *TimeOut,Data Decode TimeTicks:LastDecodeClk==0,{seconds} Second.");
                        rtn = true;
                    }
                }
                else
                {
                    // A seconds value of 0 turns the check off once LastDecodeClk is set, and this
                    // exit also skips the timeout log at the end.
                    if (seconds == 0)
                    {
                        return false;
                        //不再进行超时比较
                    }
                    //Online
                    if (isOnline && LastDecodeClk != 0)
                    {
                        timeTicks = 1000 * TimeoutSeconds;
                        //最近数据产生到目前已经6秒中没有新数据则进行解码
                        timespan = unchecked(Environment.TickCount - (int)LastDecodeClk);
                        if (timespan > timeTicks && LastDecodeClk != 0)
                        {
                            // For device names containing it20 in any letter case, a quiet period
                            // is only logged, at most once per 5000 ms. Carry is kept and the
                            // method returns false.
                            if (attributeBed.DeviceName.ToLower().Contains("it20"))
                            {
                                if (Environment.TickCount >= timeLogFlag)
                                {
                                    timeLogFlag = Environment.TickCount + 5000;
                                    NLogAPP.LogApp.Instance.logger.Error($"{currentIP} * * bad signal {attributeBed.DeviceName}");
                                }
                            }
                            else
                            {
                                if (bufferQueue.Carry.Count > 0)
                                {

                                    // At most the first 50 buffered bytes are logged in hex before
                                    // the whole buffer is dropped.
                                    var doPrintCount = bufferQueue.Carry.Count >= 50 ? 50 : bufferQueue.Carry.Count;
                                    NLogAPP.LogApp.Instance.logger.Error($"{currentIP} * *TimeOut, RemoveRange data length={bufferQueue.Carry.Count},head datas {string.Join(",", bufferQueue.Carry.GetRange(0, doPrintCount).Select(tt => tt.ToString("X2")))}");
                                }
                                bufferQueue.Carry.Clear();
                                // Resetting LastDecodeClk sends the next call to the DataComing
                                // branch above.
                                LastDecodeClk = 0;
                                rtn = true;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception is reported to the caller as a timeout.
                rtn = true;
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
            }
            if (rtn)
            {
                NLogAPP.LogApp.Instance.logger.Info($"{currentIP} TimeOut with {TimeoutSeconds} LastRunTime={LastRunTime}");
            }
            return rtn;
        }

        /// <summary>
        /// 校验长度和效验值
        /// </summary>
        /// <param name="praBuffer"></param>
        /// <returns></returns>
        protected bool CheckData(byte[] praBuffer)
        {
            try
            {
                // Bytes 0 and 1 hold the length little-endian and must equal the total size minus
                // 2, so a 10-byte frame carries 0x08, 0x00. Byte 4 must equal the low 8 bits of
                // the sum of bytes 6 to the end. A frame too short to index, or shorter than 6
                // bytes, throws and gives false.
                int PackageLength = praBuffer[1] * 256 + praBuffer[0];
                int iLenBuffer = praBuffer.Length;
                if ((iLenBuffer - 2) == PackageLength)
                {
                    int header = praBuffer[4];
                    byte[] dataBuffer = new byte[iLenBuffer - 6];
                    System.Buffer.BlockCopy(praBuffer, 6, dataBuffer, 0, iLenBuffer - 6);
                    byte Header_CheckSum = CheckSum(dataBuffer, 0, dataBuffer.Length - 1);
                    if (header == Header_CheckSum)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }


            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 校验数据和
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="From"></param>
        /// <param name="nTo"></param>
        /// <returns></returns>
        protected Byte CheckSum(byte[] buf, long From, long nTo)
        {
            try
            {
                // Both ends of the range are inclusive. For 0xF0 and 0x20 the sum 0x110 keeps its
                // low byte 0x10. An out-of-range index is logged and gives 0.
                long sum = 0, x;
                for (x = From; x <= nTo; x++)
                    sum += buf[x];
                return (Byte)(sum & 0xff);
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 从数据转换成字典
        /// </summary>
        /// <param name="dataString"></param>
        /// <param name="fixKeys"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetDictionayFromString(string dataString,string[] fixKeys=null)
        {
            // The result is never null; after any exception the pairs parsed so far are returned.
            Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
            try
            {
                if (!string.IsNullOrEmpty(dataString))
                {
                    // Entries split on ';'. An entry without ',' must be exactly key=value;
                    // anything else is skipped. A key that comes again takes its later value.
                    string[] underSplit = dataString.Split(';');
                    if (underSplit != null)
                    {
                        string[] data = null;
                        int groupIndex = 0;
                        foreach (var entry in underSplit)
                        {
                            if (!string.IsNullOrEmpty(entry))
                            {
                                if (!entry.Contains(","))
                                {
                                    data = entry.Split('=');
                                    if (data != null && data.Length == 2)
                                    {
                                        keyValuePairs[data[0].ToString()] = data[1].ToString();
                                        data = null;
                                    }
                                }
                                else
                                {
                                    if (fixKeys != null && fixKeys.Length>0)
                                    {
                                        
                                        // With fixKeys {x}, "a=1;x=2,y=3;x=4,y=5" gives a=1, x0=2
                                        // and x1=4. Each comma entry is one group, only keys
                                        // listed in fixKeys are kept, and each kept key gets its
                                        // group number appended.
                                        var items = entry.Split(',');
                                        foreach (var item in items)
                                        {
                                            data = item.Split('=');
                                            foreach (var k in fixKeys)
                                            {
                                                // A matching item without '=' has no value part; the
                                                // exception that follows ends parsing through the
                                                // outer catch.
                                                if (k == data[0])
                                                {
                                                    keyValuePairs[data[0].ToString() + groupIndex] = data[1].ToString();
                                                    break;
                                                }
                                            }
                                        }                                   
                                        // The group number advances once per comma entry, even
                                        // when none of its items matched.
                                        groupIndex++;
                                    }
                                    else
                                    {
                                        NLogAPP.LogApp.Instance.logger.Error($"fixKeys is null **********");
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }

            return keyValuePairs;
        }

        /// <summary>
        /// 从数据转换成字典
        /// </summary>
        /// <param name="dataString"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetDictionayFromString(string dataString )
        {
            // A call with only the string binds to this overload, because C# prefers a candidate
            // that needs no default arguments. Comma entries are therefore not grouped here.
            Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
            try
            {
                if (!string.IsNullOrEmpty(dataString))
                {
                    string[] underSplit = dataString.Split(';');
                    if (underSplit != null)
                    {
                        string[] data = null;
                        foreach (var entry in underSplit)
                        {
                            if (!string.IsNullOrEmpty(entry))
                            {
                                // An entry must split into exactly two parts, so "k=v=w" and "k"
                                // are skipped; a repeated key keeps its last value.
                                data = entry.Split('=');
                                if (data != null && data.Length == 2)
                                {
                                    keyValuePairs[data[0].ToString()] = data[1].ToString();
                                    data = null;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }

            return keyValuePairs;
        }

        /// <summary>
        /// 将由多个ASCII字符组成的数据转换成字符串
        /// </summary>
        /// <param name="recvDataBuf"></param>
        /// <param name="startPos"></param>
        /// <param name="length"></param>
        /// <param name="disableCharCheck"></param>
        /// <returns></returns>
        protected string ASCIIToString(byte[] recvDataBuf, int startPos, int length, bool disableCharCheck = true)
        {
            StringBuilder sb = new StringBuilder();
            // Encoding.ASCII turns bytes above 0x7F into '?'. Decoding stops at the first NUL, and
            // by default DisableChar characters are dropped.
            char[] rtn = Encoding.ASCII.GetChars(recvDataBuf, startPos, length);
            foreach (char chr in rtn)
            {
                if (chr == 0 || chr.Equals('\0'))
                {
                    break;
                }
                else
                {
                    if (disableCharCheck)
                    {
                        if (DisableChar.IndexOf(chr) == -1)
                        {
                            sb.Append(chr);
                        }
                    }
                    else
                    {
                        sb.Append(chr);
                    }
                }
            }
            //remove the whitesapce which is used to fill the buffer.
            string strResult = sb.ToString().Trim();
            sb.Clear();
            return strResult;
        }

        /// <summary>
        /// Unicode转换为字符串
        /// </summary>
        /// <param name="decodeBuf"></param>
        /// <param name="len"></param>
        /// <param name="from"></param>
        /// <returns></returns>
        public string UnicodeToString(byte[] decodeBuf, int len, int from)
        {
            // Each character is a little-endian 16-bit unit, so bytes 0x41, 0x00 give 'A'. A zero
            // unit ends the text, DisableChar characters are dropped, and the result is trimmed.
            StringBuilder sb = new StringBuilder(len / 2);
            int c = 0;
            int iLength = from + len;
            for (int i = from; i < iLength; i += 2)
            {
                c = decodeBuf[i] + decodeBuf[i + 1] * 256;
                if (c == 0)
                {
                    break;
                }
                char chr = Convert.ToChar(c);
                if (!string.IsNullOrEmpty(DisableChar))
                {
                    if (DisableChar.IndexOf(chr) == -1)
                    {
                        sb.Append(chr);
                    }
                }
                else
                {
                    sb.Append(chr);
                }
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// 将由多个UTF8字符组成的数据转换成字符串
        /// </summary>
        /// <param name="recvDataBuf"></param>
        /// <param name="startPos"></param>
        /// <param name="length"></param>
        /// <param name="disable"></param>
        /// <param name="disZero"></param>
        /// <returns></returns>
        protected string UTF8ToString(byte[] recvDataBuf, int startPos, int length, bool disable, bool disZero = true)
        {
            string strResult = string.Empty;
            // A zero or negative length returns an empty string without decoding anything.
            if (length > 0)
            {
                StringBuilder sb = new StringBuilder();
                // Invalid UTF-8 sequences decode to U+FFFD, which is not in DisableChar and so is
                // kept. The text ends at the first NUL.
                char[] rtn = Encoding.UTF8.GetChars(recvDataBuf, startPos, length);
                foreach (char chr in rtn)
                {
                    if (disZero)
                    {
                        if (chr == 0)
                        {
                            break;
                        }
                        else if (chr.Equals('\0'))
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (chr.Equals('\0'))
                        {
                            break;
                        }
                    }
                    if (disable)
                    {
                        if (DisableChar.IndexOf(chr) == -1)
                        {
                            sb.Append(chr);
                        }
                    }
                    else
                    {
                        sb.Append(chr);
                    }
                }
                //remove the whitesapce which is used to fill the buffer.
                strResult = sb.ToString().Trim();
                sb.Clear();
            }
            return strResult;

        }

        /// <summary>
        /// 老CMS推送ID
        /// </summary>
        /// <param name="srcBuffer"></param>
        /// <param name="clientIP"></param>
        /// <returns></returns> 
        protected int getDeviceIDForOLDCMS(byte[] srcBuffer, string clientIP)
        {
            int devID = 0;
            // srcBuffer needs at least 240 bytes. When byte 239 is 0xFF the ID is byte 36 minus
            // 10, which goes negative for values below 10.
            if (srcBuffer[239] == 0xff)
            {
                devID = srcBuffer[36] - 10;
            }
            else if ((srcBuffer[239] + 10) == srcBuffer[237])
            {
                // Otherwise byte 239 is the ID when byte 237 equals it plus 10, for example 5 and
                // 15.
                devID = srcBuffer[239];
            }
            else
            {
                try
                {
                    // If neither rule applies, the last dotted part of the text before ':' is
                    // used, so "a.b.c.25:port" gives 25; any parse failure leaves 0.
                    string last = clientIP.Split(':')[0].ToString(CultureInfo.InvariantCulture).Split('.')[3];
                    devID = int.Parse(last);
                }
                catch
                {
                    ;
                }

            }
            return devID;
        }

        /// <summary>
        /// 判断是否是M设备  
        /// </summary>
        /// <param name="frameStyle"></param>
        /// <returns></returns>
        protected bool isM_Monitor(byte frameStyle)
        {
            try
            {
                // Values below 10 return early; the list holds ten frame-style codes, all of them
                // above that bound.
                if (frameStyle < 10)
                {
                    return false;
                }
                List<byte> enumM = new List<byte>() { 0x11, 0x12, 0x13, 0x1E, 0x1F, 0x20, 0x21, 0x22, 0x50, 0x51 };
                if (enumM.Contains(frameStyle))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 和校验
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        protected UInt16 GetCheckSum(byte[] buff, int size)
        {
            try
            {
                // Adds 16-bit words read by BitConverter in host byte order and adds an odd
                // trailing byte as it is. It then folds carries back into the low 16 bits and
                // returns the ones' complement. Words 0xFFFF and 0x0001 sum to 0x10000, fold to
                // 0x0001 and give 0xFFFE. A size past the buffer is logged and gives 0.
                uint chsum = 0;
                int index = 0;
                while (size >= 2)
                {
                    chsum += BitConverter.ToUInt16(buff, index);
                    index += 2;
                    size -= 2;
                }

                if (size == 1)
                    chsum += buff[index];

                while ((chsum & 0xFFFF0000) != 0)
                    chsum = (chsum >> 16) + (chsum & 0xFFFF);

                return (UInt16)(~chsum);
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 创建服务器IP字符  
        /// </summary>
        /// <returns></returns>
        public byte[] CreatServerIpStr()
        {
            // Each non-IPv6 local address adds its bytes in order, so two IPv4 addresses give 8
            // bytes. Name resolution sits outside the try, so its exceptions reach the caller.
            IPAddress[] ipAddList = Dns.GetHostAddresses(Dns.GetHostName());
            List<byte> AllIPs = new List<byte>();
            try
            {
                foreach (IPAddress item in ipAddList)
                {
                    if (item.AddressFamily != AddressFamily.InterNetworkV6)
                    {
                        AllIPs.AddRange(item.GetAddressBytes());
                    }
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
            }
            ipAddList = null;
            return AllIPs.ToArray();
        }

        /// <summary>
        /// 获取时间数据
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected string GetDatetime(byte[] buff, ref int index)
        {
            //"%u-%u-%u %u:%u:%u"
            StringBuilder sb = new StringBuilder();
            // Reads a 2-byte year in host byte order, then month, day, hour, minute and second as
            // single bytes, each padded to two digits, so month 3 prints as "03". The index then
            // moves past all 7 bytes.
            sb.Append(BitConverter.ToUInt16(buff, index).ToString());
            sb.Append("-");
            sb.Append(buff[index + 2].ToString().PadLeft(2, '0'));
            sb.Append("-");
            sb.Append(buff[index + 3].ToString().PadLeft(2, '0'));
            sb.Append(" ");
            sb.Append(buff[index + 4].ToString().PadLeft(2, '0'));
            sb.Append(":");
            sb.Append(buff[index + 5].ToString().PadLeft(2, '0'));
            sb.Append(":");
            sb.Append(buff[index + 6].ToString().PadLeft(2, '0'));
            index = index + 7;
            return sb.ToString();
        }

        //时间结构转换
        public byte[] GetDateTime(CommonEnumConst.NetTimeStruct time)
        {
            try
            {
                List<byte> bodyList = new List<byte>();
                // Bytes follow the order year, month, day, hour, minute, second, week. The year
                // takes as many bytes as BitConverter.GetBytes gives for its type, and each other
                // field keeps only its low byte.
                bodyList.AddRange(BitConverter.GetBytes(time.Year));
                bodyList.Add((byte)time.Month);
                bodyList.Add((byte)time.Day);
                bodyList.Add((byte)time.Hour);
                bodyList.Add((byte)time.Minute);
                bodyList.Add((byte)time.Second);
                bodyList.Add((byte)time.Week);
                return bodyList.ToArray();
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// CMS-Interal_V1.2 协议校验
        /// </summary>
        /// <param name="needData"></param>
        /// <returns></returns>
        protected bool checkData(byte[] needData)
        {
            try
            {
                // The hex dump is taken first, so the log shows the frame before its CRC bytes are
                // cleared.
                string DataString = string.Join(",", needData.Select(tt => tt.ToString("X2")));
                // Bytes 6 and 7 hold the CRC, high byte first. They are zeroed in the caller's
                // array, and stay zero after return, because the CRC is computed over the whole
                // frame with that field as zero.
                int srcData = needData[6] * 256 + needData[7];
                needData[6] = 0;
                needData[7] = 0;
                if (CRCUint16(needData, needData.Length) == srcData)
                {
                    return true;
                }
                else
                {
                    NLogAPP.LogApp.Instance.logger.Info("CRC Error,srcDATA:" + DataString);
                    return false;
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// CMS-Interal_V1.2 校验
        /// </summary>
        /// <param name="data"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        protected uint CRCUint16(byte[] data, int len)
        {
            byte i;
            // This is a CRC-16 with polynomial 0x1021, start value 0, most significant bit first
            // and no final XOR; a single zero byte gives 0.
            UInt32 crc = 0;
            int index = 0;
            try
            {
                while (len-- != 0)
                {
                    // Each byte enters at bits 8 to 15. Then eight shift steps follow, and each
                    // one XORs in the polynomial when bit 15 was set before the shift.
                    crc ^= (((UInt32)data[index]) << 8);
                    for (i = 0x80; i != 0; i /= 2)
                    {
                        if ((crc & 0x8000) != 0)
                        {
                            crc *= 2;
                            crc ^= 0x1021;
                        }
                        else
                        {
                            crc *= 2;
                        }
                    }
                    ++index;
                }
                // Bits above 16 pile up in the 32-bit value but never move down into the low 16,
                // so one mask at the end is enough.
                crc &= 0xFFFF;
                return crc;
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
                return 0;
            }
        }
    }
}
