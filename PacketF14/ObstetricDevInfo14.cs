using System.Collections.Generic;
using ZenteNia;

namespace PacketF14
{
    /// <summary>
    /// One decoded F14/F15 packet. Param is the base Param seen as DecodeParam14, and
    /// decodeConfig is the base ModelConfig, so a reader of ObstetricDevInfo finds the same values.
    /// </summary>
    public class ObstetricDevInfo14 : ObstetricDevInfo
    {
        /// <summary>
        /// The command the packet carried.
        /// </summary>
        public CommonEnumConst.CMDType CMDType { get; set; }
        public new DecodeParam14 Param
        {
            get { return (DecodeParam14)base.Param; }
            set { base.Param = value; }
        }
        /// <summary>
        /// Alarm items in the order the packet listed them; null until a 0x80 unit is read.
        /// </summary>
        public List<CommonEnumConst.AlarmID> AlarmIDList { get; set; }
        public DecodeCommonSetting CommonSetting { get; set; }
        public DecodeConfig decodeConfig
        {
            get { return ModelConfig; }
            set { ModelConfig = value; }
        }
        /// <summary>
        /// Installed modules joined with "+", as DecodeConfig.sConfig holds them.
        /// </summary>
        public string ModelstrConfig { get; set; }

        public ObstetricDevInfo14(CommonEnumConst.CMDType cmdType) : base(CommonEnumConst.FrameStyle.NULL)
        {
            CMDType = cmdType;
            base.Param = new DecodeParam14();
            CommonSetting = new DecodeCommonSetting();
        }
    }
}
