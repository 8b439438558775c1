using ZenteNia;
using NLogAPP;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Packet485
{
    /// <summary>
    /// Same block layout as Protocol11, except pleth and respiration waves are sent compressed,
    /// type 7 carries one MHR byte, and type 1 may carry extra FHR3 bytes set by
    /// RS485HR3DataLength.
    /// </summary>
    public class Protocol12 : Rs48512, Rs485Interface, InterfaceDecode
    {
        /// <summary>
        /// Extra bytes after the five standard FMAP bytes. Subclasses set it and must override
        /// DecodeFHR3Data to match.
        /// </summary>
        protected int RS485HR3DataLength = 0;

        public Protocol12()
        {
        }

        public Protocol12(string[] paras) 
        {
            //解析配置项
            if (paras != null && paras.Length >= 4)
            {
                PlethRate = int.Parse(paras[1].ToString());
                RESPRate = int.Parse(paras[2].ToString());
                ECGRate = int.Parse(paras[3].ToString());
            }
        }

        /// <summary>
        /// Hook for extra FHR3 bytes. index points at US1, so extra data starts at index+5. The
        /// base version reads nothing.
        /// </summary>
        public virtual void DecodeFHR3Data(byte[] buff, int index)
        {
        }

        /// <summary>
        /// Hook for the single type 7 byte at index. The base version ignores it, but that byte is
        /// still skipped.
        /// </summary>
        public virtual void DecodeMHRData(byte[] buff, int index)
        {            
        }

        public byte GetByteConfig()
        {
            return this.nConfig;
        }

        public DecodeConfig GetModelConfig()
        {
            return this.DeviceConfig;
        }

        public ObstetricDevInfo DecodeFrame(byte[] srcBuffer)
        {
            ObstetricDevInfo result;
            try
            {
                this.decodeData = new ObstetricDevInfo(CommonEnumConst.FrameStyle.PacketPatientWaveInfo);
                this.HardDevID = srcBuffer[2];
                base.headerSetting(srcBuffer, 8, 9);
                int num = 10;
                num++;
                byte b2 = srcBuffer[num];
                this.decodeData.Alarm.AlarmStatus = (byte)((int)(b2 & 12) / 4);
                num++;
                // Bit 6 is cleared in the caller's buffer so that it alone does not count as an
                // event.
                if ((srcBuffer[num] & 64) == 64)
                {
                    this.decodeData.Param.WireMEcgValid = true;
                    srcBuffer[num] &= 191;
                }
                if (srcBuffer[num] != 0)
                {
                    this.decodeData.Event.Add(srcBuffer[num]);
                }
                byte b3 = (byte)((int)(32 & srcBuffer[num]) / 32);
                num++;
                int num2 = srcBuffer.Length;
                while (num < num2 - 1)
                {
                    byte b5 = srcBuffer[num];
                    byte b6 = b5;
                    if (b6 != 1)
                    {
                        if (b6 != 2)
                        {
                            if (b6 != 3)
                            {
                                if (b6 != 4)
                                {
                                    if (b6 != 5)
                                    {
                                        if (b6 != 7)
                                        {
                                            LogApp.Instance.logger.Error("unknown package : package style unrecognized");
                                            result = null;
                                            return result;
                                        }
                                        // Type 7 has no length check. The loop condition only
                                        // guarantees that one byte follows the type byte.
                                        num++;
                                        this.DecodeMHRData(srcBuffer, num);
                                        num++;
                                    }
                                    else
                                    {
                                        if (num + 3 >= num2)
                                        {
                                            LogApp.Instance.logger.Error(string.Concat(new object[]
                                            {
                                                "current device=",
                                                this.HardDevID,
                                                "FMIP package : Subscript Overflow."
                                            }));
                                            result = null;
                                            return result;
                                        }
                                        num++;
                                        this.decodeData.Param.IPExist = true;
                                        this.decodeData.Param.DECG = srcBuffer[num];
                                        this.decodeData.Param.IUPTOCO = (short)srcBuffer[num + 1];
                                        this.decodeData.Param.DECGQuality = (CommonEnumConst.SignalQuantity)(srcBuffer[num + 2] & 3);
                                        this.decodeData.Param.DECGCable = (short)((int)(4 & srcBuffer[num + 2]) / 4);
                                        this.decodeData.Param.IUPTOCOCable = (short)((int)(8 & srcBuffer[num + 2]) / 8);
                                        this.decodeData.Param.DECGType = (short)((int)(16 & srcBuffer[num + 2]) / 16);
                                        this.decodeData.Param.DECGLeadStatus = (short)((int)(32 & srcBuffer[num + 2]) / 32);
                                        this.decodeData.Param.IUPTOCOType = (short)((int)(128 & srcBuffer[num + 2]) / 128);
                                        num += 3;
                                        this.decodeData.Param.FMIPWriteClk = DateTime.Now;
                                    }
                                }
                                else
                                {
                                    if (num + 6 >= num2)
                                    {
                                        LogApp.Instance.logger.Error(string.Concat(new object[]
                                        {
                                            "current device=",
                                            this.HardDevID,
                                            "NIBP package : Subscript Overflow."
                                        }));
                                        result = null;
                                        return result;
                                    }
                                    num++;
                                    this.decodeData.Param.SYS = (short)((int)srcBuffer[num + 0] + (int)srcBuffer[num + 1] * 256);
                                    this.decodeData.Param.DIA = (short)((int)srcBuffer[num + 2] + (int)srcBuffer[num + 3] * 256);
                                    this.decodeData.Param.MAP = (short)((int)srcBuffer[num + 4] + (int)srcBuffer[num + 5] * 256);
                                    // Unlike Protocol11, no NIBP write time is stored here.
                                    num += 6;
                                }
                            }
                            else
                            {
                                // The compressed pleth wave takes PlethRate/2+1 bytes. For
                                // example, PlethRate 50 gives 26 bytes, then three parameter
                                // bytes.
                                if (num + 1 + this.PlethRate / 2 + 1 + 2 >= num2)
                                {
                                    LogApp.Instance.logger.Error(string.Concat(new object[]
                                    {
                                        "current device=",
                                        this.HardDevID,
                                        "BrilaLinO2 package : Subscript Overflow."
                                    }));
                                    result = null;
                                    return result;
                                }
                                num++;
                                // RestoreWave has to yield at least PlethRate bytes, or the loop
                                // below throws into the catch.
                                byte[] array = base.RestoreWave(srcBuffer, (long)num, (long)(this.PlethRate / 2 + 1));
                                List<byte> list = new List<byte>();
                                for (int i = 0; i < this.PlethRate; i++)
                                {
                                    list.Add(array[i]);
                                }
                                if (b3 == 0)
                                {
                                    this.decodeData.WaveData.Add(16777229u, list);
                                }
                                num += this.PlethRate / 2 + 1;
                                this.decodeData.Param.SpO2 = (short)srcBuffer[num];
                                this.decodeData.Param.PR = (short)srcBuffer[num + 1];
                                this.decodeData.Param.SpO2Sensor = (short)(1 & srcBuffer[num + 2]);
                                num += 3;
                                this.decodeData.Param.SpO2WriteClk = DateTime.Now;
                            }
                        }
                        else
                        {
                            // ECG is sent raw as ECGRate bytes. One extra byte is skipped, then
                            // respiration is compressed into RESPRate/2+1 bytes, then five
                            // parameter bytes.
                            if (num + 1 + this.ECGRate + 1 + this.RESPRate / 2 + 1 + 4 >= num2)
                            {
                                LogApp.Instance.logger.Error(string.Concat(new object[]
                                {
                                    "current device=",
                                    this.HardDevID,
                                    "ECG package : Subscript Overflow."
                                }));
                                result = null;
                                return result;
                            }
                            num++;
                            // array2 is filled but not read after the copy.
                            byte[] array2 = new byte[this.ECGRate];
                            Array.Copy(srcBuffer, num, array2, 0, this.ECGRate);
                            List<byte> list2 = new List<byte>();
                            for (int j = 0; j < this.ECGRate; j++)
                            {
                                list2.Add(srcBuffer[num + j]);
                            }
                            // The +1 skips a byte between the ECG samples and the respiration
                            // data.
                            num = num + this.ECGRate + 1;
                            byte[] array3 = base.RestoreWave(srcBuffer, (long)num, (long)(this.RESPRate / 2 + 1));
                            List<byte> list3 = new List<byte>();
                            for (int k = 0; k < this.RESPRate; k++)
                            {
                                list3.Add(array3[k]);
                            }
                            if (b3 == 0)
                            {
                                this.decodeData.WaveData.Add(16777216u, list2);
                                this.decodeData.WaveData.Add(16777228u, list3);
                            }
                            num = num + this.RESPRate / 2 + 1;
                            this.decodeData.Param.ECGHR = (short)srcBuffer[num];
                            this.decodeData.Param.RR = (short)srcBuffer[num + 1];
                            this.decodeData.Param.Temp1 = ((srcBuffer[num + 2] == 255) ? 255m : Math.Round((decimal)(srcBuffer[num + 2] + 200) / 10m, 1));
                            this.decodeData.Param.Temp2 = ((srcBuffer[num + 3] == 255) ? 255m : Math.Round((decimal)(srcBuffer[num + 3] + 200) / 10m, 1));
                            int num3 = (int)(15 & srcBuffer[num + 4]);
                            if (num3 < 0)
                            {
                                num3 = 0;
                            }
                            num3 = Math.Min(num3, 6);
                            this.decodeData.Param.LeadName = (CommonEnumConst.ECGLead)num3;
                            this.decodeData.Param.LeadStatus = (short)((int)(16 & srcBuffer[num + 4]) / 16);
                            this.decodeData.Param.Temp1Sensor = (short)((int)(32 & srcBuffer[num + 4]) / 32);
                            this.decodeData.Param.Temp2Sensor = (short)((int)(64 & srcBuffer[num + 4]) / 64);
                            if ((srcBuffer[num + 4] & 128) == 128)
                            {
                                this.decodeData.Param.MHRSource = true;
                            }
                            num += 5;
                            this.decodeData.Param.ECGWriteClk = DateTime.Now;
                            this.decodeData.Param.TempWriteClk = DateTime.Now;
                        }
                    }
                    else
                    {
                        // The length check includes the subclass's extra FHR3 bytes, so a short
                        // frame fails before the hook runs.
                        if (num + 5 + this.RS485HR3DataLength >= num2)
                        {
                            LogApp.Instance.logger.Error(string.Concat(new object[]
                            {
                                "current device=",
                                this.HardDevID,
                                "FMAP package : Subscript Overflow."
                            }));
                            result = null;
                            return result;
                        }
                        num++;
                        this.decodeData.Param.US1 = (short)srcBuffer[num];
                        this.decodeData.Param.US2 = (short)srcBuffer[num + 1];
                        this.decodeData.Param.TOCO = (short)srcBuffer[num + 2];
                        this.decodeData.Param.AFM = (short)srcBuffer[num + 3];
                        this.decodeData.Param.US1Quality = (CommonEnumConst.SignalQuantity)(3 & srcBuffer[num + 4]);
                        this.decodeData.Param.US2Quality = (CommonEnumConst.SignalQuantity)((int)(12 & srcBuffer[num + 4]) / 4);
                        this.decodeData.Param.US1Cable = (short)((int)(16 & srcBuffer[num + 4]) / 16);
                        this.decodeData.Param.US2Cable = (short)((int)(32 & srcBuffer[num + 4]) / 32);
                        this.decodeData.Param.TOCOCable = (short)((int)(64 & srcBuffer[num + 4]) / 64);
                        // Called after the base flags so that the subclass can read offsets +5
                        // onward from the same num.
                        this.DecodeFHR3Data(srcBuffer, num);
                        num = num + 5 + this.RS485HR3DataLength;
                        this.decodeData.Param.FMAPWriteClk = DateTime.Now;
                    }
                }
                result = this.decodeData;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(string.Concat(new object[]
                {
                    "current device=",
                    this.HardDevID,
                    "decode error:",
                    ex.Message
                }));
                result = null;
            }
            return result;
        }

        int Rs485Interface.GetFrameLength(byte[] srcBuffer)
        {
            return base.GetFrameLength(srcBuffer);
        }
    }
}
