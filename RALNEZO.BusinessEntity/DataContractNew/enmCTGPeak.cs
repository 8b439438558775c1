namespace RALNEZO.BusinessEntity.DataContractNew
{
    /// <summary>
    /// CTGPEAK值说明
    /// </summary>
    public enum enmCTGPeak : int
    {
        /// <summary>
        /// Single-bit values. They are not declared with [Flags], and the order of declaration does
        /// not follow the bit order: 0x08 comes before 0x02.
        /// </summary>
        eLittleAcc = 0x01,   //CTGPEAK 图元类型为LitteAcc (小加速)
        /// <summary>
        /// Takes bit 0x08, after eUA's 0x04, even though it is listed second.
        /// </summary>
        eBigAcc = 0x08,   //CTGPEAK 图元类型为BigAcc (大加速)
        eDec = 0x02,   //CTGPEAK 图元类型为Dec (减速)
        eUA = 0x04,   //CTGPEAK 图元类型为UA  (宫缩)
        /// <summary>
        /// Spontaneous movement; eNPA covers movement caused by touch.
        /// </summary>
        ePA = 0x10,   //CTGPEAK 图元类型为PA  (自发胎动)
        eNPA = 0x20,  //CTGPEAK 图元类型为NPA (接触试验产生的胎动)
        eED = 0x40,   //CTGPEAK 图元类型为ED  (早期减速)
        eLD = 0x80,   //CTGPEAK 图元类型为LD  (晚期减速)
        /// <summary>
        /// eMVD and eSVD take their own bits rather than being values inside eVD's bit.
        /// </summary>
        eVD = 0x100,  //CTGPEAK 图元类型为VD  (变异减速)
        eMVD = 0x200,  //CTGPEAK 图元类型为MVD (中度变异减速)
        eSVD = 0x400,  //CTGPEAK 图元类型为SVD (重度变异减速)
        /// <summary>
        /// Highest bit used, so the values so far fit in 12 bits.
        /// </summary>
        ePD = 0x800,  //CTGPEAK 图元类型为PD (延长减速)
    }

    /// <summary>
    /// FMEXPERT值说明
    /// </summary>
    public enum enmBRALETIA_FMExpert_CTGPEAK : int
    {
        /// <summary>
        /// Sequential codes, not bits, so two of them cannot be combined. These are the values
        /// Style carries when FmExpert is set.
        /// </summary>
        eBRALETIA_FMExpert_PEAKACC = 0, //加速峰
        eBRALETIA_FMExpert_PEAKSMALLACC = 1,//小加速峰
        eBRALETIA_FMExpert_PEAKLARGEACC = 2, //大加速峰
        eBRALETIA_FMExpert_PEAKPERIODACC = 3, //周期性加速峰
        eBRALETIA_FMExpert_PEAKNONPERIODACC = 4, //非周期性加速峰
        eBRALETIA_FMExpert_PEAKDEC = 5, //减速峰
        eBRALETIA_FMExpert_PEAKMILDDEC = 6, //轻度减速峰
        eBRALETIA_FMExpert_PEAKMODERATEDEC = 7, //中度减速峰
        eBRALETIA_FMExpert_PEAKSEVEREDEC = 8, //重度减速峰
        eBRALETIA_FMExpert_PEAKEARLYDEC = 9, //早期减速峰
        eBRALETIA_FMExpert_PEAKLATEDEC = 10, //晚期减速峰
        eBRALETIA_FMExpert_PEAKVARDEC = 11, //变异减速峰
        eBRALETIA_FMExpert_PEAKMILDVARDEC = 12, //轻度变异减速峰
        eBRALETIA_FMExpert_PEAKSEVEREVARDEC = 13, //重度变异减速峰
        eBRALETIA_FMExpert_PEAKPROLONGDEC = 14, //延长减速峰
        eBRALETIA_FMExpert_PEAKNCVARDEC = 15, //无明显变异减速峰
        /// <summary>
        /// Contraction codes start at 16, after the deceleration range 5–15.
        /// </summary>
        eBRALETIA_FMExpert_PEAKUA = 16, //宫缩峰
        /// <summary>
        /// Meaningful only when not every contraction peak is shown.
        /// </summary>
        eBRALETIA_FMExpert_PEAKLARGEUA = 17, //宫缩峰为重度宫缩峰，显示全部宫缩峰时该类型无意义
    }
}
