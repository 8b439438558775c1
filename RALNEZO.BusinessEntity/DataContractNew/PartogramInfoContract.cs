/*
 * Serializable data contract for one timed partogram entry carrying DBKey and ExamID; it only
 * holds values and checks nothing. SBP and SContraction are free strings while NFHR1 and NFHR2 are
 * plain integers, so no format or range rule is enforced here.
 */
using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContractNew
{
    [Serializable]
    [DataContract]
    public class PartogramInfoContract
    {
        [DataMember]
        public long DBKey { get; set; }

        [DataMember]
        public int ExamID { get; set; }

        [DataMember]
        public DateTime Time { get; set; }

        [DataMember]
        public double FDilatation { get; set; }

        [DataMember]
        public double FStation { get; set; }

        [DataMember]
        public string SBP { get; set; }

        [DataMember]
        public int NFHR1 { get; set; }

        [DataMember]
        public int NFHR2 { get; set; }

        [DataMember]
        public string SContraction { get; set; }

        [DataMember]
        public string SRemarks { get; set; }

        [DataMember]
        public string SDoctor { get; set; }
    }
}
