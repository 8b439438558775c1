/*
 * Wraps an IsNotOrOther with one extra bool; the nested IsNotOrOther stays null even when
 * NewDiagnoseContract constructs this object.
 */
#region

using System;
using System.Runtime.Serialization;

#endregion

namespace RALNEZO.BusinessEntity.DataContractNew
{
    [Serializable]
    [DataContract]
    public class StvDeceleration
    {
        [DataMember]
        public IsNotOrOther IsNotOrOther { get; set; }
        [DataMember]
        public bool NotDifferDeceleration { get; set; }
    }
}
