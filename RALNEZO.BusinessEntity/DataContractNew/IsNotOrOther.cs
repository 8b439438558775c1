/*
 * Three independent yes/no flags; nothing here makes them exclusive, so any combination can be
 * sent, including all false by default.
 */
#region

using System;
using System.Runtime.Serialization;

#endregion

namespace RALNEZO.BusinessEntity.DataContractNew
{
    /// <summary>
    /// 是/否/其他
    /// </summary>
    [Serializable]
    [DataContract]
    public class IsNotOrOther
    {
        [DataMember]
        public bool Have { get; set; }
        [DataMember]
        public bool NotHave { get; set; }
        [DataMember]
        public bool Other { get; set; }
    }
}
