/*
 * Defines an event record for an exam, using public fields rather than properties. It also defines
 * AllParamInfo, a group of nullable source and value readings attached to each event. The
 * EventContract constructor always creates a ParamInfo, so a newly built event never has a null
 * ParamInfo. Deserialization does not run that constructor, however, so a received event's
 * ParamInfo depends on what was sent. AllParamInfo is [Serializable] but lacks [DataContract], so
 * DataContractSerializer ignores its [DataMember] marks and serializes it by its fields instead.
 */
using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    [Serializable]
    [DataContract]
    public class EventContract:BaseContract
    {
        /// <summary>
        /// [DataMember] works on fields as well as properties, so each public field here is part of
        /// the contract. ExamID is an int while DbKey is a long.
        /// </summary>
        [DataMember]
        public int ExamID;
        [DataMember]
        public bool IsRealTime;
        [DataMember]
        public long DbKey;
        [DataMember]
        public int devNo;
        [DataMember]
        public long EventType;
        [DataMember]
        public DateTime occurTime;
        [DataMember]
        public int DotPtr;
        /// <summary>
        /// Graph, YArea and YPos are shorts, so values outside -32768..32767 cannot be stored in
        /// them.
        /// </summary>
        [DataMember]
        public short Graph;
        [DataMember]
        public short YArea;
        [DataMember]
        public short YPos;
        [DataMember]
        public int SelLen;
        [DataMember]
        public int Level;
        /// <summary>
        /// The explicit null initializers here match the default that string fields would get
        /// anyway.
        /// </summary>
        [DataMember]
        public string Text= null;
        [DataMember]
        public string DescriptionCh = null;
        [DataMember]
        public string DescriptionEn = null;
        [DataMember]
        public string Name = null;
        [DataMember]
        public AllParamInfo ParamInfo;
        [DataMember]
        public int NoteWidthPixel;
        [DataMember]
        public int NoteHeighPixel;

        /// <summary>
        /// Creates ParamInfo eagerly so code can set readings on a new event without a null check.
        /// </summary>
        public EventContract()
        {
            ParamInfo = new AllParamInfo();
        }
    }
     /// <summary>
     /// Twelve readings have a ...Source member. Only HR, Spo2, SYS, DIA, MAP, RR, Temp1 and Temp2
     /// also have a ...Value, while FHR1, FHR2, UA and AFM carry a source only.
     /// </summary>
     [Serializable]
    public class AllParamInfo
    {
        [DataMember]
        public int? FHR1Source { get; set; }
        [DataMember]
        public int? FHR2Source { get; set; }
        [DataMember]
        public int? UASource { get; set; }
        [DataMember]
        public int? AFMSource { get; set; }
        [DataMember]
        public int? HRSource { get; set; }       
        [DataMember]
        public int? HRValue { get; set; }
        [DataMember]
        public int? Spo2Source { get; set; } 
        [DataMember]
        public int? Spo2Value { get; set; } 
        [DataMember]
        public int? SYSSource { get; set; } 
        [DataMember]
        public int? DIASource { get; set; } 
        [DataMember]
        public int? MAPSource { get; set; } 
        [DataMember]
        public int? SYSValue { get; set; } 
        [DataMember]
        public int? DIAValue { get; set; } 
        [DataMember]
        public int? MAPValue { get; set; } 
        [DataMember]
        public int? RRSource { get; set; } 
        [DataMember]
        public int? RRValue { get; set; } 
        [DataMember]
        public int? Temp1Source { get; set; }   
        /// <summary>
        /// Temperatures are decimal? while all other values are int?, so fractional temperatures
        /// keep their exact decimal digits.
        /// </summary>
        [DataMember]
        public decimal? Temp1Value { get; set; }   
        [DataMember]
        public int? Temp2Source { get; set; }   
        [DataMember]
        public decimal? Temp2Value { get; set; }
    }
}
