#region 引用
using System;
using System.Runtime.Serialization;
#endregion

namespace RALNEZO.BusinessEntity.DataContractNew
{
    /// <summary>
    /// One marked feature on the trace, such as an acceleration, deceleration, contraction or fetal
    /// movement. Unused slots hold -1 in every field, as isValid expects.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class CTGPeak
    {
        /// <summary>
        /// Feature type: an enmCTGPeak flag value, or an enmBRALETIA_FMExpert_CTGPEAK code when
        /// FmExpert is set.
        /// </summary>
        [DataMember]
        public int Style { get; set; }
        [DataMember]
        public int StyleEx { get; set; }
        /// <summary>
        /// Start index of the feature in the sample stream; Keep is its length in the same units.
        /// </summary>
        [DataMember]
        public int Start { get; set; }
        [DataMember]
        public int Keep { get; set; }
        [DataMember]
        public int Height { get; set; }
        [DataMember]
        public int MidValPtr { get; set; }
        /// <summary>
        /// Value at the feature's midpoint; MidValPtr holds the index of that point.
        /// </summary>
        [DataMember]
        public int MidVal { get; set; }
    }
}
