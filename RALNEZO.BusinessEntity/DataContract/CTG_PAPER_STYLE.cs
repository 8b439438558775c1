/*
 * Lists CTG paper styles by fixed codes; Compact, BRALETIA, CO and HP each have a USA and an
 * International form.
 */
namespace RALNEZO.BusinessEntity.DataContract
{
    public enum CTG_PAPER_STYLE
    {
        Compact_USA = 0,
        BRALETIA_USA = 1,
        BRALETIA_International = 2,
        Compact_International = 3,
        CO_USA=4,
        CO_International=5,
        HP_USA=6,
        HP_International=7,

    }
}
