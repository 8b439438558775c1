/*
 * Decodes an alarm frame: the base class decodes the shared monitoring block, then the first byte
 * of the alarm slice is kept as alarmState. alarmState stays -1 when decoding fails.
 */
using System;

using NLogAPP;
namespace AlbeFen
{
    public class Alarm : BasicData
    {
        public int alarmState = -1;
        public Alarm()
        {
        }

        public Alarm(byte[] messageBuffer, byte[] alarmByte)
        {
            try
            {
                this.basicData(messageBuffer);
                if (DecodeResult)
                {
                    // Only alarmByte[0] is read; an empty array throws, which is logged and leaves
                    // DecodeResult false.
                    alarmState = alarmByte[0];
                    DecodeResult = true;
                }
                else
                {
                    DecodeResult = false;
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
                DecodeResult = false;
            }
        }

        public override void MakeBraletiaData()
        {
            base.MakeBraletiaData();
        }
    }
}
