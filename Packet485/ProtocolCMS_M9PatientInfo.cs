/*
 * Decodes a patient-information frame into an ObstetricDevInfo whose patientInfo is read from
 * fixed byte offsets. DecodeFrame keeps only the first 242 bytes of the input. It reads text
 * fields through ASCIIToString, dates through ASCIIToDatetTime and single bytes for the coded
 * fields. On any exception it logs and returns null; the two configuration getters are unsupported
 * for this frame.
 */
namespace Packet485
{
    using ZenteNia;
    using System;
    using System.Threading;

    public class ProtocolCMS_M9PatientInfo : Base, Rs485Interface, InterfaceDecode
    {
        public ObstetricDevInfo DecodeFrame(byte[] srcBuffer)//设备返回的数据包发现多出24个字节
        {
            // Created before the try block, so the field holds a fresh object even when decoding
            // then fails.
            decodeData = new ObstetricDevInfo(CommonEnumConst.FrameStyle.PatientInfo);
            try
            {
                //去除多余数据
                byte[] frameData = new byte[242];
                // A buffer shorter than 242 bytes makes BlockCopy throw, which ends in the catch
                // with null.
                System.Buffer.BlockCopy(srcBuffer, 0, frameData, 0, 242);
                srcBuffer = null;
                srcBuffer = frameData;
                decodeData.patientInfo = new DecodePatInfo();

                HardDevID = srcBuffer[2];
                float height = 0.0f;
                float weight = 0.0f;
                DateTime patBirthday = DateTime.MinValue;
                DateTime patOpTime = DateTime.MinValue;
                string patName = ASCIIToString(srcBuffer, 37, 12, true);
                decodeData.patientInfo.PatName = patName;
                decodeData.patientInfo.PatType = Convert.ToInt32(srcBuffer[54]);
                string id = ASCIIToString(srcBuffer, 55, 12, true);
                // An empty or null ID is stored as an empty string, so PatID is never null.
                if (!string.IsNullOrEmpty(id))
                {
                    decodeData.patientInfo.PatID = id;
                }
                else
                {
                    decodeData.patientInfo.PatID = "";
                }
                patOpTime = ASCIIToDatetTime(srcBuffer, 101, 8);
                decodeData.patientInfo.PatHospitalTimeIn = patOpTime;
                decodeData.patientInfo.PatSex = Convert.ToInt32(srcBuffer[117]);
                int integer = Convert.ToInt32(srcBuffer[118]);
                int decimals = Convert.ToInt32(srcBuffer[119]);
                string divsign = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                // The whole and fractional bytes are joined with the current culture's separator
                // and parsed in that culture, so 170 and 5 give 170.5, while 170 and 25 give
                // 170.25.
                height = Convert.ToSingle(integer + divsign + decimals);
                decodeData.patientInfo.PatStature = height;
                integer = Convert.ToInt32(srcBuffer[120]);
                decimals = Convert.ToInt32(srcBuffer[121]);
                weight = Convert.ToSingle(integer + divsign + decimals);
                decodeData.patientInfo.PatWeight = weight;
                patBirthday = ASCIIToDatetTime(srcBuffer, 122, 8);
                decodeData.patientInfo.PatBirthday = patBirthday;
                decodeData.patientInfo.patBloodType = Convert.ToInt32(srcBuffer[138]);

                return decodeData;
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
                return null;
            }

        }

        public int GetFrameLength(byte[] srcBuffer)
        {
            return 0;
        }

        public DecodeConfig GetModelConfig()
        {
            // This frame carries no model configuration; calling this throws.
            throw new NotSupportedException();
        }

        public byte GetByteConfig()
        {
            throw new NotSupportedException();
        }
    }
}
