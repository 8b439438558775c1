/*
 * Decodes FM485 frames of revision 0x10 into an ObstetricDevInfo for DeviceCarry. DecodeFrame
 * calls headerSetting and then walks sub-packets from byte 8, each starting with a type byte.
 * Types 0x01 to 0x05 fill alarm, fetal, ECG and respiration, SpO2 and NIBP values and waveforms.
 * The sample counts given to the constructor fix the sizes of the waveform parts, so they must
 * match what the device sends. A bounds failure, an unknown type or an exception discards the
 * whole frame by returning null.
 */
using System;
using System.Collections.Generic;

namespace Packet485
{
    /// <summary>
    /// 0x10 协议
    /// </summary>
    public class Protocol10 : ZenteNia.Rs48510, ZenteNia.Rs485Interface, ZenteNia.InterfaceDecode
    {
        /// <summary>
        /// 单体监护系统数据解包对象构造
        /// </summary>
        public Protocol10(string[] paras)
        {
            // paras[1], paras[2] and paras[3] set the pleth, respiration and ECG sample counts.
            // With null or fewer than four elements, the inherited values stay; a non-numeric
            // entry makes Int32.Parse throw out of the constructor.
            if (paras != null)
            {
                if (paras.Length >= 4)
                {
                    PlethRate = Int32.Parse(paras[1].ToString());
                    RESPRate = Int32.Parse(paras[2].ToString());
                    ECGRate = Int32.Parse(paras[3].ToString());
                }
            }
        }

        public Byte GetByteConfig()
        {
            // DeviceCarry compares this byte with its last value after each frame to detect a
            // configuration change.
            return this.nConfig;
        }
        /// <summary>
        /// 协议帧解包入口
        /// </summary>
        /// <param name="srcBuffer">待解包缓冲区</param>
        /// <returns>单重协议解包出的数据列表</returns>
        public ZenteNia.ObstetricDevInfo DecodeFrame(byte[] srcBuffer)
        {

            try
            {
                // A new result object per frame keeps values from an earlier frame from carrying
                // over.
                decodeData = new ZenteNia.ObstetricDevInfo(ZenteNia.CommonEnumConst.FrameStyle.FM485);
                HardDevID = srcBuffer[2];

                this.headerSetting(srcBuffer, 10);
                // Sub-packets start at byte 8; the loop stops before the last byte, so that byte
                // is never read as a type.
                int nSubIndex = 8;
                int nLen = srcBuffer.Length;
                while (nSubIndex < nLen - 1)
                {
                    int cmd_bag = srcBuffer[nSubIndex];
                    switch (cmd_bag)
                    {
                        //报警信息包
                        case 0x01:
                            // The 0x01 part is 5 bytes: type, a skipped byte, an unread byte, the
                            // status byte and the event byte; the check needs the event byte
                            // inside the frame.
                            if (nSubIndex + 4 >= nLen)
                            {
                                NLogAPP.LogApp.Instance.logger.Error("current device=" + HardDevID + "Info package : Subscript Overflow.");
                                return null;
                            }
                            nSubIndex += 2;
                            // Bits 2 and 3 of the status byte give AlarmStatus: 0x0C gives 3, 0x04
                            // gives 1.
                            this.decodeData.Alarm.AlarmStatus = (Byte)((srcBuffer[nSubIndex + 1] & 0x0c) / 4);
                            // Event 0x05 is recorded; 0x06 is not, because bit 1 is set; 0 is
                            // never recorded.
                            if ((srcBuffer[nSubIndex + 2] != 0) && ((srcBuffer[nSubIndex + 2] & 0x02) != 0x02))
                            {
                                decodeData.Event.Add(srcBuffer[nSubIndex + 2]);
                            }
                            nSubIndex += 3;
                            break;
                        //测量参数包
                        case 0x02:
                            // The 0x02 part is 6 bytes: type, a skipped byte, US1, US2, TOCO and a
                            // status byte.
                            if (nSubIndex + 5 >= nLen)
                            {
                                NLogAPP.LogApp.Instance.logger.Error("current device=" + HardDevID + "Param package : Subscript Overflow.");
                                return null;
                            }
                            nSubIndex += 2;
                            this.decodeData.Param.US1 = (Int16)srcBuffer[nSubIndex];
                            this.decodeData.Param.US2 = (Int16)srcBuffer[nSubIndex + 1];
                            this.decodeData.Param.TOCO = (Int16)srcBuffer[nSubIndex + 2];
                            this.decodeData.Param.AFM = 255;
                            // Status byte 0x36 gives US1Quality 2, US2Quality 1, US1Cable 1,
                            // US2Cable 1 and TOCOCable 0.
                            this.decodeData.Param.US1Quality = (ZenteNia.CommonEnumConst.SignalQuantity)(srcBuffer[nSubIndex + 3] & 0x03);
                            this.decodeData.Param.US2Quality = (ZenteNia.CommonEnumConst.SignalQuantity)((srcBuffer[nSubIndex + 3] & 0x0c) / 4);
                            this.decodeData.Param.US1Cable = (Int16)((srcBuffer[nSubIndex + 3] & 0x10) / 16);
                            this.decodeData.Param.US2Cable = (Int16)((srcBuffer[nSubIndex + 3] & 0x20) / 32);
                            this.decodeData.Param.TOCOCable = (Int16)((srcBuffer[nSubIndex + 3] & 0x40) / 64);
                            nSubIndex += 4;
                            break;
                        //ECG+Rotox包
                        case 0x03:
                            // The 0x03 part is 2 + 2 times ECGRate + RESPRate + 5 bytes; with
                            // ECGRate 4 and RESPRate 2 it is 17, and the check needs its last byte
                            // inside the frame.
                            if (nSubIndex + 2 + ECGRate * 2 + RESPRate + 4 >= nLen)
                            {
                                NLogAPP.LogApp.Instance.logger.Error("current device=" + HardDevID + "ECG package : Subscript Overflow.");
                                return null;
                            }
                            nSubIndex += 2;
                            //ECG数据包
                            var tempBytes = this.PackWave(srcBuffer, nSubIndex, ECGRate * 2);
                            List<Byte> readlyData = new List<byte>();
                            for (int i = 0; i < ECGRate; i++)
                            {
                                readlyData.Add(tempBytes[i]);
                            }
                            this.decodeData.WaveData.Add((uint)ZenteNia.CommonEnumConst.ms_WAVE_ECG_I, readlyData);
                            nSubIndex += ECGRate * 2;
                            //HR/RESP包
                            List<Byte> rotoxData = new List<byte>();
                            for (int i = 0; i < RESPRate; i++)
                            {
                                rotoxData.Add(srcBuffer[nSubIndex + i]);
                            }
                            this.decodeData.WaveData.Add((uint)ZenteNia.CommonEnumConst.ms_WAVE_RESP, rotoxData);
                            nSubIndex += RESPRate;
                            // After the respiration samples come five bytes: heart rate, RR, two
                            // temperatures and a status byte.
                            this.decodeData.Param.ECGHR = (Int16)(srcBuffer[nSubIndex + 0]);
                            this.decodeData.Param.RR = (Int16)(srcBuffer[nSubIndex + 1]);
                            // A temperature byte of 255 passes through as 255; any other value b
                            // gives (b + 200) / 10 rounded to one place, so 170 gives 37.0.
                            this.decodeData.Param.Temp1 = (srcBuffer[nSubIndex + 2] == 255) ? 255 : (decimal)Math.Round((srcBuffer[nSubIndex + 2] + 200.0) / 10.0, 1);
                            this.decodeData.Param.Temp2 = (srcBuffer[nSubIndex + 3] == 255) ? 255 : (decimal)Math.Round((srcBuffer[nSubIndex + 3] + 200.0) / 10.0, 1);
                            // The low four bits give the lead, capped at 6: 9 becomes 6.
                            int lead = (srcBuffer[nSubIndex + 4] & 0x0f);
                            if (lead < 0) lead = 0;
                            lead = Math.Min(lead, 6);
                            this.decodeData.Param.LeadName = (ZenteNia.CommonEnumConst.ECGLead)lead;
                            this.decodeData.Param.LeadStatus = (Byte)((srcBuffer[nSubIndex + 4] & 0x10) / 16);
                            this.decodeData.Param.Temp1Sensor = (Byte)((srcBuffer[nSubIndex + 4] & 0x20) / 32);
                            this.decodeData.Param.Temp2Sensor = (Byte)((srcBuffer[nSubIndex + 4] & 0x40) / 64);
                            // Bit 7 only ever sets MHRSource; nothing here clears it.
                            if ((srcBuffer[nSubIndex + 4] & 0x80) == 0x80)
                            {
                                this.decodeData.Param.MHRSource = true;
                            }
                            nSubIndex += 5;
                            this.decodeData.Param.ECGWriteClk = DateTime.Now;
                            this.decodeData.Param.TempWriteClk = DateTime.Now;
                            break;
                        //监护参数SpO2+PR包
                        case 0x04:
                            // The 0x04 part is 2 + PlethRate + 3 bytes: pleth samples, SpO2, PR
                            // and a sensor byte of which only bit 0 is kept.
                            if (nSubIndex + PlethRate + 2 + 2 >= nLen)
                            {
                                NLogAPP.LogApp.Instance.logger.Error("current device=" + HardDevID + "BrilaLinO2 package : Subscript Overflow.");
                                return null;
                            }
                            nSubIndex += 2;

                            List<Byte> spO2Data = new List<byte>();
                            for (int i = 0; i < PlethRate; i++)
                            {
                                spO2Data.Add(srcBuffer[nSubIndex + i]);
                            }
                            this.decodeData.WaveData.Add((uint)ZenteNia.CommonEnumConst.ms_WAVE_PLETH, spO2Data);
                            nSubIndex += PlethRate;

                            this.decodeData.Param.SpO2 = (Int16)(srcBuffer[nSubIndex + 0]);
                            this.decodeData.Param.PR = (Int16)(srcBuffer[nSubIndex + 1]);
                            this.decodeData.Param.SpO2Sensor = (Int16)(srcBuffer[nSubIndex + 2] & 0x01);
                            nSubIndex += 3;
                            this.decodeData.Param.SpO2WriteClk = DateTime.Now;
                            break;
                        //NIBP包
                        case 0x05://5 NIBP
                            // The 0x05 part is 8 bytes; SYS, DIA and MAP are 16-bit values, low
                            // byte first, so 0x78, 0x00 gives 120.
                            if (nSubIndex + 2 + 2 + 2 + 1 >= nLen)
                            {
                                NLogAPP.LogApp.Instance.logger.Error("current device=" + HardDevID + "NIBP package : Subscript Overflow.");
                                return null;
                            }
                            nSubIndex += 2;
                            this.decodeData.Param.SYS = (Int16)(srcBuffer[nSubIndex + 0] + srcBuffer[nSubIndex + 1] * 256);
                            this.decodeData.Param.DIA = (Int16)(srcBuffer[nSubIndex + 2] + srcBuffer[nSubIndex + 3] * 256);
                            this.decodeData.Param.MAP = (Int16)(srcBuffer[nSubIndex + 4] + srcBuffer[nSubIndex + 5] * 256);
                            nSubIndex += 2 + 4;
                            this.decodeData.Param.NIBPWriteClk = DateTime.Now;
                            break;
                        //解包出错判断
                        default:
                            // Without a known type the size of the rest cannot be found, so the
                            // whole frame is dropped.
                            NLogAPP.LogApp.Instance.logger.Error("current device=" + HardDevID + "unknown package : package style unrecognized.");
                            return null;

                    }
                }
                return this.decodeData;
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error("current device=" + HardDevID + "decode error:" + ex.Message);
                return null;
            }
        }

        public ZenteNia.DecodeConfig GetModelConfig()
        {
            // DeviceConfig is inherited; DeviceCarry copies it into its ModelConfig when the
            // configuration byte changes.
            return base.DeviceConfig;
        }
        int ZenteNia.Rs485Interface.GetFrameLength(byte[] srcBuffer)
        {
            // Explicit interface member that forwards to the inherited length calculation.
            return base.GetFrameLength(srcBuffer);
        }
    }
}
