/*
 * Lists measurement units. Each member's Description attribute holds its display symbol, readable
 * by reflection, and explicit values 0 to 6 fix the codes.
 */
using System.ComponentModel;

namespace RALNEZO.BusinessEntity
{
    /// <summary>
    /// 单位枚举
    /// </summary>
    public enum Unit
    {
        [Description("mmHg")]
        mmHg   = 0,
        [Description("kPa")]
        kPa    = 1,
        [Description("℃")]
        C      = 2,
        [Description("℉")]
        F      = 3,
        [Description("%")]
        Percent= 4,
        [Description("bpm")]
        Bpm    = 5,
        [Description("rpm")]
        Rpm    = 6
    }
}
