/*
 * Decodes one patient wave frame into the inherited decodeData object and returns it, or null when
 * the frame cannot be read. DecodeFrame reads the header, the alarm byte at 11 and the event byte
 * at 12. It then walks typed blocks from index 13, and each branch checks its own length against
 * the buffer end before reading. The two virtual hooks run inside that walk and write into the
 * same decodeData, so subclasses can read extra bytes without changing the loop. PlethRate,
 * RESPRate and ECGRate must be set before decoding, because every wave block's length is derived
 * from them.
 */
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

        /// <summary>
        /// Sets no rates itself, so block sizes come from whatever PlethRate, RESPRate and ECGRate
        /// the base class holds.
        /// </summary>
        public Protocol12()
        {
        }

        /// <summary>
        /// Only entries 1 to 3 are parsed, and a short or null array leaves the rates as they were.
        /// int.Parse failures leave the constructor as exceptions.
        /// </summary>
        public Protocol12(string[] paras) 
        {
            //解析配置项
            if (paras != null && paras.Length >= 4)
            {
                // Used halved in type 3 blocks, so odd rates round down. For example, 51 and 50
                // both give 26 compressed bytes.
                PlethRate = int.Parse(paras[1].ToString());
                RESPRate = int.Parse(paras[2].ToString());
                // ECGRate is both the raw ECG byte count in a frame and the number of samples
                // stored.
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
            // Returns the inherited nConfig field as it stands, without decoding anything.
            return this.nConfig;
        }

        public DecodeConfig GetModelConfig()
        {
            // Returns the inherited DeviceConfig field unchanged.
            return this.DeviceConfig;
        }

        /// <summary>
        /// A new decodeData is created on every call, so each call replaces the previous frame's
        /// result, and the hooks always see the current frame.
        /// </summary>
        public ObstetricDevInfo DecodeFrame(byte[] srcBuffer)
        {
            try
            {
                this.decodeData = new ObstetricDevInfo(CommonEnumConst.FrameStyle.PacketPatientWaveInfo);
                this.HardDevID = srcBuffer[2];
                // Runs before any block is read, so header state is updated even when a later
                // block fails and null is returned.
                base.headerSetting(srcBuffer, 8, 9);
                int index = 10;
                index++;
                byte alarmByte = srcBuffer[index];
                // Bits 2-3 of byte 11 give the alarm status. For example, 0x08 gives 2.
                this.decodeData.Alarm.AlarmStatus = (byte)((alarmByte & 12) / 4);
                index++;
                // Bit 6 is cleared in the caller's buffer so that it alone does not count as an
                // event.
                if ((srcBuffer[index] & 64) == 64)
                {
                    this.decodeData.Param.WireMEcgValid = true;
                    srcBuffer[index] &= 191;
                }
                if (srcBuffer[index] != 0)
                {
                    // Bit 5 is still present when the event is stored, so a skip-waves flag alone
                    // is recorded as an event.
                    this.decodeData.Event.Add(srcBuffer[index]);
                }
                // For example, byte 0x60 sets WireMEcgValid, becomes 0x20, is added as event 0x20,
                // and gives skipWaves 1.
                byte skipWaves = (byte)((32 & srcBuffer[index]) / 32);
                index++;
                int frameLength = srcBuffer.Length;
                // A block type found on the last byte is never read, so a single trailing byte
                // ends the loop quietly.
                while (index < frameLength - 1)
                {
                    // Types 0, 6 and 8 to 255 all fall to the unknown branch and fail the whole
                    // frame.
                    byte blockType = srcBuffer[index];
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
                                        if (blockType != 7)
                                        {
                                            LogApp.Instance.logger.Error("unknown package : package style unrecognized");
                                            return null;
                                        }
                                        // Type 7 has no length check. The loop condition only
                                        // guarantees that one byte follows the type byte.
                                        index++;
                                        // The hook receives the index of the data byte, not of the
                                        // type byte.
                                        this.DecodeMHRData(srcBuffer, index);
                                        // The data byte is passed over whatever the hook reads, so
                                        // the block always takes two bytes.
                                        index++;
                                    }
                                    else
                                    {
                                        // The type byte and its three data bytes must all lie
                                        // inside the buffer.
                                        if (index + 3 >= frameLength)
                                        {
                                            LogApp.Instance.logger.Error("current device=" + this.HardDevID + "FMIP package : Subscript Overflow.");
                                            return null;
                                        }
                                        index++;
                                        this.decodeData.Param.IPExist = true;
                                        this.decodeData.Param.DECG = srcBuffer[index];
                                        this.decodeData.Param.IUPTOCO = (short)srcBuffer[index + 1];
                                        this.decodeData.Param.DECGQuality = (CommonEnumConst.SignalQuantity)(srcBuffer[index + 2] & 3);
                                        this.decodeData.Param.DECGCable = (short)((4 & srcBuffer[index + 2]) / 4);
                                        this.decodeData.Param.IUPTOCOCable = (short)((8 & srcBuffer[index + 2]) / 8);
                                        this.decodeData.Param.DECGType = (short)((16 & srcBuffer[index + 2]) / 16);
                                        this.decodeData.Param.DECGLeadStatus = (short)((32 & srcBuffer[index + 2]) / 32);
                                        // Bit 6 of the flags byte is not read.
                                        this.decodeData.Param.IUPTOCOType = (short)((128 & srcBuffer[index + 2]) / 128);
                                        index += 3;
                                        this.decodeData.Param.FMIPWriteClk = DateTime.Now;
                                    }
                                }
                                else
                                {
                                    // For example, at index 13 the frame must be at least 20 bytes
                                    // long, covering the type byte and six data bytes.
                                    if (index + 6 >= frameLength)
                                    {
                                        LogApp.Instance.logger.Error("current device=" + this.HardDevID + "NIBP package : Subscript Overflow.");
                                        return null;
                                    }
                                    index++;
                                    // Each pair is low byte first. For example, 0x2C 0x01 gives
                                    // 300.
                                    this.decodeData.Param.SYS = (short)(srcBuffer[index + 0] + srcBuffer[index + 1] * 256);
                                    this.decodeData.Param.DIA = (short)(srcBuffer[index + 2] + srcBuffer[index + 3] * 256);
                                    this.decodeData.Param.MAP = (short)(srcBuffer[index + 4] + srcBuffer[index + 5] * 256);
                                    // Unlike Protocol11, no NIBP write time is stored here.
                                    index += 6;
                                }
                            }
                            else
                            {
                                // The compressed pleth wave takes PlethRate/2+1 bytes. For
                                // example, PlethRate 50 gives 26 bytes, then three parameter
                                // bytes.
                                if (index + 1 + this.PlethRate / 2 + 1 + 2 >= frameLength)
                                {
                                    LogApp.Instance.logger.Error("current device=" + this.HardDevID + "BrilaLinO2 package : Subscript Overflow.");
                                    return null;
                                }
                                index++;
                                // RestoreWave has to yield at least PlethRate bytes, or the loop
                                // below throws into the catch.
                                byte[] plethBytes = base.RestoreWave(srcBuffer, index, this.PlethRate / 2 + 1);
                                List<byte> plethData = new List<byte>();
                                for (int i = 0; i < this.PlethRate; i++)
                                {
                                    plethData.Add(plethBytes[i]);
                                }
                                if (skipWaves == 0)
                                {
                                    this.decodeData.WaveData.Add((uint)CommonEnumConst.ms_WAVE_PLETH, plethData);
                                }
                                // index moves by the compressed length, not by PlethRate, so the
                                // three parameter bytes follow the compressed data.
                                index += this.PlethRate / 2 + 1;
                                this.decodeData.Param.SpO2 = (short)srcBuffer[index];
                                this.decodeData.Param.PR = (short)srcBuffer[index + 1];
                                // Only bit 0 of the sensor byte is used.
                                this.decodeData.Param.SpO2Sensor = (short)(1 & srcBuffer[index + 2]);
                                index += 3;
                                this.decodeData.Param.SpO2WriteClk = DateTime.Now;
                            }
                        }
                        else
                        {
                            // ECG is sent raw as ECGRate bytes. One extra byte is skipped, then
                            // respiration is compressed into RESPRate/2+1 bytes, then five
                            // parameter bytes.
                            if (index + 1 + this.ECGRate + 1 + this.RESPRate / 2 + 1 + 4 >= frameLength)
                            {
                                LogApp.Instance.logger.Error("current device=" + this.HardDevID + "ECG package : Subscript Overflow.");
                                return null;
                            }
                            index++;
                            // ecgCopy is filled but not read after the copy.
                            byte[] ecgCopy = new byte[this.ECGRate];
                            Array.Copy(srcBuffer, index, ecgCopy, 0, this.ECGRate);
                            List<byte> ecgData = new List<byte>();
                            for (int j = 0; j < this.ECGRate; j++)
                            {
                                // ECG samples are taken straight from the frame, without the
                                // PackWave step that Protocol11 uses.
                                ecgData.Add(srcBuffer[index + j]);
                            }
                            // The +1 skips a byte between the ECG samples and the respiration
                            // data.
                            index = index + this.ECGRate + 1;
                            // Starts after the skipped byte, and its result must hold at least
                            // RESPRate bytes, or the loop below throws into the catch.
                            byte[] respBytes = base.RestoreWave(srcBuffer, index, this.RESPRate / 2 + 1);
                            List<byte> respData = new List<byte>();
                            for (int k = 0; k < this.RESPRate; k++)
                            {
                                respData.Add(respBytes[k]);
                            }
                            if (skipWaves == 0)
                            {
                                this.decodeData.WaveData.Add((uint)CommonEnumConst.ms_WAVE_ECG_I, ecgData);
                                this.decodeData.WaveData.Add((uint)CommonEnumConst.ms_WAVE_RESP, respData);
                            }
                            // Moves past the compressed respiration bytes to the five parameter
                            // bytes.
                            index = index + this.RESPRate / 2 + 1;
                            this.decodeData.Param.ECGHR = (short)srcBuffer[index];
                            this.decodeData.Param.RR = (short)srcBuffer[index + 1];
                            // For example, raw 165 gives (165+200)/10 = 36.5.
                            this.decodeData.Param.Temp1 = ((srcBuffer[index + 2] == 255) ? 255m : Math.Round((decimal)(srcBuffer[index + 2] + 200) / 10m, 1));
                            this.decodeData.Param.Temp2 = ((srcBuffer[index + 3] == 255) ? 255m : Math.Round((decimal)(srcBuffer[index + 3] + 200) / 10m, 1));
                            int lead = 15 & srcBuffer[index + 4];
                            if (lead < 0)
                            {
                                lead = 0;
                            }
                            // For example, a low nibble of 9 gives lead 6.
                            lead = Math.Min(lead, 6);
                            this.decodeData.Param.LeadName = (CommonEnumConst.ECGLead)lead;
                            this.decodeData.Param.LeadStatus = (short)((16 & srcBuffer[index + 4]) / 16);
                            this.decodeData.Param.Temp1Sensor = (short)((32 & srcBuffer[index + 4]) / 32);
                            this.decodeData.Param.Temp2Sensor = (short)((64 & srcBuffer[index + 4]) / 64);
                            if ((srcBuffer[index + 4] & 128) == 128)
                            {
                                // Never reset to false within a frame.
                                this.decodeData.Param.MHRSource = true;
                            }
                            index += 5;
                            this.decodeData.Param.ECGWriteClk = DateTime.Now;
                            this.decodeData.Param.TempWriteClk = DateTime.Now;
                        }
                    }
                    else
                    {
                        // The length check includes the subclass's extra FHR3 bytes, so a short
                        // frame fails before the hook runs.
                        if (index + 5 + this.RS485HR3DataLength >= frameLength)
                        {
                            LogApp.Instance.logger.Error("current device=" + this.HardDevID + "FMAP package : Subscript Overflow.");
                            return null;
                        }
                        index++;
                        this.decodeData.Param.US1 = (short)srcBuffer[index];
                        this.decodeData.Param.US2 = (short)srcBuffer[index + 1];
                        this.decodeData.Param.TOCO = (short)srcBuffer[index + 2];
                        this.decodeData.Param.AFM = (short)srcBuffer[index + 3];
                        // Unlike Protocol11, index stays on US1 and the flags byte is read at +4,
                        // which keeps the hook's offsets fixed.
                        this.decodeData.Param.US1Quality = (CommonEnumConst.SignalQuantity)(3 & srcBuffer[index + 4]);
                        this.decodeData.Param.US2Quality = (CommonEnumConst.SignalQuantity)((12 & srcBuffer[index + 4]) / 4);
                        this.decodeData.Param.US1Cable = (short)((16 & srcBuffer[index + 4]) / 16);
                        this.decodeData.Param.US2Cable = (short)((32 & srcBuffer[index + 4]) / 32);
                        this.decodeData.Param.TOCOCable = (short)((64 & srcBuffer[index + 4]) / 64);
                        // Called after the base flags so that the subclass can read offsets +5
                        // onward from the same index.
                        this.DecodeFHR3Data(srcBuffer, index);
                        // The extra bytes are skipped by their declared length, whatever the hook
                        // actually reads.
                        index = index + 5 + this.RS485HR3DataLength;
                        this.decodeData.Param.FMAPWriteClk = DateTime.Now;
                    }
                }
                return this.decodeData;
            }
            catch (Exception ex)
            {
                // Catches index errors, duplicate wave keys and failures inside RestoreWave or the
                // hooks. If srcBuffer[2] itself threw, HardDevID still holds the previous frame's
                // value.
                LogApp.Instance.logger.Error("current device=" + this.HardDevID + "decode error:" + ex.Message);
                return null;
            }
        }

        int Rs485Interface.GetFrameLength(byte[] srcBuffer)
        {
            // Delegates to the base class's frame length logic with no extra checks.
            return base.GetFrameLength(srcBuffer);
        }
    }
}
