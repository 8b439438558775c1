using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 历史病历查询枚举
    /// </summary>
    [DataContract]
    public enum EnumHistory
    {
        /// <summary>
        /// 根据Id查询
        /// </summary>
        [EnumMember]
        ID,
        /// <summary>
        /// 根据名称模糊查询
        /// </summary>
        [EnumMember]
        Name,
        /// <summary>
        /// 根据日期查询
        /// </summary>
        [EnumMember]
        Date,
        /// <summary>
        /// 根据病历号查询
        /// </summary>
        [EnumMember]
        InHospId,
        /// <summary>
        /// 根据登记号查询
        /// </summary>
        [EnumMember]
        Clinicid
    }
}
