/*
 * Generic holder that pairs a payload, created with new T(), with a private lock, an auto-reset
 * signal and details of one source: port, serial, remote IP, byte counters and a raw byte cache.
 * GateWayCarry removes bytes from CacheNetData only while holding the object GetLock returns.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace ZenteNia
{
    /// <summary>
    /// 缓存队列
    /// </summary>
    public class DataCarry<T> where T:new()
    {
        public T Carry;
        AutoResetEvent AREvent;
        private readonly object SyncRoot = new object();//线程同步锁标志
        public int SoucePort;
        public object GetLock()
        {
            return SyncRoot;
        }
        public string Serial = "";        
    
        /// <summary>
        /// 远程IP地址
        /// </summary>
        public string ServerIP = "";

       
        /// <summary>
        /// 串口队列数据累加
        /// </summary>
        public long ALL_ReceiveL;
        /// <summary>
        /// 串口队列数据当时数据量
        /// </summary>
        public long current_ReceiveL;
        /// <summary>
        /// 串口一满包时计数
        /// </summary>
        public long current_ReceiveN;

        /// <summary>
        /// Only the int constructor creates this list. The parameterless one leaves it null, and
        /// GateWayCarry checks for that.
        /// </summary>
        public List<Byte> CacheNetData;
        public bool IsGateWay;
        public CommonMessage.USRole USRole;
        public DataCarry()
        {
            Carry = new T();
            AREvent = new AutoResetEvent(false);
            AREvent.Reset();
        }

        public DataCarry(int sourcePort)
        {
            SoucePort = sourcePort;
            Carry = new T();
            CacheNetData =new List<byte>();
            AREvent = new AutoResetEvent(false);
            AREvent.Reset();
        }
       
        /// <summary>
        /// One Set releases a single waiter. If no one is waiting, the signal is kept until the
        /// next WaitOne.
        /// </summary>
        public void SetSignal()
        {
            AREvent.Set();
        }

        public bool WaitSignal()
        {
            return AREvent.WaitOne();
        }
      

        /// <summary>
        /// Returns false when the timeout passes without a Set.
        /// </summary>
        public bool WaitSignal(int millisecondsTimeout)
        {
            return AREvent.WaitOne(millisecondsTimeout);
        }
    }
}
