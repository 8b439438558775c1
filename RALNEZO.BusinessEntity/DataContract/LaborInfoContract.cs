/*
 * Carries one labor-progress entry over a data contract: its record text, its event and edit
 * times, a user name, an exam ID and a database key.
 */
using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 产程信息传输类
    /// </summary>
    [Serializable]
    [DataContract]
    public class LaborInfoContract
    {
        /// <summary>
        /// DBKey is a long here, while OperateContract declares its DBKey as int.
        /// </summary>
        [DataMember]
        public long DBKey { get; set; }
        [DataMember]
        public int ExamID { get; set; }
        [DataMember]
        public string UserName { get; set; }
        /// <summary>
        /// 事件时间
        /// </summary>
        [DataMember]
        public DateTime EventTime { get; set; }
        /// <summary>
        /// 产程编辑时间
        /// </summary>
        [DataMember]
        public DateTime EditTime { get; set; }
        /// <summary>
        /// 产程记录
        /// </summary>
        [DataMember]
        public string Record { get; set; }
    }
}
