/*
 * One row of a list: Index, the exam id, patient identity and pregnancy details, bed, start time,
 * length and an IsNew flag.
 */
using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    [DataContract]
    public class TrcListInfo
    {
        [DataMember]
        public int Index { get; set; }
        [DataMember]
        public int ExamId { get; set; }
        [DataMember]
        public string PatientId { get; set; }
        [DataMember]
        public string PatientName { get; set; }
        /// <summary>
        /// The patient age, dates and counts are nullable, so a value the source lacks stays null
        /// instead of becoming 0 or DateTime.MinValue.
        /// </summary>
        [DataMember]
        public int? PatientAge { get; set; }
        [DataMember]
        public string PatientAlias { get; set; }
        [DataMember]
        public DateTime? PatientBirthday { get; set; }
        [DataMember]
        public DateTime? PatientEDC { get; set; }
        [DataMember]
        public string PatientClinicID { get; set; }
        [DataMember]
        public string PatientInHospID { get; set; }
        [DataMember]
        public int? PatientFetationTimes { get; set; }
        [DataMember]
        public int? PatientLaborTimes { get; set; }
        [DataMember]
        public int? PatientGesWeek { get; set; }
        [DataMember]
        public int? PatientGesDay { get; set; }
        [DataMember]
        public string BedNo { get; set; }
        /// <summary>
        /// StartTime and TimeLong are not nullable, so an unset row shows DateTime.MinValue and 0.
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public int TimeLong { get; set; }

        [DataMember]
        public bool IsNew { get; set; }
    }
}
