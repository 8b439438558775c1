/*
 * Adds no decoding of its own. Every member either forwards to Protocol12, with the constructor
 * passing paras on unchanged, or returns the nConfig and DeviceConfig it inherits.
 */
using ZenteNia;
using NLogAPP;

namespace Packet485
{
    public class Protocol13 : Protocol12
    {
        public Protocol13()
        {
        }

        public Protocol13(string[] paras) : base(paras)
        {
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
