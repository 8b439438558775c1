/*
 * Decodes a patient information frame into a DecodePatInfo attached to a new ObstetricDevInfo. The
 * frame holds a 20-byte patient ID at offset 7, a 60-byte name at 27, and one byte each for
 * gestational week, gestational day and age at 87, 88 and 89. Each field is copied only when it is
 * non-empty or within its range, so invalid values leave the DecodePatInfo defaults in place.
 */
using ZenteNia;
using NLogAPP;
using System;
using System.Globalization;

namespace Packet485
{
    public class ProtocolFMPatientInfo : Base, Rs485Interface, InterfaceDecode
    {
        public ProtocolFMPatientInfo()
        {
        }
        #region Rs485Interface deputy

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

        #endregion Rs485Interface deputy

        #region InterfaceDecode deputy

        public ObstetricDevInfo DecodeFrame(byte[] srcBuffer)
        {
            try
            {
                this.decodeData = new ObstetricDevInfo(CommonEnumConst.FrameStyle.PatientInfo);

                // The declared length is little-endian in bytes 0 and 1.
                var length = srcBuffer[1] * 256 + srcBuffer[0];

                byte[] crcBuf = null;
                if (srcBuffer.Length == length + 2)
                {
                    crcBuf = new byte[length + 2];
                    System.Buffer.BlockCopy(srcBuffer, 0, crcBuf, 0, length + 2);
                }

                String patId = "";
                HardDevID = srcBuffer[2];
                String patname;
                int ptrIndex = 7; // PacketHeader


                #region patient info content

                ushort gweek;
                ushort gday;
                ushort age;

                DecodePatInfo patInfo = new DecodePatInfo();
                // The patient info is attached before its fields are filled. A result is returned
                // even when every field is rejected.
                decodeData.patientInfo = patInfo;
                patId = new DeviceName().UnicodeToString(srcBuffer, 20, ptrIndex);
                ptrIndex += 20;
                patname = new DeviceName().UnicodeToString(srcBuffer, 60, ptrIndex);
                patname = patname.Trim();
                ptrIndex += 60;

                gweek = srcBuffer[ptrIndex];
                ptrIndex += 1;
                gday = srcBuffer[ptrIndex];
                ptrIndex += 1;
                age = srcBuffer[ptrIndex];
                ptrIndex += 1;

                if (!string.IsNullOrEmpty(patId))
                    patInfo.PatID = patId.ToString(CultureInfo.InvariantCulture);

                if (!string.IsNullOrEmpty(patname))
                    patInfo.PatName = patname.ToString(CultureInfo.InvariantCulture);
                // Ranges are inclusive: weeks 1-50, days 0-6, age 1-99. For example, a week byte
                // of 0 or 51 is dropped.
                if (Between(gweek, (ushort)1, (ushort)50))
                    patInfo.GesWeek = gweek;

                if (Between(gday, (ushort)0, (ushort)6))
                    patInfo.GesDay = gday;

                if (Between(age, (ushort)1, (ushort)99))
                    patInfo.Age = age;

                #endregion patient info content

                return this.decodeData;
            }
            catch (Exception ex)
            {
                // A buffer too short for offset 89 throws while the fields are read; it ends up
                // here and yields null.
                LogApp.Instance.logger.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Inclusive on both ends, using IComparable&lt;T&gt;.CompareTo.
        /// </summary>
        private bool Between<T>(T value, T min, T max) where T : IComparable<T>
        {
            return (value.CompareTo(min) >= 0 && value.CompareTo(max) <= 0);
        }

        #endregion InterfaceDecode deputy
    }
}
