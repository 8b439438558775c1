/*
 * One timed row for an exam, keyed by DBKey. Dilatation and station are stored as doubles, while
 * SBP, contraction, remarks and doctor are free strings.
 */
using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// Marked both Serializable and DataContract, so it can go through either binary serialization
    /// or DataContractSerializer.
    /// </summary>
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
        public int NFHR { get; set; }
        [DataMember]
        public string SContraction { get; set; }
        [DataMember]
        public string SRemarks { get; set; }
        [DataMember]
        public string SDoctor { get; set; }
    }
}
