/*
 * Pairs a MaterInfo with an ExamDB. New instances have both members non-null, but
 * DataContractSerializer skips the constructor, so a missing member deserializes as null.
 */
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    [DataContract]
    public class PatientAllInfo
    {
        [DataMember]
        public MaterInfo patientBasicInfo { get; set; }
        [DataMember]
        public ExamDB patitenExamInfo { get; set; }

        public PatientAllInfo() 
        {
            this.patientBasicInfo = new MaterInfo();
            this.patitenExamInfo = new ExamDB();
        }
    }
}
