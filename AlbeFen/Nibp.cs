/*
 * Holds two decoders, each built from the shared monitoring block plus a type-specific slice. Nibp
 * reads three blood-pressure values and a two-byte value that it hands to getMHRfromSPO2orNIBP. On
 * output it appends a text note carrying that value after the base record. Standby keeps one byte.
 * In both, a failed base decode or a short slice leaves DecodeResult false and the fields at their
 * defaults.
 */
using NLogAPP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlbeFen
{
    public class Nibp : BasicData
    {
        public int Systolic = 0;
        public int Diastolic = 0;
        public int Mean = 0;

        public int MHR_Nibp = -1; //无效值 小于0的数都是无效

        public Nibp()
        {
        }

        /// <summary>
        /// Appends a 7-byte group to BRALETIAData: a marker byte of 4, then Systolic, Diastolic and
        /// Mean, each cast to ushort and written by BitConverter in machine byte order. On a
        /// little-endian host, Systolic 120 becomes 0x78 0x00.
        /// </summary>
        public override void AddNIBP()
        {
            try
            {
                BRALETIAData.Add(4);
                BRALETIAData.AddRange(BitConverter.GetBytes((ushort)Systolic));
                BRALETIAData.AddRange(BitConverter.GetBytes((ushort)Diastolic));
                BRALETIAData.AddRange(BitConverter.GetBytes((ushort)Mean));
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// nibpBuffer needs at least 8 bytes: offsets 0, 2 and 4 hold the three readings, and
        /// offsets 6-7 go to getMHRfromSPO2orNIBP. A shorter buffer throws, which is logged and
        /// ends with DecodeResult false.
        /// </summary>
        public Nibp(byte[] messageBuffer, byte[] nibpBuffer)
        {
            try
            {
                this.basicData(messageBuffer);
                if (DecodeResult)
                {
                    int indextmp = 0;
                    Systolic = U16(nibpBuffer, indextmp);
                    indextmp += 2;

                    Diastolic = U16(nibpBuffer, indextmp);
                    indextmp += 2;

                    Mean = U16(nibpBuffer, indextmp);
                    indextmp += 2;
                    byte[] tmpBuffer = new byte[2];
                    tmpBuffer[0] = nibpBuffer[indextmp];
                    indextmp++;

                    tmpBuffer[1] = nibpBuffer[indextmp];
                    indextmp++;
                    MHR_Nibp = getMHRfromSPO2orNIBP(tmpBuffer);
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
        /// Sets bit 1 of byte 6 of the assembled record with no condition; a record shorter than 7
        /// bytes throws, and the exception is only logged.
        /// </summary>
        public override void SetNoteCanUse()
        {
            try
            {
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
                byte[] byt = getDestNote(deviceID, "MHR from NIBP:" + MHR_Nibp);
                // The note text follows the bytes written by base.MakeBraletiaData and embeds
                // MHR_Nibp as it stands, so a failed decode writes "MHR from NIBP:-1".
                BRALETIAData.AddRange(byt); //添加txt数据
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }
    }

    public class Standby : BasicData
    {
        public int StandbyByte = -1;
        public Standby()
        {
        }

        public Standby(byte[] messageBuffer, byte[] standbyByte)
        {
            try
            {
                this.basicData(messageBuffer);
                if (DecodeResult)
                {
                    // Only the first byte is kept; an empty slice throws and leaves DecodeResult
                    // false.
                    StandbyByte = standbyByte[0];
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
    }
}
