/*
 * Decoder contract that turns a raw byte buffer into an ObstetricDevInfoMOLD and takes a client IP
 * and device ID.
 */
namespace ZenteNia
{
    public interface MOldInterface : InterfaceDecode
    {
        ObstetricDevInfoMOLD DecodeFrame(byte[] srcBuffer);
        int GetDeviceID();

        void SetDeviceInfo(string clientIP, int deviceid);
    }
}
