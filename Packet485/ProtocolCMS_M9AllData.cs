/*
 * Decodes one all-data frame from the monitor into an ObstetricDevInfo. DecodeFrame first fixes
 * the model configuration and resets the parameters. It then walks the buffer from offset 4 as a
 * chain of fixed-length function blocks (ECG with RESP, NIBP, SpO2, TEMP), filling waveforms,
 * measured values and alarm limits. PackWave thins waveform bytes to the Base sampling rates
 * through one scratch buffer that is cleared after each use. An unknown function ID, a block
 * failing its length check, or any exception gives null instead of a partial result.
 */
using ZenteNia;
using System;
using System.Collections.Generic;

namespace Packet485
{
    public class ProtocolCMS_M9AllData : Base, Rs485Interface, InterfaceDecode
    {
        /// <summary>
        /// Returns the filled decodeData on success; decodeData is the shared Base field, so it is
        /// replaced on every call.
        /// </summary>
        public ObstetricDevInfo DecodeFrame(byte[] srcBuffer)
        {
            // Scratch target for PackWave; 1024 bytes is far more than the 126 samples the largest
            // resampling here produces.
            byte[] inBuffer = new byte[1024];
            byte[] pleth = new byte[PlethRate];
            byte[] resp = new byte[RESPRate];
            byte[] ecg = new byte[ECGRate];
            try
            {
                decodeData = new ObstetricDevInfo(CommonEnumConst.FrameStyle.AllData);
                int bufferLen = srcBuffer.Length;
                //设备型号和接口类型信息的配置
                nConfig = 0x1c;
                // nConfig is set to 0x1c just above, so this branch always runs and the device
                // name always comes from DevNameList entry 0x65 before SetConfig uses it.
                if (nConfig > 0)
                {
                    byte model = 0x65;
                    DeviceConfig.DevName = DevNameList[model];
                    SetConfig();
                    SetConfigString();
                }

                //重置param，需要初始化。
                decodeData.Param.MDevParamReset();

                // One UTC timestamp is shared by every WriteClk stamp set from this frame.
                DateTime systemDT = System.DateTime.Now.ToUniversalTime();

                // Each pass reads a function ID and the case moves the cursor past that whole
                // block; the last byte of the buffer is never taken as a function ID.
                for (int srcBufferCur = 4; srcBufferCur < bufferLen - 1;)
                {
                    byte functionID = srcBuffer[srcBufferCur];
                    switch (functionID)
                    {
                        case 0x0A:
                            #region ECG 功能
                            // The ECG block runs 682 bytes from the function ID: 2 header, 256
                            // ECG, 256 skipped, 128 RESP, then 40 bytes of values, limits and
                            // reserve.
                            if (srcBufferCur + 680 > bufferLen)
                                return null;
                            srcBufferCur += 2;
                            //packet waveform of ECG and resp
                            PackWave(srcBuffer, srcBufferCur, 256, 2.048f, ref inBuffer);
                            // With step 2.048 over 256 bytes, PackWave yields 126 samples; any
                            // part of ECGRate beyond that is zero because the scratch buffer was
                            // cleared after its last use.
                            System.Array.Copy(inBuffer, ecg, ECGRate);
                            System.Array.Clear(inBuffer, 0, inBuffer.Length);
                            srcBufferCur += 256;
                            // The second 256-byte region after the ECG wave is passed over without
                            // being decoded.
                            srcBufferCur += 256;
                            // 128 bytes at step 2.133333 yield about 61 samples for RESP.
                            PackWave(srcBuffer, srcBufferCur, 128, 2.133333f, ref inBuffer);
                            System.Array.Copy(inBuffer, resp, RESPRate);
                            System.Array.Clear(inBuffer, 0, inBuffer.Length);
                            List<byte> ecgData = new List<byte>(); //用于给ecg波形赋值
                            ecgData.AddRange(ecg);
                            decodeData.WaveData.Add((uint)CommonEnumConst.ms_WAVE_ECG_I, ecgData);
                            List<byte> respData = new List<byte>(); //用于给resp波形赋值
                            respData.AddRange(resp);
                            decodeData.WaveData.Add((uint)CommonEnumConst.ms_WAVE_RESP, respData);
                            srcBufferCur += 128;

                            decodeData.Param.ECGHR = BitConverter.ToInt16(srcBuffer, srcBufferCur);
                            srcBufferCur += 2;
                            decodeData.Param.RR = BitConverter.ToInt16(srcBuffer, srcBufferCur);
                            srcBufferCur += 2;
                            // Leads count as off only when both HR and RR carry -1000; any other
                            // pair marks the leads as on.
                            decodeData.Param.LeadStatus = (short)((decodeData.Param.ECGHR == -1000 && decodeData.Param.RR == -1000) ? 0 : 1);
                            decodeData.Param.ST1 = BitConverter.ToSingle(srcBuffer, srcBufferCur);
                            srcBufferCur += 4;
                            decodeData.Param.ST2 = BitConverter.ToSingle(srcBuffer, srcBufferCur);
                            srcBufferCur += 4;

                            // The little-endian code maps as follows: codes 0 to 6 stay as they
                            // are, 10 becomes 5, and 7 or 12 is clamped to 6.
                            Int32 iECGName = srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256);
                            if (iECGName < 0) iECGName = 0;
                            if (iECGName >= 10) iECGName -= 5;
                            iECGName = Math.Min(iECGName, 6);
                            decodeData.Param.LeadName = (CommonEnumConst.ECGLead)iECGName;
                            srcBufferCur += 2;

                            // Two bytes between the lead name and the HR limits are not read.
                            srcBufferCur += 2;
                            //ECG HR 两个报警，分别为高、低
                            decodeData.Alarm.ECGHRAlarmUpper = (UInt32)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;
                            decodeData.Alarm.ECGHRAlarmLower = (UInt32)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;


                            decodeData.Alarm.ECGHRAlarmLevel = (UInt32)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            // The raw level is inverted, so raw 1 becomes level 3 and raw 3
                            // becomes level 1; the same rule applies to every alarm level below.
                            decodeData.Alarm.ECGHRAlarmLevel = (UInt32)(4 - decodeData.Alarm.ECGHRAlarmLevel);
                            srcBufferCur += 2;

                            //RR 两个报警，分别为高、低
                            decodeData.Alarm.RRAlarmUpper = (UInt32)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;
                            decodeData.Alarm.RRAlarmLower = (UInt32)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;

                            decodeData.Alarm.RRAlarmLevel = (UInt32)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            decodeData.Alarm.RRAlarmLevel = (UInt32)(4 - decodeData.Alarm.RRAlarmLevel);
                            srcBufferCur += 2;

                            //保存时间
                            decodeData.Param.ECGWriteClk = systemDT;

                            //jump reserve
                            srcBufferCur += 12;
                            #endregion
                            break;
                        case 0x0C:
                            #region NIBP 功能
                            // The NIBP block is 26 bytes: 2 header, MAP/SYS/DIA as three Int16
                            // values, then three groups of upper, lower and level.
                            if (srcBufferCur + 24 >= bufferLen)
                                return null;

                            srcBufferCur += 2;
                            decodeData.Param.MAP = BitConverter.ToInt16(srcBuffer, srcBufferCur);
                            decodeData.Param.SYS = BitConverter.ToInt16(srcBuffer, srcBufferCur + 2);
                            decodeData.Param.DIA = BitConverter.ToInt16(srcBuffer, srcBufferCur + 4);
                            // The three pressures were read at fixed offsets, so the cursor jumps
                            // over all 6 bytes at once.
                            srcBufferCur += 6;//去掉以上内容

                            //报警参数
                            decodeData.Alarm.MAPAlarmUpper = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;
                            decodeData.Alarm.MAPAlarmLower = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;
                            decodeData.Alarm.MAPAlarmLevel = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            decodeData.Alarm.MAPAlarmLevel = (uint)(4 - decodeData.Alarm.MAPAlarmLevel);
                            srcBufferCur += 2;

                            decodeData.Alarm.SYSAlarmUpper = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;
                            decodeData.Alarm.SYSAlarmLower = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;
                            decodeData.Alarm.SYSAlarmLevel = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            decodeData.Alarm.SYSAlarmLevel = (uint)(4 - decodeData.Alarm.SYSAlarmLevel);
                            srcBufferCur += 2;

                            decodeData.Alarm.DIAAlarmUpper = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;
                            decodeData.Alarm.DIAAlarmLower = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;
                            decodeData.Alarm.DIAAlarmLevel = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            decodeData.Alarm.DIAAlarmLevel = (uint)(4 - decodeData.Alarm.DIAAlarmLevel);
                            srcBufferCur += 2;
                            #endregion
                            break;
                        case 0x0D:
                            #region SpO2 功能
                            // The SpO2 block is 274 bytes: 2 header, 256 pleth bytes, SpO2 and PR,
                            // then 12 bytes of limits.
                            if (srcBufferCur + 274 > bufferLen)
                                return null;

                            srcBufferCur += 2;
                            // Step 4.266667 over 256 bytes yields about 61 pleth samples.
                            PackWave(srcBuffer, srcBufferCur, 256, 4.266667f, ref inBuffer);
                            System.Array.Copy(inBuffer, 0, pleth, 0, PlethRate);
                            System.Array.Clear(inBuffer, 0, inBuffer.Length);
                            List<byte> spo2dat = new List<byte>();
                            spo2dat.AddRange(pleth);
                            decodeData.WaveData.Add((uint)CommonEnumConst.ms_WAVE_PLETH, spo2dat);
                            srcBufferCur += 256;

                            decodeData.Param.SpO2 = BitConverter.ToInt16(srcBuffer, srcBufferCur);
                            srcBufferCur += 2;
                            decodeData.Param.PR = BitConverter.ToInt16(srcBuffer, srcBufferCur);
                            srcBufferCur += 2;
                            // An SpO2 of -1000 marks the sensor as absent.
                            decodeData.Param.SpO2Sensor = (short)((decodeData.Param.SpO2 == -1000) ? 0 : 1);
                            //SpO2报警上下限 和 PR报警上下限
                            decodeData.Alarm.Sp02AlarmUpper = (UInt32)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;
                            decodeData.Alarm.Sp02AlarmLower = (UInt32)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;
                            decodeData.Alarm.Sp02AlarmLevel = (UInt32)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            decodeData.Alarm.Sp02AlarmLevel = (UInt32)(4 - decodeData.Alarm.Sp02AlarmLevel);
                            srcBufferCur += 2;

                            decodeData.Alarm.PRAlarmUpper = (UInt32)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;
                            decodeData.Alarm.PRAlarmLower = (UInt32)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            srcBufferCur += 2;
                            decodeData.Alarm.PRAlarmLevel = (UInt32)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            decodeData.Alarm.PRAlarmLevel = (UInt32)(4 - decodeData.Alarm.PRAlarmLevel);
                            srcBufferCur += 2;

                            decodeData.Param.SpO2WriteClk = systemDT;
                            #endregion
                            break;
                        case 0x0E:
                            #region TEMP 功能
                            // The TEMP block is 32 bytes: 2 header, two floats, 4 unread bytes,
                            // two limit groups, then 6 reserve bytes.
                            if (srcBufferCur + 30 > bufferLen)
                                return null;
                            srcBufferCur += 2;
                            // The float is rounded to one decimal before conversion, so a sentinel
                            // such as -100.0 compares exactly in the sensor checks below.
                            decodeData.Param.Temp1 = (decimal)Math.Round(BitConverter.ToSingle(srcBuffer, srcBufferCur), 1);
                            srcBufferCur += 4;
                            decodeData.Param.Temp2 = (decimal)Math.Round(BitConverter.ToSingle(srcBuffer, srcBufferCur), 1);
                            srcBufferCur += 4;

                            srcBufferCur += 4;
                            // Either -100 or -1000 means no probe on that channel.
                            decodeData.Param.Temp1Sensor = (short)((decodeData.Param.Temp1 == -100 || decodeData.Param.Temp1 == -1000) ? 0 : 1);
                            decodeData.Param.Temp2Sensor = (short)((decodeData.Param.Temp2 == -100 || decodeData.Param.Temp2 == -1000) ? 0 : 1);

                            //温度1传感器报警
                            decodeData.Alarm.Temp1AlarmUpper = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            // The limit arrives in tenths and integer division drops the fraction,
                            // so raw 385 gives 38.
                            decodeData.Alarm.Temp1AlarmUpper = decodeData.Alarm.Temp1AlarmUpper / 10;
                            srcBufferCur += 2;
                            decodeData.Alarm.Temp1AlarmLower = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            decodeData.Alarm.Temp1AlarmLower = decodeData.Alarm.Temp1AlarmLower / 10;
                            srcBufferCur += 2;

                            decodeData.Alarm.Temp1AlarmLevel = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            decodeData.Alarm.Temp1AlarmLevel = (uint)(4 - decodeData.Alarm.Temp1AlarmLevel);
                            srcBufferCur += 2;

                            //温度2(模块只有温度1）
                            decodeData.Alarm.Temp2AlarmUpper = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            decodeData.Alarm.Temp2AlarmUpper = decodeData.Alarm.Temp2AlarmUpper / 10;
                            srcBufferCur += 2;
                            decodeData.Alarm.Temp2AlarmLower = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            decodeData.Alarm.Temp2AlarmLower = decodeData.Alarm.Temp2AlarmLower / 10;
                            srcBufferCur += 2;

                            decodeData.Alarm.Temp2AlarmLevel = (uint)(srcBuffer[srcBufferCur] + (srcBuffer[srcBufferCur + 1] * 256));
                            decodeData.Alarm.Temp2AlarmLevel = (uint)(4 - decodeData.Alarm.Temp2AlarmLevel);
                            srcBufferCur += 2;

                            decodeData.Param.TempWriteClk = systemDT;
                            //jump reserve
                            srcBufferCur += 6;
                            #endregion
                            break;
                        default:
                            // Any byte that is not a known function ID ends decoding with null,
                            // discarding what was already parsed.
                            return null;

                    }
                }
                return decodeData;
            }
            catch (Exception ex)
            {
                // Every failure, including an out-of-range read by BitConverter, is logged and
                // turned into null.
                NLogAPP.LogApp.Instance.logger.Error("decode M9 Error:" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Nearest-lower resampling: it walks a float position from 0 by step, copies inputBuf[from
        /// + floor(position)] for each sample, and returns the count written. For example, step
        /// 2.048 reads offsets 0, 2, 4, 6, 8, 10 and so on up to 256.
        /// </summary>
        private uint PackWave(byte[] inputBuf, long from, long len, float step, ref byte[] outputBuf)
        {
            float temp = 0;
            uint dstBufferPos = 0;
            // The bound is inclusive after rounding, so the sample at offset len itself is also
            // taken.
            while (Math.Round(temp) <= len)
            {
                int pos = (int)(from + temp);
                outputBuf[dstBufferPos] = (inputBuf[pos]);
                temp += step;
                dstBufferPos++;
            }
            return dstBufferPos;
        }

        public int GetFrameLength(byte[] srcBuffer)
        {
            // Always 0; frame length is not derived here.
            return 0;
        }

        public DecodeConfig GetModelConfig()
        {
            // Holds the configuration that SetConfig builds during DecodeFrame.
            return DeviceConfig;
        }

        public byte GetByteConfig()
        {
            // 0x1c once DecodeFrame has run; before that, whatever Base holds.
            return nConfig;
        }

    }
}
