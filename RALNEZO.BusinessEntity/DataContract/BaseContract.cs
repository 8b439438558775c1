/*
 * Defines the serializable record for a maternal patient, plus the request and result types for
 * barcode scanning. BaseContract gives every subclass a deep copy: it writes the object through
 * DataContractSerializer into memory and reads it back, so only members the serializer handles
 * survive the copy. MaterInfo carries the following: patient identity, pregnancy counts, staff
 * strings, paired A/B interpretation values and a collection of earlier exams. AutoCuerResult
 * returns three string lookup dictionaries together with the matching MaterInfo list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 基础数据协定
    /// </summary>
    [Serializable]
    public class BaseContract : ICloneable
    {        
        /// <summary>
        /// Returns a copy built by round-tripping this object through DataContractSerializer. The
        /// result is typed object, so the caller must cast it. Because GetType() gives the runtime
        /// type, cloning a MaterInfo yields a MaterInfo, and nested objects such as HistoryExamList
        /// entries are new instances rather than shared ones. The serializer does not run
        /// constructors, so the copy holds only the values that were written to the stream.
        /// </summary>
        public object Clone()
        {           
            using (MemoryStream stream = new MemoryStream())
            {
                // Created for the concrete subclass, so that subclass's [DataMember] list decides
                // what is copied. In a [DataContract] type, any member without [DataMember] comes
                // back at its default value.
                DataContractSerializer serializer = new DataContractSerializer(GetType());
                serializer.WriteObject(stream, this);
                // WriteObject leaves the position at the end of the stream. Rewinding to 0 lets
                // ReadObject parse the XML just written instead of hitting end of stream.
                stream.Seek(0, SeekOrigin.Begin);
                object obj = serializer.ReadObject(stream);
                // ReadObject has already built the object before this point, so closing here loses
                // nothing. The using block still disposes the stream if WriteObject or ReadObject
                // throws.
                stream.Close();
                return obj;
            }
        }
    }



    /// <summary>
    /// 产妇信息
    /// </summary>
    [DataContract]
    [Serializable]
    public class MaterInfo : BaseContract
    {
        /// <summary>
        /// 主键
        /// </summary>
        [DataMember]
        public int PatNum { get; set; }

        /// <summary>
        /// 未知
        /// </summary>
        [DataMember]
        public int DbKey { get; set; }
       
        /// <summary>
        /// 未知
        /// </summary>
        [DataMember]
        public int devNo { get; set; }

        /// <summary>
        /// patid
        /// </summary>
        [DataMember]
        public string Patid { get; set; }
       
        [DataMember]
        public string Name { get; set; }
       
        [DataMember]
        public string Alias { get; set; }

        /// <summary>
        /// Unlike PatNum, DbKey and devNo above, which are plain ints defaulting to 0, the nullable
        /// members from here on can stay null. Null tells an unset value apart from a real 0 or
        /// false, and a clone keeps that difference.
        /// </summary>
        [DataMember]
        public System.DateTime? Birthday { get; set; }

        [DataMember]
        public int? Age { get; set; }

        [DataMember]
        public System.DateTime? EditDate { get; set; }
       
        [DataMember]
        public int? InUser { get; set; }

        [DataMember]
        public System.DateTime? InDate { get; set; }

        [DataMember]
        public int? EditUser { get; set; }

        [DataMember]
        public System.DateTime? Edc { get; set; }

        [DataMember]
        public string InHospid { get; set; }

        [DataMember]
        public string Clinicid { get; set; }

        [DataMember]
        public int? FetationTimes { get; set; }

        [DataMember]

        public int? LaborTimes { get; set; }

        [DataMember]

        public int? GesWeek { get; set; }

        [DataMember]

        public int? GesDay { get; set; } 

        [DataMember]
        public string BedNo { get; set; }

        [DataMember]
        public string ReserveId { get; set; }

        /// <summary>
        /// No [DataMember] in this class sets Name, so each member's exact spelling becomes its
        /// element name in the serialized XML, odd spellings such as Sympotom or VariabliltyA
        /// included. Renaming a property changes the serialized form, and data written before the
        /// rename no longer fills it.
        /// </summary>
        [DataMember]
        public string Sympotom { get; set; }
        /// <summary>
        /// 备忘
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public System.DateTime? ReserveDate { get; set; }
     
        [DataMember]
        public string ReserveDr { get; set; }

        /// <summary>
        /// 数据来源
        /// </summary>
        [DataMember]
        public int? DataOrigin { get; set; }

        [DataMember]
        public string StrDoctor { get; set; }

        [DataMember]
        public string StrExpert { get; set; }

        [DataMember]
        public string PerformedBy { get; set; }

        [DataMember]
        public string StrSystem { get; set; }

        [DataMember]
        public string StrReason { get; set; }

        [DataMember]
        public string StrMedications { get; set; }

        [DataMember]
        public int? MaternalPulse { get; set; }

        [DataMember]
        public string BloodPressure { get; set; }

        [DataMember]
        public string ReferringPhysician { get; set; }

        [DataMember]
        public string OrderingPhysician { get; set; }

        [DataMember]
        public int? RecordMark { get; set; }

        [DataMember]
        public bool? IfTwins { get; set; }

        [DataMember]
        public bool? IfDeleted { get; set; }
       
        [DataMember]
        public int? BaseLineA { get; set; }
    
        [DataMember]
        public int? BaseLineB { get; set; }

        [DataMember]
        public string PatternA { get; set; }

        [DataMember]
        public string PatternB { get; set; }

        [DataMember]
        public string VariabliltyA { get; set; }

        [DataMember]
        public string VariabliltyB { get; set; }

        [DataMember]
        public string ContractionsA { get; set; }

        [DataMember]
        public string ContractionsB { get; set; }

        [DataMember]
        public string Interpretation { get; set; }

        [DataMember]
        public string Recommendation { get; set; }

        /// <summary>
        /// Declared as IEnumerable&lt;HistoryExam&gt;, so callers can only enumerate it through
        /// this property, not add to it. A clone carries its own HistoryExam objects.
        /// </summary>
        [DataMember]
        public IEnumerable<HistoryExam> HistoryExamList { get; set; }

    }

    /// <summary>
    /// 条码返回类
    /// </summary>
    [DataContract]
    public class AutoCuerResult
    {
        /// <summary>
        /// All three dictionaries map string to string. AutoCuerResult does not derive from
        /// BaseContract, so it has no Clone.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> NameDic { get; set; }

        [DataMember]
        public Dictionary<string, string> PatidDic { get; set; }

        [DataMember]
        public Dictionary<string, string> HospidDic { get; set; }

        /// <summary>
        /// The full MaterInfo entries travel here, while the dictionaries above hold only string
        /// pairs.
        /// </summary>
        [DataMember]
        public List<MaterInfo> AllMaterInfo { get; set; }
    }

    /// <summary>
    /// 扫描的条件
    /// </summary>
    [DataContract]
    public class AutoCueCondition
    {
        /// <summary>
        /// Pairs where the scan applies, given as an AutoCuePosition value, with the scanned text
        /// in Content.
        /// </summary>
        [DataMember]
        public AutoCuePosition AutoCuePosition { get; set; }

        [DataMember]
        public string Content { get; set; }
    }
}
