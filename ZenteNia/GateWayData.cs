/*
 * Record for one batch of received gateway packets. It extends PatientData with the Base64 packet
 * strings, receive time, source port and IP, outcome, batch number, cache ID and role.
 * GateWayCarry fills one per call and adds it to its store.
 */
using System;
using System.Collections.Generic;

namespace ZenteNia
{
    public class GateWayData : PatientData
    {
        public List<string> DataBytes { get; set; }
        /// <summary>
        /// 处理的时间
        /// </summary>
        public DateTime GetTime { get; set; }
        /// <summary>
        /// 接受方向端口
        /// </summary>
        public int SoucePort { get; set; }
        /// <summary>
        /// 对方的IP<发送者>
        /// </summary>
        public string SouceIP { get; set; }
        /// <summary>
        /// 获取的具体结果
        /// </summary>
        public CommonMessage.MessageOfGateWay ResultCode { get; set; }
        /// <summary>
        /// 获取的第几个包
        /// </summary>
        public int DataIndex { get; set; }
        /// <summary>
        /// 对于一个端口对应一个IP时的缓存ID
        /// </summary>
        public string pmsgid { get; set; }
        /// <summary>
        /// 分机端角色
        /// </summary>
        public CommonMessage.USRole USRole { get; set; }

        /// <summary>
        /// Starts with no data and index 0. GateWayCarry sets DataIndex to 1 and fills the other
        /// fields.
        /// </summary>
        public GateWayData()
        {
            DataIndex = 0;
            DataBytes = null;
            SouceIP = string.Empty;
            pmsgid = string.Empty;
        }
    }
}
