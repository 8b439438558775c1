/*
 * Decodes a printer-state frame and keeps its single status byte in printState, which stays -1 if
 * decoding fails. SetPrintState maps that byte onto the low bits of byte 5 of the assembled
 * record.
 */
using System;

using NLogAPP;

namespace AlbeFen
{
    public class PrintState : BasicData
    {
        public int printState = -1;

        public PrintState()
        {
        }

        public PrintState(byte[] messageBuffer, byte[] printByte)
        {
            try
            {
                this.basicData(messageBuffer);
                if (DecodeResult)
                {
                    printState = printByte[0];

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

        /// <summary>
        /// 0x43 sets bit 0 of byte 5 and 0x44 sets bits 0 and 1. 0x40, 0x00 and any other value
        /// leave the byte unchanged, and bits are only ORed in, never cleared. Unlike the other
        /// overrides there is no try/catch, so a record shorter than 6 bytes throws to the caller.
        /// </summary>
        public override void SetPrintState()
        {
            if (printState != 0x00)
            {
                if (printState == 0x43)
                {
                    //capture
                    BRALETIAData[5] = (byte)(BRALETIAData[5] | 0x01);
                }
                if (printState == 0x40)
                {
                    //LIVE
                    BRALETIAData[5] = BRALETIAData[5];
                }
                if (printState == 0x44)
                {
                    //Dual
                    BRALETIAData[5] = (byte)(BRALETIAData[5] | 0x03);
                }

            }

        }

        /// <summary>
        /// 开始拼装transShare数据
        /// </summary>
        public override void MakeBraletiaData()
        {
            try
            {
                base.MakeBraletiaData();//设置打印状态
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }
    }
}
