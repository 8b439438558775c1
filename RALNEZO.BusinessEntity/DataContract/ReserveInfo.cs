/*
 * Data contracts for looking up reservations. QueryReserveCondition carries text filters,
 * ReserveUser describes one reserved patient, and ReserveInfo returns one page of ReserveUser
 * records with paging counts. Only members marked DataMember are written by
 * DataContractSerializer.
 */
namespace RALNEZO.BusinessEntity.DataContract
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
  
    [DataContract]
    public class ReserveInfo
    {
        /// <summary>
        /// The paging counts are plain settable values. Nothing here derives TotalPage from
        /// ReserveTotal or checks PageIndex against it, so whatever fills this object must keep
        /// them consistent.
        /// </summary>
        [DataMember]
        public int ReserveTotal { get; set; }
        [DataMember]
        public int TotalPage { get; set; }
        [DataMember]
        public int PageIndex { get; set; }
        [DataMember]
        public List<ReserveUser> CurrentPageData { get; set; }
    }

    [DataContract]
    public class QueryReserveCondition
    {
        [DataMember]
        public string patid { get; set; }

        [DataMember]
        public string name { get; set; }

        /// <summary>
        /// Unlike ReserveUser.reservedate, this filter date is carried as a string, so its format
        /// is left to the code that builds and reads the condition.
        /// </summary>
        [DataMember]
        public string reservedate { get; set; }
       
    }

    [DataContract]
    public class ReserveUser
    {
        [DataMember]
        public string reserveid { get; set; }

        [DataMember]
        public int id { get; set; }

        [DataMember]
        public string patid { get; set; }

        [DataMember]
        public string name { get; set; }

        /// <summary>
        /// These members are nullable, so a record can leave birthday, age and the other optional
        /// values unset instead of sending zero or DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? birthday { get; set; }

        [DataMember]
        public int? age { get; set; }

        [DataMember]
        public DateTime? edc { get; set; }

        [DataMember]
        public int? fetationtimes { get; set; }

        [DataMember]
        public int? labortimes { get; set; }

        [DataMember]
        public int? gesweek { get; set; }

        [DataMember]
        public int? gesday { get; set; }

        [DataMember]
        public string inhospid { get; set; }

        [DataMember]
        public string clinicid { get; set; }

        [DataMember]
        public string bedno { get; set; }

        [DataMember]
        public DateTime? reservedate { get; set; }

        [DataMember]
        public string reservedr { get; set; }

        [DataMember]
        public string remark { get; set; }

        [DataMember]
        public int? dataorigin { get; set; }

        [DataMember]
        public int? edituser { get; set; }
    }
}
