/*
 * Device setting values, each held as a property typed by an enum declared beside it: scale
 * factors for FHR and contraction amplitude, lead choice, and the fetal movement switch and
 * source.
 */
namespace ZenteNia
{
    public class DecodeCommonSetting
    {
        public FHRPlus fHRPlus { get; set; }

        /// <summary>
        /// 1/2、1、2、4、8倍
        /// </summary>
        public enum FHRPlus
        {
            /// <summary>
            /// Values run from 0 to 4 in order of growing factor, so X8 is 4.
            /// </summary>
            X1Half = 0,//1/2
            X1,
            X2,
            X4,
            X8 
        }

        public MHRPlus mHRPlus { get; set; }

        /// <summary>
        /// 宫缩振幅设置
        /// </summary>
        public enum MHRPlus
        {
            /// <summary>
            /// Auto is 4 and sits between X2 and X4, so the numbers do not follow the scale. X4 is
            /// 5, and 255 marks an invalid setting.
            /// </summary>
            X1Quarter = 0,
            X1Half,
            X1,
            X2,
            Auto,//自动
            X4,
            Invalid=255
        }

        /// <summary>
        /// 子母同步导联设置
        /// </summary>
        public MHRLead mHRLead { get; set; }
        /// <summary>
        /// 子母同步导联设置
        /// </summary>
        public enum MHRLead
        {
            I = 0,
            II,
            III,
            /// <summary>
            /// ElectrodeSock has the value 8, so the values 3 to 7 match no member.
            /// </summary>
            ElectrodeSock = 8
        }


        /// <summary>
        /// 胎动开关设置
        /// </summary>
        public FMSwitch fMSwitch { get; set; }
        /// <summary>
        /// 胎动开关设置
        /// </summary>
        public enum FMSwitch
        {
            OFF = 0,
            ON
        }


        /// <summary>
        /// 胎动源设置
        /// </summary>
        public FMSource fMSource { get; set; }
        /// <summary>
        /// 胎动源设置
        /// </summary>
        public enum FMSource
        {
            Manual = 0,
            Auto
        }
    }
}
