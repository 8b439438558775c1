/*
 * Defines the query sent to search deleted records and the row shape returned for each one. Both
 * classes inherit BaseContract, whose members are serialized alongside these.
 */
using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    [DataContract]
    public class DeletedDataSearch:BaseContract
    {
        [DataMember]
        public int SearchType { get; set; }

        /// <summary>
        /// Both SearchType (int) and EnumSearchType are sent, and nothing in this class keeps the
        /// two in step.
        /// </summary>
        [DataMember]
        public Enum_SearchType EnumSearchType { get; set; }

        [DataMember]
        public string Content { get; set; }

        [DataMember]
        public bool IsFirstLoad { get; set; }

    }

    [DataContract]
    public class DeletedDataContract:BaseContract
    {
        [DataMember]
        public int Num { get; set; }

        [DataMember]
        public string OperUser { get; set; }

        [DataMember]
        public Enum_RecordType Type { get; set; }

        [DataMember]
        public string MaterName { get; set; }

        /// <summary>
        /// ExamTime is nullable, so a deleted record may have no exam time, but DeleteTime is
        /// always present and reads as DateTime.MinValue if never set.
        /// </summary>
        [DataMember]
        public DateTime? ExamTime { get; set; }

        [DataMember]
        public DateTime DeleteTime { get; set; }
    }
}
