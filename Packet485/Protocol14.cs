/*
 * Extends Protocol12 by setting RS485HR3DataLength to 2 in both constructors and overriding the
 * third fetal heart rate and MHR hooks. These overrides write their values into the shared
 * decodeData result.
 */
using ZenteNia;
using NLogAPP;
using System;
using System.Linq;

namespace Packet485
{
    public class Protocol14 : Protocol12
    {
        public Protocol14()
        {
            this.RS485HR3DataLength = 2;
        }

        public Protocol14(string[] paras) : base(paras)
        {
            this.RS485HR3DataLength = 2;
        }

        /// <summary>
        /// Reads US3 from ptrIndex + 5 and a flags byte from ptrIndex + 6. Bits 0-1 of the flags
        /// byte give the US3 quality and bit 4 the cable flag. A short buffer is logged here and
        /// not rethrown.
        /// </summary>
        public override void DecodeFHR3Data(byte[] srcBuffer, int ptrIndex)
        {
            try
            {
                this.decodeData.Param.US3 = (short)srcBuffer[ptrIndex + 5];
                this.decodeData.Param.US3Quality = (CommonEnumConst.SignalQuantity)(3 & srcBuffer[ptrIndex + 6]);
                this.decodeData.Param.US3Cable = (short)((16 & srcBuffer[ptrIndex + 6]) / 16);
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(string.Concat("device=", this.HardDevID, " error:", ex.Message));
            }
        }

        public override void DecodeMHRData(byte[] srcBuffer, int ptrIndex)
        {
            // Copies the single byte at ptrIndex into MHRfromFetal. Unlike DecodeFHR3Data, this
            // method has no try/catch of its own.
            this.decodeData.Param.MHRfromFetal = (short)srcBuffer[ptrIndex];
        }
        
        public int GetFrameLength(byte[] srcBuffer)
        {
            return base.GetFrameLength(srcBuffer);
        }

        public ObstetricDevInfo DecodeFrame(byte[] srcBuffer)
        {
            return base.DecodeFrame(srcBuffer);
        }

        public byte GetByteConfig()
        {
            return this.nConfig;
        }

        public DecodeConfig GetModelConfig()
        {
            return this.DeviceConfig;
        }
    }
}
