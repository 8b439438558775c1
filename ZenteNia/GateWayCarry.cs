/*
 * Cuts the raw bytes collected in a shared DataCarry cache into packets according to a GateWayRule
 * and passes them on as Base64 strings. NetDataProc calls DataSplit, which first trims bytes
 * before the head with CheckHeadFlag and checks the minimum length. It then uses CheckTailFlag to
 * find each packet end, removes the packet from the cache under the cache's lock, and keeps it
 * only if RecheckHeadFlag confirms its head. Bytes of an unfinished packet stay in the cache for
 * the next call. The batch then goes either into the HisDataList store or to OnGateWayReceive
 * subscribers.
 */
using NLogAPP;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ZenteNia
{
    public class GateWayCarry
    {
        /// <summary>
        /// Shared with the caller. Its CacheNetData is read and trimmed here, and its ServerIP,
        /// Serial and SoucePort are copied onto stored batches.
        /// </summary>
        private DataCarry<List<Byte>> BufferQueue { get; set; }
        public GateWayRule GateWayRule;
        /// <summary>
        /// When set, each batch is stored here under its lock instead of raising OnGateWayReceive.
        /// </summary>
        private DataCarry<List<GateWayData>> HisDataList;
        /// <summary>
        /// Used only in log lines and as DeviceIP of stored batches.
        /// </summary>
        private string currentIP = string.Empty;
        /// <summary>
        /// 当黏包时不符合数据包规范的，保存在此
        /// </summary>
        private StringBuilder errorDatas = new StringBuilder();

        /// <summary>
        /// 当接收到数据时触发
        /// </summary>
        public event OnGateWayHandler OnGateWayReceive;

        /// <summary>
        /// The DataCarry objects are kept by reference, not copied, so the bytes the caller adds to
        /// myqueue are the ones DataSplit consumes. ToString is called on ip, so it must not be
        /// null.
        /// </summary>
        public GateWayCarry(GateWayRule gateWayRule, ref DataCarry<List<byte>> myqueue, string ip, ref DataCarry<List<GateWayData>> hisDataList)
        {
            currentIP = ip.ToString(CultureInfo.InvariantCulture);
            GateWayRule = gateWayRule;
            BufferQueue = myqueue;
            this.HisDataList = hisDataList;
        }

        /// <summary>
        /// 将检查循环数据的数据看有没有数据 如果有标志的话 返回true
        /// 如果没有数据tailFlag 则不检查,当出现第一个尾部包时返回true
        /// </summary>
        /// <param name="loopIndex"></param>
        /// <returns></returns>
        private bool CheckTailFlag(ref int loopIndex)
        {
            // Scans forward from loopIndex for the whole tail, byte after byte, and leaves
            // loopIndex just past it. Without a full tail loopIndex ends at Count.
            bool rs = false;
            try
            {
                if (BufferQueue.CacheNetData != null && BufferQueue.CacheNetData.Count > 0)
                {
                    if (this.GateWayRule.TailFlag != null && this.GateWayRule.TailFlag.Length > 0)
                    {
                        // Example: tail 0D 0A, buffer AA 01 0D 0A 02, loopIndex 1. The match
                        // starts at 2 and loopIndex becomes 4, which is the length of the first
                        // packet including its tail.
                        for (; loopIndex < BufferQueue.CacheNetData.Count; loopIndex++)
                        {
                            var i = 0;
                            // The loop also stops at the buffer end. A tail cut off by the end of
                            // the data counts as no match, and the packet waits for more bytes.
                            while (i < GateWayRule.TailFlag.Length && loopIndex + i < BufferQueue.CacheNetData.Count
                                && BufferQueue.CacheNetData[loopIndex + i] == GateWayRule.TailFlag[i])
                            {
                                i++;
                            }
                            if (i == GateWayRule.TailFlag.Length)
                            {
                                rs = true;
                                loopIndex += i;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Errors are logged and reported as no tail found.
                LogApp.Instance.logger.Error(err.Message);
                rs = false;
            }
            return rs;
        }

        /// <summary>
        /// 对于每个网络返回的数据进行处理，保证数据满足包的格式
        /// </summary>
        public void NetDataProc()
        {
            try
            {
                // Null means the head was not found or the buffer is still shorter than
                // LeastLength; nothing is stored or sent then.
                var datasList = DataSplit();
                if (GateWayRule != null && datasList != null && datasList.Count > 0)
                {
                    List<String> returnList = new List<String>();
                    // returnList is a separate copy, so clearing datasList below does not empty
                    // what was stored or sent.
                    returnList.AddRange(datasList.ToArray());
                    // With a store set, the batch goes to HisDataList and the event is not raised.
                    // Without one it goes only to OnGateWayReceive, and it is lost if there are no
                    // subscribers.
                    if (HisDataList != null)
                    {
                        //需要缓存数据
                        try
                        {
                            // All packets of one call go into a single GateWayData with DataIndex
                            // 1 and ReceiveSuccess.
                            GateWayData gateway = new GateWayData();
                            gateway.DataBytes = returnList;
                            gateway.DataClass = CommonEnumConst.DataStyle.GateWay;
                            gateway.GetTime = DateTime.Now;
                            gateway.SoucePort = BufferQueue.SoucePort;
                            if (BufferQueue != null)
                            {
                                gateway.SouceIP = BufferQueue.ServerIP;
                                gateway.pmsgid = BufferQueue.Serial;
                                gateway.USRole = GateWayRule.USRole;

                                gateway.DeviceIP = currentIP;
                                gateway.ResultCode = CommonMessage.MessageOfGateWay.ReceiveSuccess;
                                gateway.DataIndex = 1;
                            }
                            // Adds under the object that HisDataList.GetLock returns, the same one
                            // every holder of that DataCarry gets.
                            lock (HisDataList.GetLock())
                            {
                                HisDataList.Carry.Add(gateway);
                            }
                        }
                        catch (Exception err)
                        {
                            LogApp.Instance.logger.Error(err.Message);
                        }
                    }
                    else
                    {
                        //推送给外部数据
                        if (OnGateWayReceive != null) OnGateWayReceive(CommonMessage.MessageOfGateWay.ReceiveSuccess, GateWayRule.USRole, returnList);
                    }

                    datasList.Clear();
                    datasList = null;
                }
            }
            catch (Exception err)
            {
                LogApp.Instance.logger.Error(err.Message);
            }
        }
        /// <summary>
        /// 根据包头和包尾进行解包，每个包是一个Base64字符串
        /// </summary>
        /// <returns></returns>
        public List<String> DataSplit()
        {
            // Returns null when the head is missing or the data is too short, and an empty list
            // when no complete packet is found. Otherwise it returns one Base64 string per packet
            // in arrival order. On an exception, packets collected so far are still returned,
            // though their bytes are already gone from the cache.
            List<String> result = new List<string>();
            try
            {
                if (BufferQueue != null && BufferQueue.CacheNetData != null && BufferQueue.CacheNetData.Count > 0)
                {
                    if (GateWayRule != null && GateWayRule.UseRule)
                    {

                        #region 包头及最小长度检查
                        // CheckHeadFlag drops bytes from the front of the cache until it starts
                        // with the head, so the LeastLength test below counts from the head.
                        if ((GateWayRule.HeadFlag != null && GateWayRule.HeadFlag.Length > 0) && CheckHeadFlag() == false)
                        {
                            return null;
                        }

                        if (BufferQueue.CacheNetData.Count < GateWayRule.LeastLength)
                        {
                            return null;
                        }
                        #endregion

                        #region 有包尾的情况
                        if (GateWayRule.TailFlag != null && GateWayRule.TailFlag.Length > 0)
                        {
                            // The tail search starts after the head, so head bytes are never taken
                            // as a tail. Example: head AA, tail 55, cache AA 01 55 AA 02 55 AA 03.
                            // The packets AA 01 55 and AA 02 55 are cut, then the scan from index
                            // 1 reaches the end and AA 03 stays for the next call.
                            var index = 0;//从包长取
                            int headIndex = GateWayRule.HeadFlag == null ? 0 : GateWayRule.HeadFlag.Length;
                            index = headIndex;
                            while (BufferQueue.CacheNetData != null && index < BufferQueue.CacheNetData.Count)
                            {
                                // On false, index has reached Count and the loop ends.
                                if (CheckTailFlag(ref index))
                                {
                                    var lockObj = BufferQueue.GetLock();
                                    bool lockToken = false;
                                    try
                                    {
                                        // Enter sets lockToken only when the lock is taken, and
                                        // the finally block exits only then, so the lock is
                                        // released exactly when it was acquired.
                                        System.Threading.Monitor.Enter(lockObj, ref lockToken);
                                        Byte[] rev = BufferQueue.CacheNetData.GetRange(0, index).ToArray();
                                        if (rev != null && rev.Length != 0)
                                        {
                                            BufferQueue.CacheNetData.RemoveRange(0, index);
                                            // The bytes are removed even when the head check
                                            // fails, so a packet that does not start with the head
                                            // is discarded.
                                            if (RecheckHeadFlag(rev))
                                            {
                                                result.Add(Convert.ToBase64String(rev, 0, rev.Length));//只加正确的包
                                            }
                                            // The next packet is searched again from just after
                                            // where its head should be.
                                            index = headIndex;
                                        }
                                    }
                                    finally
                                    {
                                        if (lockToken) System.Threading.Monitor.Exit(lockObj);
                                    }

                                    // errorDatas holds the hex of bytes dropped by CheckHeadFlag.
                                    // They are logged once and cleared.
                                    if (errorDatas.Length > 0)
                                    {
                                        LogApp.Instance.logger.Error(currentIP + " Head Error, Remove Hex Data=" + errorDatas.ToString());
                                        errorDatas.Clear();
                                    }
                                }
                            }
                        }
                        #endregion
                        else
                        {
                            #region 无包尾情况
                            var lockObj = BufferQueue.GetLock();
                            bool lockToken = false;
                            try
                            {
                                System.Threading.Monitor.Enter(lockObj, ref lockToken);
                                // Without a tail, the whole cache, already aligned on the head
                                // when one is set, becomes one packet.
                                Byte[] rev = BufferQueue.CacheNetData.ToArray();
                                if (rev != null && rev.Length != 0)
                                {
                                    result.Add(Convert.ToBase64String(rev, 0, rev.Length));
                                    BufferQueue.CacheNetData.RemoveRange(0, BufferQueue.CacheNetData.Count);
                                }
                            }
                            finally
                            {
                                if (lockToken) System.Threading.Monitor.Exit(lockObj);
                            }

                            if (errorDatas.Length > 0)
                            {
                                LogApp.Instance.logger.Error(currentIP + " Head Error, Remove Hex Data=" + errorDatas.ToString());
                                errorDatas.Clear();
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        //不按包处理,全部接收进来
                        var lockObj = BufferQueue.GetLock();
                        // With UseRule off there is no head, length or tail check. The whole cache
                        // becomes one string and is cleared.
                        bool lockToken = false;
                        try
                        {
                            System.Threading.Monitor.Enter(lockObj, ref lockToken);
                            Byte[] rev = BufferQueue.CacheNetData.ToArray();
                            if (rev != null && rev.Length != 0)
                            {
                                result.Add(Convert.ToBase64String(rev, 0, rev.Length));
                                BufferQueue.CacheNetData.RemoveRange(0, BufferQueue.CacheNetData.Count);
                            }
                        }
                        finally
                        {
                            if (lockToken) System.Threading.Monitor.Exit(lockObj);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogApp.Instance.logger.Error(currentIP + ",error:" + err.Message);
            }
            return result;
        }


        /// <summary>
        /// 当满足多个包头时，循环检查到第一个出现的包头标志
        /// 即将前面不正确的数据去掉
        /// </summary>
        /// <returns></returns>
        private bool CheckHeadFlag()
        {
            // Removes one byte at a time from the front until the buffer starts with the whole
            // head. A buffer holding only the start of a head is kept for the next read.
            bool rs = false;
            try
            {
                if (GateWayRule.HeadFlag != null && this.GateWayRule.HeadFlag.Length > 0)
                {
                    // Example: head AA BB, cache AA AA BB 01. The second AA fails against BB, so
                    // the first AA is dropped and logged. Matching restarts at 0 and then
                    // succeeds, giving true with cache AA BB 01.
                    var i = 0;
                    while (BufferQueue != null && BufferQueue.CacheNetData != null
                        && i < GateWayRule.HeadFlag.Length && i < BufferQueue.CacheNetData.Count)//包头检查
                    {
                        if (BufferQueue.CacheNetData[i] != GateWayRule.HeadFlag[i])
                        {
                            // The first byte is always the one removed, even when the mismatch is
                            // found at a later position. Its hex goes into errorDatas for
                            // DataSplit to log.
                            errorDatas.Append(BufferQueue.CacheNetData[0].ToString("X2") + " ");
                            lock (BufferQueue.GetLock())
                            {
                                BufferQueue.CacheNetData.RemoveAt(0);
                            }
                            i = 0;
                        }
                        else
                        {
                            i++;
                        }
                    }
                    // An empty cache, or one holding only part of a head, gives false, so
                    // DataSplit returns null and waits for more data.
                    rs = i == GateWayRule.HeadFlag.Length;
                }
            }
            catch (Exception err)
            {
                LogApp.Instance.logger.Error(err.Message);
            }
            return rs;
        }

        /// <summary>
        /// 检查身份标志
        /// </summary>
        /// <param name="srcBuffs"></param>
        /// <returns></returns>
        private bool RecheckHeadFlag(byte[] srcBuffs)
        {
            // True only when HeadFlag is non-empty and srcBuffs begins with every head byte; a
            // mismatch is logged with its position. In DataSplit each packet is at least head plus
            // tail long, so srcBuffs[i] stays in range.
            bool rs = false;
            try
            {
                if (GateWayRule.HeadFlag != null && GateWayRule.HeadFlag.Length > 0)
                {
                    for (var i = 0; i < GateWayRule.HeadFlag.Length; i++)
                    {
                        if (srcBuffs == null || srcBuffs.Length == 0) break;
                        if (srcBuffs[i] != GateWayRule.HeadFlag[i])
                        {
                            LogApp.Instance.logger.Error("RecheckHeadFlag Fail, i=" + i + ",byte=" + srcBuffs[i].ToString("X2"));
                            rs = false;
                            break;
                        }
                        else
                        {
                            rs = true;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogApp.Instance.logger.Error(err.Message);
            }
            return rs;
        }

        /// <summary>
        /// Receives the outcome, the rule's role and the batch of Base64 packet strings.
        /// </summary>
        public delegate void OnGateWayHandler(CommonMessage.MessageOfGateWay messageType, CommonMessage.USRole usRole, List<string> stringList);

    }
}
