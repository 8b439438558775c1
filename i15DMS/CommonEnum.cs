/*
 * Enumerations whose members carry Description attributes holding Chinese display labels, each
 * with an explicit numeric value that fixes how it is stored or exchanged as an integer. The
 * labels can be read at run time through the System.ComponentModel Description attribute.
 */
using System.ComponentModel;

namespace i15DMS
{
    public enum Enum_Bypass  
    {
        [Description("关掉泵")]
        Off = 0,        //废液泵
        [Description("打开泵")]
        On = 1             //废液泵
    }

    public enum Enum_Fee
    {
        [Description("医保")]
        MedicalInsurance = 0,           //医保
        [Description("自费")]
        SelfPay = 1,                    //自费
        [Description("其他")]
        Other = 2
    }

    /// <summary>
    /// Values 0 to 7 follow the oxygen delivery modes named in the trailing English comments, with
    /// Other as the catch-all.
    /// </summary>
    public enum Enum_O2Mode
    {
        [Description("房间空气")]
        RoomAir = 0,    //- Room air
        [Description("氧气罩")]
        Mask = 1,       //- Mask
        [Description("T-型管")]
        TP = 2,         //- T-piece
        [Description("鼻插管")]
        NC = 3,         //- Nasal Cannula
        [Description("人工呼吸机")]
        Vent = 4,       //- Vent
        [Description("人工复苏包")]
        Bag = 5,        //- Bag-valve-mask
        [Description("保护罩")]
        Hood = 6,       //- Hood
        [Description("其它")]
        Other = 7       //- Other - specify
    }

    public enum EnumQcAuditStatus
    {
        [Description("未审核")]
        Wait = 0,
        [Description("已审核")]
        Audit = 1
    }

    public enum Enum_Gender
    {
        [Description("男")]
        Male = 0,
        [Description("女")]
        Female = 1
    }

    public enum Enum_AgeU
    {
        [Description("岁")]
        Year = 0,
        [Description("月")]
        Month = 1,
        [Description("天")]
        Day = 2
    }

    public enum Enum_HbType
    {
        [Description("成人")]
        Adult = 0,
        [Description("未成年人")]
        Minor = 1,
        [Description("新生儿")]
        Fetal = 2
    }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no member.
    /// </summary>
    public enum Enum_Privilege
    {
        [Description("Service")]
        Level1 = 1,
        [Description("管理员")]
        Level2 = 2,
        [Description("普通用户")]
        Level3 = 3
    }

    /// <summary>
    /// Normal and Wait carry the same label, so text taken from the description cannot tell them
    /// apart.
    /// </summary>
    public enum Enum_AuditStatus
    {
        [Description("未审核")]
        Normal = 0,
        [Description("未审核")]
        Wait = 1,
        [Description("已审核")]
        Audit = 2
    }

    public enum Enum_DoctorType
    {
        [Description("送检者")]
        Sender = 0,
        [Description("检验者")]
        Checker = 1
    }
}
