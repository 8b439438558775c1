/*
 * Decodes one RS-485 patient wave frame into a fresh ObstetricDevInfo, which is held in the
 * decodeData field until the next call replaces it. After two fixed status bytes at offsets 11 and
 * 12, the body is a chain of blocks. Each block starts with a type byte from 1 to 5: fetal
 * monitoring, ECG/respiration/temperature, SpO2 with pleth wave, NIBP, and internal monitoring.
 * The sample counts given to the string[] constructor fix the lengths of the ECG, RESP and pleth
 * blocks, so they must match the sending device. Any unknown block, short block or exception logs
 * an error and yields null rather than a partial result.
 */
using ZenteNia;
using NLogAPP;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Packet485
{
    public class Protocol11 : Rs48511, Rs485Interface, InterfaceDecode
    {
        public Protocol11()
        {
        }

        /// <summary>
        /// Only entries 1 to 3 are read, as the pleth, respiration and ECG samples per block; entry
        /// 0 is ignored. With fewer than four entries, or a null array, the rates are left
        /// unchanged. A non-numeric entry makes int.Parse throw out of the constructor.
        /// </summary>
        public Protocol11(string[] paras) 
        {
            if (paras != null && paras.Length >= 4)
            {
                this.PlethRate = int.Parse(paras[1].ToString());
                this.RESPRate = int.Parse(paras[2].ToString());
                this.ECGRate = int.Parse(paras[3].ToString());
            }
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
            try
            {
                // Each call builds a new result object, so fields such as MHRSource that are only
                // ever set to true start from their defaults on every frame.
                this.decodeData = new ObstetricDevInfo(CommonEnumConst.FrameStyle.PacketPatientWaveInfo);
                this.HardDevID = srcBuffer[2];
                base.headerSetting(srcBuffer, 8, 9);
                // The body starts at offset 11: the alarm byte is at 11, the event byte at 12, and
                // the first block type at 13.
                int index = 10;
                index++;
                byte alarmByte = srcBuffer[index];
                // Bits 2 and 3 of the alarm byte give a status from 0 to 3. For example, 0x0C
                // gives (12 & 12) / 4 = 3.
                this.decodeData.Alarm.AlarmStatus = (byte)((alarmByte & 12) / 4);
                index++;
                if ((srcBuffer[index] & 64) == 64)
                {
                    this.decodeData.Param.WireMEcgValid = true;
                    // Bit 6 is cleared in the caller's own buffer, so the event value recorded
                    // below leaves out the wired-MECG flag. Bit 5, the wave-skip flag, is kept in
                    // the event value.
                    srcBuffer[index] &= 191;
                }
                if (srcBuffer[index] != 0)
                {
                    this.decodeData.Event.Add(srcBuffer[index]);
                }
                // When bit 5 of the event byte is set, block values are still decoded, but no ECG,
                // RESP or pleth samples are added to WaveData for this frame.
                byte skipWaves = (byte)((32 & srcBuffer[index]) / 32);
                index++;
                int frameLength = srcBuffer.Length;
                // The last byte of the frame is never read as a block type. Every branch moves
                // index past its whole block, so the loop ends once the blocks fill the frame.
                while (index < frameLength - 1)
                {
                    int blockType = srcBuffer[index];
                    if (blockType != 1)
                    {
                        if (blockType != 2)
                        {
                            if (blockType != 3)
                            {
                                if (blockType != 4)
                                {
                                    if (blockType != 5)
                                    {
                                        // One unrecognised block type drops the whole frame,
                                        // because the decoder cannot know that block's length and
                                        // so cannot find the next one.
                                        LogApp.Instance.logger.Error("unknown package : package style unrecognized");
                                        return null;
                                    }
                                    // The internal monitoring block is four bytes: the type byte,
                                    // DECG, IUP/TOCO, and a flags byte. The check makes sure the
                                    // flags byte at index + 3 is in range.
                                    if (index + 3 >= frameLength)
                                    {
                                        LogApp.Instance.logger.Error("current device=" + this.HardDevID + "FMIP package : Subscript Overflow.");
                                        return null;
                                    }
                                    index++;
                                    this.decodeData.Param.IPExist = true;
                                    this.decodeData.Param.DECG = srcBuffer[index];
                                    this.decodeData.Param.IUPTOCO = (short)srcBuffer[index + 1];
                                    // In the flags byte, bits 0-1 give the DECG signal quality,
                                    // bit 2 the DECG cable, bit 3 the IUP/TOCO cable, bit 4 the
                                    // DECG type, bit 5 the lead status and bit 7 the IUP/TOCO
                                    // type. Bit 6 is not read.
                                    this.decodeData.Param.DECGQuality = (CommonEnumConst.SignalQuantity)(srcBuffer[index + 2] & 3);
                                    this.decodeData.Param.DECGCable = (short)((4 & srcBuffer[index + 2]) / 4);
                                    this.decodeData.Param.IUPTOCOCable = (short)((8 & srcBuffer[index + 2]) / 8);
                                    this.decodeData.Param.DECGType = (short)((16 & srcBuffer[index + 2]) / 16);
                                    this.decodeData.Param.DECGLeadStatus = (short)((32 & srcBuffer[index + 2]) / 32);
                                    this.decodeData.Param.IUPTOCOType = (short)((128 & srcBuffer[index + 2]) / 128);
                                    index += 3;
                                    this.decodeData.Param.FMIPWriteClk = DateTime.Now;
                                }
                                else
                                {
                                    // The NIBP block is the type byte followed by three 16-bit
                                    // values, so it needs seven bytes in all.
                                    if (index + 6 >= frameLength)
                                    {
                                        LogApp.Instance.logger.Error("current device=" + this.HardDevID + "NIBP package : Subscript Overflow.");
                                        return null;
                                    }
                                    index++;
                                    // Each value is little-endian, low byte first. For example,
                                    // 0x78 0x00 gives 120 + 0 × 256 = 120.
                                    this.decodeData.Param.SYS = (short)(srcBuffer[index + 0] + srcBuffer[index + 1] * 256);
                                    this.decodeData.Param.DIA = (short)(srcBuffer[index + 2] + srcBuffer[index + 3] * 256);
                                    this.decodeData.Param.MAP = (short)(srcBuffer[index + 4] + srcBuffer[index + 5] * 256);
                                    index += 6;
                                    this.decodeData.Param.NIBPWriteClk = DateTime.Now;
                                }
                            }
                            else
                            {
                                // The SpO2 block is the type byte, then PlethRate wave bytes, then
                                // the SpO2, PR and sensor bytes. For example, with PlethRate 5 and
                                // the type byte at 13, the sensor byte is at 13 + 1 + 5 + 2 = 21,
                                // so the frame needs more than 21 bytes.
                                if (index + 1 + this.PlethRate + 2 >= frameLength)
                                {
                                    LogApp.Instance.logger.Error("current device=" + this.HardDevID + "BrilaLinO2 package : Subscript Overflow.");
                                    return null;
                                }
                                index++;
                                List<byte> plethData = new List<byte>();
                                for (int i = 0; i < this.PlethRate; i++)
                                {
                                    plethData.Add(srcBuffer[index + i]);
                                }
                                if (skipWaves == 0)
                                {
                                    this.decodeData.WaveData.Add((uint)CommonEnumConst.ms_WAVE_PLETH, plethData);
                                }
                                index += this.PlethRate;
                                this.decodeData.Param.SpO2 = (short)srcBuffer[index];
                                this.decodeData.Param.PR = (short)srcBuffer[index + 1];
                                // Only bit 0 of the sensor byte is kept.
                                this.decodeData.Param.SpO2Sensor = (short)(1 & srcBuffer[index + 2]);
                                index += 3;
                                this.decodeData.Param.SpO2WriteClk = DateTime.Now;
                            }
                        }
                        else
                        {
                            // The ECG block is the type byte, then ECGRate*2 ECG bytes, then
                            // RESPRate RESP bytes, then five parameter bytes. For example, with
                            // ECGRate 2, RESPRate 1 and the type byte at 13, the last parameter
                            // byte is at 13 + 1 + 4 + 1 + 4 = 23.
                            if (index + 1 + this.ECGRate * 2 + this.RESPRate + 4 >= frameLength)
                            {
                                LogApp.Instance.logger.Error("current device=" + this.HardDevID + "ECG package : Subscript Overflow.");
                                return null;
                            }
                            index++;
                            // PackWave turns ECGRate*2 source bytes into the ECG wave buffer. Only
                            // its first ECGRate bytes, the samples, are kept.
                            byte[] ecgBytes = base.PackWave(srcBuffer, index, this.ECGRate * 2);
                            List<byte> ecgData = new List<byte>();
                            for (int j = 0; j < this.ECGRate; j++)
                            {
                                ecgData.Add(ecgBytes[j]);
                            }
                            index += this.ECGRate * 2;
                            List<byte> respData = new List<byte>();
                            for (int k = 0; k < this.RESPRate; k++)
                            {
                                respData.Add(srcBuffer[index + k]);
                            }
                            if (skipWaves == 0)
                            {
                                this.decodeData.WaveData.Add((uint)CommonEnumConst.ms_WAVE_ECG_I, ecgData);
                                this.decodeData.WaveData.Add((uint)CommonEnumConst.ms_WAVE_RESP, respData);
                            }
                            index += this.RESPRate;
                            this.decodeData.Param.ECGHR = (short)srcBuffer[index];
                            this.decodeData.Param.RR = (short)srcBuffer[index + 1];
                            // A raw byte of 255 is passed through as 255. Any other value t
                            // becomes (t + 200) / 10 degrees, so 170 gives 37.0.
                            this.decodeData.Param.Temp1 = ((srcBuffer[index + 2] == 255) ? 255m : Math.Round((decimal)(srcBuffer[index + 2] + 200) / 10m, 1));
                            this.decodeData.Param.Temp2 = ((srcBuffer[index + 3] == 255) ? 255m : Math.Round((decimal)(srcBuffer[index + 3] + 200) / 10m, 1));
                            // The low nibble selects the lead and is capped at 6, so 9 becomes
                            // lead 6. Bits 4 to 7 of the same byte carry the lead status, the two
                            // temperature sensor flags and the MHR source flag.
                            int lead = 15 & srcBuffer[index + 4];
                            if (lead < 0)
                            {
                                lead = 0;
                            }
                            lead = Math.Min(lead, 6);
                            this.decodeData.Param.LeadName = (CommonEnumConst.ECGLead)lead;
                            this.decodeData.Param.LeadStatus = (short)((16 & srcBuffer[index + 4]) / 16);
                            this.decodeData.Param.Temp1Sensor = (short)((32 & srcBuffer[index + 4]) / 32);
                            this.decodeData.Param.Temp2Sensor = (short)((64 & srcBuffer[index + 4]) / 64);
                            if ((srcBuffer[index + 4] & 128) == 128)
                            {
                                this.decodeData.Param.MHRSource = true;
                            }
                            index += 5;
                            this.decodeData.Param.ECGWriteClk = DateTime.Now;
                            this.decodeData.Param.TempWriteClk = DateTime.Now;
                        }
                    }
                    else
                    {
                        // The fetal monitoring block is six bytes: the type byte, US1, US2, TOCO,
                        // AFM and a flags byte.
                        if (index + 5 >= frameLength)
                        {
                            LogApp.Instance.logger.Error("current device=" + this.HardDevID + "FMAP package : Subscript Overflow.");
                            return null;
                        }
                        index++;
                        this.decodeData.Param.US1 = (short)srcBuffer[index];
                        this.decodeData.Param.US2 = (short)srcBuffer[index + 1];
                        this.decodeData.Param.TOCO = (short)srcBuffer[index + 2];
                        this.decodeData.Param.AFM = (short)srcBuffer[index + 3];
                        // These two steps move index to the flags byte at offset +4.
                        index += 3;
                        index++;
                        // Bits 0-1 of the flags byte give the US1 quality and bits 2-3 the US2
                        // quality; bits 4, 5 and 6 are the US1, US2 and TOCO cable flags.
                        this.decodeData.Param.US1Quality = (CommonEnumConst.SignalQuantity)(3 & srcBuffer[index]);
                        this.decodeData.Param.US2Quality = (CommonEnumConst.SignalQuantity)((12 & srcBuffer[index]) / 4);
                        this.decodeData.Param.US1Cable = (short)((16 & srcBuffer[index]) / 16);
                        this.decodeData.Param.US2Cable = (short)((32 & srcBuffer[index]) / 32);
                        this.decodeData.Param.TOCOCable = (short)((64 & srcBuffer[index]) / 64);
                        index++;
                        this.decodeData.Param.FMAPWriteClk = DateTime.Now;
                    }
                }
                return this.decodeData;
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the device ID and turned into a null result, the same
                // way the explicit error branches report failure.
                LogApp.Instance.logger.Error("current device=" + this.HardDevID + "error:" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Explicit implementation of the interface method, which hands frame-length work to
        /// Rs48511.
        /// </summary>
        int Rs485Interface.GetFrameLength(byte[] srcBuffer)
        {
            return base.GetFrameLength(srcBuffer);
        }
    }
}
