/*
 * Turns a note frame into an ObstetricDevInfo of style Notes. Every byte from offset 6 to the end
 * is decoded as text by DeviceName.UnicodeToString, and the result is logged at trace level. The
 * frame-length and configuration members return 0 or null.
 */
using ZenteNia;
using NLogAPP;
using System;

namespace Packet485
{
    public class ProtocolFMNote : Base, Rs485Interface, InterfaceDecode
    {

        public int GetFrameLength(byte[] srcBuffer)
        {
            return 0;
        }

        public DecodeConfig GetModelConfig()
        {
            return null;
        }

        public byte GetByteConfig()
        {
            return 0;
        }

        public ObstetricDevInfo DecodeFrame(byte[] srcBuffer)
        {
            try
            {
                this.decodeData = new ObstetricDevInfo(CommonEnumConst.FrameStyle.Notes);
                this.HardDevID = srcBuffer[2];
                // A frame shorter than 6 bytes makes the array size negative. That throws, is
                // caught below, and the method returns null.
                byte[] desBufer = new byte[srcBuffer.Length - 6];
                Array.Copy(srcBuffer, 6, desBufer, 0, srcBuffer.Length - 6);
                this.decodeData.NoteString = new DeviceName().UnicodeToString(desBufer, desBufer.Length, 0);
                LogApp.Instance.logger.Trace(this.HardDevID + " ,Note=" + this.decodeData.NoteString);
                return this.decodeData;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
                return null;
            }
        }
    }
}
