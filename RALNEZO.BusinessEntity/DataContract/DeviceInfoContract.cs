/*
 * Describes one device's capability flags and online state, and derives two grouped flags from
 * them.
 */
using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    [Serializable]
    public class DeviceInfoContract:BaseContract
    {
        [DataMember]
        public int DeviceID;
        [DataMember]
        public bool HaveFMAP;
        [DataMember]
        public bool HaveFMIP;
        [DataMember]
        public bool HaveECG;
        [DataMember]
        public bool HaveSpO2;
        [DataMember]
        public bool HaveNIBP;
        [DataMember]
        public bool Online;

        /// <summary>
        /// True when any of HaveECG, HaveNIBP or HaveSpO2 is set; it is recomputed on each read and
        /// has no setter.
        /// </summary>
        public bool HaveM
        {
            get { return HaveECG || HaveNIBP || HaveSpO2; }
        }

        public bool HaveF
        {
            get { return HaveFMAP || HaveFMIP; }
        }
    }    
}
