using NLogAPP;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlbeFen
{
    /// <summary>
    /// Carries oxygen saturation and a heart rate taken from the 3-byte SpO2 block.
    /// </summary>
    public class SPO2 : BasicData
    {
        public int SpO2 = -1;
        public int MHR_spo2 = -1;
        public SPO2()
        {
        }

        public SPO2(byte[] messageBuffer, byte[] spO2Buffer)
        {
            try
            {
                this.basicData(messageBuffer);
                if (DecodeResult)
                {
                    int indextmp = 0;
                    // The raw byte is halved using integer division, for example 195 gives 97; odd
                    // raw values lose their half unit.
                    SpO2 = spO2Buffer[indextmp] / 2;
                    // The value is also copied into monitorData so the shared record is not left
                    // empty when the regular SpO2 field is missing.
                    monitorData.SPO2 = SpO2; //sp02防止lost数据空值

                    indextmp++;
                    byte[] tmpBuffer = new byte[2];
                    tmpBuffer[0] = spO2Buffer[indextmp];
                    indextmp++;

                    tmpBuffer[1] = spO2Buffer[indextmp];
                    indextmp++;
                    // Bytes 1 and 2 hold the heart rate; a buffer shorter than 3 bytes throws and
                    // makes DecodeResult false.
                    MHR_spo2 = getMHRfromSPO2orNIBP(tmpBuffer);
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

        public override void SetNoteCanUse()
        {
            try
            {
                // Byte 6, bit 0x02 is the note-valid flag; this throws if the base record is
                // shorter than 7 bytes, and the exception is only logged.
                BRALETIAData[6] = (byte)(BRALETIAData[6] | 0x02); //标注有效
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 开始拼装transShare数据
        /// </summary>
        public override void MakeBraletiaData()
        {
            try
            {
                base.MakeBraletiaData();
                // edandata完成，需要添加txt数据，防止ST图没有标注内容，防止前端显示问题
                byte[] byt = getDestNote(deviceID, "MHR from SPO2:" + MHR_spo2);
                BRALETIAData.AddRange(byt); //添加txt数据
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

    }
}
