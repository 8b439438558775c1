/*
 * One timed sample of readings for an exam. Hr, Spo2, Sys, Dia, Map and Rr are unsigned integers
 * and cannot be negative, while Temp1 and Temp2 are decimal, which keeps fractional values exact.
 */
using System;
using System.Runtime.Serialization;
namespace RALNEZO.BusinessEntity.DataContract
{
    [DataContract]
    public class MvstrendSave
    {
        [DataMember]
        public int ExamId { get; set; }

        [DataMember]
        public System.DateTime Checktime { get; set; }

        [DataMember]
        public uint Hr { get; set; }

        [DataMember]
        public uint Spo2 { get; set; }

        [DataMember]
        public uint Sys { get; set; }

        [DataMember]
        public uint Dia { get; set; }

        [DataMember]
        public uint Map { get; set; }

        [DataMember]
        public uint Rr { get; set; }

        [DataMember]
        public decimal Temp1 { get; set; }

        [DataMember]
        public decimal Temp2 { get; set; }
    }
}
