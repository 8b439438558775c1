using System;
using System.Runtime.Serialization;
namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 产程图对象
    /// </summary>
    [DataContract]
    public  class PartogramSaveDB
    {
        /// <summary>
        /// Plain records of one labour chart entry; all members are serialized under their property
        /// names.
        /// </summary>
        [DataMember]
        public int DeviceNo { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        [DataMember]
        public System.DateTime Time { get; set; }

        /// <summary>
        /// 宫口
        /// </summary>
        [DataMember]
        public double FDilatation
        {
            get;
            set;
        }

        /// <summary>
        /// 先露高低
        /// </summary>
        [DataMember]
        public double FStation { get; set; }

        /// <summary>
        ///  血压
        /// </summary>
        [DataMember]
        public string SBP { get; set; }

        /// <summary>
        /// 胎心
        /// </summary>
        [DataMember]
        public int NFHR
        {
            get;
            set;
        }

        /// <summary>
        /// 宫缩
        /// </summary>
        [DataMember]
        public string SContraction { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string SRemarks { get; set; }

        /// <summary>
        /// 医生
        /// </summary>
        [DataMember]
        public string SDoctor { get; set; }
    }
}
