/*
 * One timed Sys, Dia and Map reading tied to an exam by ExamId; the three values are UInt32, so
 * negatives cannot be stored.
 */
using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    [DataContract]
    public class NIBPSave
    {
        [DataMember]
        public int ExamId { get; set; }

        [DataMember]
        public DateTime Checktime { get; set; }

        [DataMember]
        public UInt32 Sys { get; set; }

        [DataMember]
        public UInt32 Dia { get; set; }

        [DataMember]
        public UInt32 Map { get; set; }
    }
}
