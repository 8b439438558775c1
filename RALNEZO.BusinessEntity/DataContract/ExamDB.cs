/*
 * Exam record data contract. The counts, gestation values and device number are unsigned, so they
 * cannot go below zero, and the UInt16 members top out at 65535.
 */
using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    [DataContract]
    public class ExamDB
    {
        [DataMember]
        public int examID { get; set; }

        [DataMember]
        public UInt16 FetationTimes { get; set; }

        [DataMember]
        public UInt16 LaborTimes { get; set; }

        [DataMember]
        public DateTime EDC { get; set; }

        [DataMember]
        public UInt16 GesWeek { get; set; }

        [DataMember]
        public UInt16 GesDay { get; set; }

        [DataMember]
        public string HospitalNo { get; set; }

        [DataMember]
        public string BedNo { get; set; }

        [DataMember]
        public string ClinicNo { get; set; }

        /// <summary>
        /// Style has no DataMember, so it is left out when the contract is serialized and arrives
        /// unset on the receiving side.
        /// </summary>
        public string Style { get; set; }
        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public UInt32 TimeLen { get; set; }

        [DataMember]
        public UInt32 DeviceNo { get; set; }

        [DataMember]
        public string memo { get; set; }
        [DataMember]
        public string Reason { get; set; }
    }
}
