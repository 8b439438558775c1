/*
 * Defines the contract for one saved exam record, plus a wrapper that bundles one patient with a
 * list of such records and a page count. The wrapper's constructor creates an empty MaterInfo and
 * an empty list, so code that builds it with new can fill both at once. Deserialized instances
 * instead take both members straight from the data. ExamSaveDB is a flat record covering patient
 * identity, pregnancy details, monitoring time and length, alarm limits, staff strings and paired
 * A/B interpretation values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    ///病历患者信息
    /// </summary>
     [DataContract]
    public  class PatientAndExamSaveInfo
    {
         /// <summary>
         /// DataContractSerializer does not call this constructor. A received instance therefore
         /// carries null for patient or examSave if the sender left them null.
         /// </summary>
         public PatientAndExamSaveInfo() 
         {
             this.patient = new MaterInfo();
             this.examSave = new List<ExamSaveDB>();
         }

         [DataMember]
         public MaterInfo patient { get; set; }
         [DataMember]
         public List<ExamSaveDB> examSave { get; set; }
         /// <summary>
         /// A public field rather than a property; [DataMember] works on fields too, so it is
         /// serialized the same way. Being uint, it cannot be negative.
         /// </summary>
         [DataMember]
         public uint pageNums;
    }

    /// <summary>
    ///病历首页
    /// </summary>
    [DataContract]
    public  class ExamSaveDB
    {
        /// <summary>
        /// 非数据库字段
        /// </summary>
        [DataMember]
        public int ExamSaveID { get; set; }

        /// <summary>
        /// 非数据库字段
        /// </summary>
        [DataMember]
        public string Organize { get; set; }

        /// <summary>
        /// 非数据库字段
        /// </summary>
        [DataMember]
        public string OrgContract { get; set; }

        [DataMember]
        public string SN { get; set; }

        /// <summary>
        /// PatientID is a string, while Patid below is an int and MaterInfo.Patid is a string.
        /// Copying between these types needs a conversion for the int member.
        /// </summary>
        [DataMember]
        public string PatientID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Alias { get; set; }

        [DataMember]
        public Nullable<int> Age { get; set; }

        [DataMember]
        public Nullable<System.DateTime> Birthday { get; set; }

        [DataMember]
        public Nullable<System.DateTime> EDC { get; set; }

        [DataMember]
        public string ClinicID { get; set; }

        [DataMember]
        public string InHospID { get; set; }

        [DataMember]
        public Nullable<int> FetationTimes { get; set; }

        [DataMember]
        public Nullable<int> LaborTimes { get; set; }

        [DataMember]
        public Nullable<int> GesWeek { get; set; }

        [DataMember]
        public Nullable<int> GesDay { get; set; }

        /// <summary>
        /// Time, TimeLen, DevNo, Patid and the FHR1Exist/FHR2Exist flags are not nullable. A new
        /// instance holds DateTime.MinValue, 0 or false for them, which cannot be told apart from a
        /// stored value.
        /// </summary>
        [DataMember]
        public System.DateTime Time { get; set; }

        [DataMember]
        public int TimeLen { get; set; }

        [DataMember]
        public Nullable<int> FHR { get; set; }

        [DataMember]
        public Nullable<int> FMTimes { get; set; }

        [DataMember]
        public string BedNo { get; set; }

        [DataMember]
        public Nullable<int> DotPerSecond { get; set; }

        [DataMember]
        public string Memo { get; set; }

        [DataMember]
        public string DevName { get; set; }

        [DataMember]
        public int DevNo { get; set; }

        [DataMember]
        public string Station { get; set; }

        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public string Symptom { get; set; }

        /// <summary>
        /// No Name is set on [DataMember], so members such as reserveId and strDiagnose keep their
        /// lower-case start as element names. Renaming them changes the serialized element.
        /// </summary>
        [DataMember]
        public string reserveId { get; set; }

        /// <summary>
        /// Both limits are nullable, so either can be absent on its own. Nothing here keeps
        /// FHRAlarmLower below FHRAlarmUpper.
        /// </summary>
        [DataMember]
        public Nullable<int> FHRAlarmLower { get; set; }

        [DataMember]
        public Nullable<int> FHRAlarmUpper { get; set; }

        [DataMember]
        public int Patid { get; set; }

        [DataMember]
        public bool FHR1Exist { get; set; }

        [DataMember]
        public bool FHR2Exist { get; set; }

        [DataMember]
        public string BaseId { get; set; }

        [DataMember]
        public string StrDoctor { get; set; }

        [DataMember]
        public string strDiagnose { get; set; }

        [DataMember]
        public string StrStation { get; set; }

        [DataMember]
        public string StrExpert { get; set; }

        [DataMember]
        public string StrSystem { get; set; }

        [DataMember]
        public string StrReferringPhysician { get; set; }

        [DataMember]
        public string StrOrderingPhysician { get; set; }

        [DataMember]
        public string StrMedician { get; set; }

        [DataMember]
        public Nullable<int> MaternalPulse { get; set; }

        [DataMember]
        public string BloodPressure { get; set; }

        [DataMember]
        public Nullable<int> BaselineA { get; set; }

        [DataMember]
        public Nullable<int> BaselineB { get; set; }

        [DataMember]
        public string PatternA { get; set; }

        [DataMember]
        public string PatternB { get; set; }

        [DataMember]
        public string VariabilityA { get; set; }

        [DataMember]
        public string VariabilityB { get; set; }

        [DataMember]
        public string ContractionsA { get; set; }

        [DataMember]
        public string ContractionsB { get; set; }

        [DataMember]
        public string Interpretation { get; set; }

        [DataMember]
        public string Recommendation { get; set; }

        [DataMember]
        public string PerformedBy { get; set; }

        [DataMember]
        public Nullable<bool> IfDeleted { get; set; }

        [DataMember]
        public Nullable<bool> IfTwins { get; set; }

        [DataMember]
        public string FilePath { get; set; }

        /// <summary>
        /// 备忘
        /// </summary>
        [DataMember]
        public string StrComments { get; set; }

        /// <summary>
        /// 病历的类型
        /// </summary>
        [DataMember]
        public string ExamStyle { get; set; }
    }
}
