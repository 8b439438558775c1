/*
 * Carries a set of allowance counts, AFM block and threshold settings and limits as one data
 * contract, with a Clone that copies it. All members but AllowOnlineUserCount carry [DataMember].
 */
using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    [Serializable]
    [DataContract]
    public class BaseConfigContract
    {
        [DataMember]
        public int AllowAccessBedCount { get; set; }

        /// <summary>
        /// With no [DataMember] on a [DataContract] type, DataContractSerializer skips this value,
        /// so it reads back as 0 after a data-contract round trip.
        /// </summary>
        public int AllowOnlineUserCount { get; set; }

        [DataMember]
        public UInt32 nAFMBlockWidth { get; set; }

        [DataMember]
        public UInt32 nAFMBlockHeight { get; set; }

        [DataMember]
        public UInt32 nAFMThreshold { get; set; }

        [DataMember]
        public UInt32 nMaxUserNum { get; set; }

        [DataMember]
        public UInt32 nMaxLabelCount { get; set; }

        [DataMember]
        public bool AllowFMExpert { get; set; }

        public object Clone()
        {
            // MemberwiseClone copies each field, and all of them are value types, so the copy
            // shares no state with the original.
            return this.MemberwiseClone();
        }
    }
}
