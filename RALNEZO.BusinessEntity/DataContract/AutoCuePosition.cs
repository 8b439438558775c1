/*
 * Selects which field drives auto-suggestion in the bookmark bar; explicit codes 0 to 2 keep
 * serialized values fixed.
 */
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 书签栏显示模式与病历号配置与登记号配置  自动提示
    /// </summary>
    [DataContract]
    public enum AutoCuePosition
    {
        [EnumMember]
        Name = 0,

        [EnumMember]
        Patid = 1,// 书签栏与病历号

        [EnumMember]
        Inhospid = 2,//书签栏与登记号配置
    }
}
