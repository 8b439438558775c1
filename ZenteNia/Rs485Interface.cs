/*
 * Decoder contract that reads a frame length from a byte buffer, decodes the frame into
 * ObstetricDevInfo, and exposes configuration values.
 */
namespace ZenteNia
{
    public interface Rs485Interface : InterfaceDecode
    {
        int GetFrameLength(byte[] srcBuffer);
        ObstetricDevInfo DecodeFrame(byte[] srcBuffer);
        DecodeConfig GetModelConfig();
        byte GetByteConfig();
    }
}
