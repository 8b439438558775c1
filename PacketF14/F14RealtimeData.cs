/*
 * Decodes one device packet of fetal and maternal monitor readings into a new ObstetricDevInfo14.
 * InitReult walks the buffer as a chain of segments. Each segment is a big-endian type and length
 * followed by a payload, and each known payload goes to a decoder that writes fields of
 * DataF14.Param. In runtime mode the ECG, SpO2 and direct segments carry wave samples ahead of
 * their numeric values, and these samples are copied into WaveData. The protocol byte decides
 * whether the status and alarm segments carry their extra fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenteNia;
using NLogAPP;

namespace PacketF14
{
    public class F14RealtimeData : FTSDataF14
    {
        /// <summary>
        /// Key under which the direct segment's wave samples are stored in WaveData.
        /// </summary>
        private const uint DirectWaveChannel = 0x01000001;

        /// <summary>
        /// When true, the ECG, SpO2 and direct segments are expected to start with wave samples,
        /// which shifts where their numeric fields begin.
        /// </summary>
        private bool IsRuntime = true;

        /// <summary>
        /// Keeps runtime mode and the inherited protocol default of 20.
        /// </summary>
        public F14RealtimeData(CommonEnumConst.CMDType cmdType)
        {
            CurrentCMDType = cmdType;
        }

        public F14RealtimeData(CommonEnumConst.CMDType cmdType, bool isRuntime, byte protocol = 20)
        {
            CurrentCMDType = cmdType;
            IsRuntime = isRuntime;
            // Protocol 21 enables the extra status and alarm fields; other values read only the
            // common ones.
            ProtocolByte = protocol;
        }

        /// <summary>
        /// Decodes segments from index to the end of the buffer. Each header is a 2-byte type and a
        /// 2-byte length, and after a decoder runs, index skips exactly segmentLength bytes, so a
        /// decoder's fixed offsets must fit inside that length. Any exception, such as a read past
        /// the end, is logged and ends decoding, leaving DataF14 with the segments decoded so far.
        /// Example: header bytes 00 82 00 0A select the fetal segment with a 10-byte payload.
        /// </summary>
        public override void InitReult(byte[] tempb_decode, int index)
        {
            try
            {
                // A non-zero start index means a header precedes the segments, and byte 8 of that
                // header replaces the protocol byte given to the constructor.
                if (index != 0)
                {
                    ProtocolByte = tempb_decode[8];
                }
                // Each call decodes into a new object that replaces DataF14.
                DataF14 = new ObstetricDevInfo14(CurrentCMDType);

                while (index < tempb_decode.Length)
                {
                    int segmentType = getUint16(tempb_decode, index);
                    index += 2;
                    int segmentLength = getUint16(tempb_decode, index);
                    index += 2;

                    switch (segmentType)
                    {
                        case 128:
                            // The key text is the whole payload read as ASCII.
                            DataF14.Param.KEY = Encoding.ASCII.GetString(tempb_decode, index, segmentLength);
                            break;
                        case 129:
                            DataF14.Param.DataSearilID = getUint32(tempb_decode, index);
                            break;
                        case 130:
                            DecodeFetalSegment(tempb_decode, index);
                            break;
                        case 131:
                            DecodeEcgSegment(tempb_decode, index);
                            break;
                        case 132:
                            DecodeSpO2Segment(tempb_decode, index);
                            break;
                        case 133:
                            DecodeDirectSegment(tempb_decode, index);
                            break;
                        case 134:
                            DecodeFetalSpO2Segment(tempb_decode, index);
                            break;
                        case 135:
                            DecodeStatusSegment(tempb_decode, index);
                            break;
                        case 136:
                            // The alarm decoder gets a copy that ends at this segment's last byte,
                            // so its length check tells whether the optional trailing bytes are
                            // present.
                            DecodeAlarmSegment(tempb_decode.Take(index + segmentLength).ToArray(), index);
                            break;
                        default:
                            // Unknown types are logged and then skipped by their declared length.
                            LogApp.Instance.logger.Info(ClientIP + ",decode IsRuntime=" + IsRuntime.ToString()
                                + ", ***  monitor data  type=unknow,type=" + segmentType + ",index=" + index);
                            break;
                    }
                    index += segmentLength;
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        private DecodeParam BaseParam
        {
            get { return DataF14.Param; }
        }

        private ObstetricDevInfo BaseDevInfo
        {
            get { return DataF14; }
        }

        /// <summary>
        /// The masks passed here are single bits, so the quotient is 0 or 1. For value 0x30 and
        /// mask 32 it is 32/32 = 1, which gives true.
        /// </summary>
        private bool BitValue(byte value, int mask)
        {
            return BooleanValue((byte)((value & mask) / mask));
        }

        /// <summary>
        /// Same single-bit extraction as BitValue, but the result is returned as the number 0 or 1.
        /// </summary>
        private short BitFlag(byte value, int mask)
        {
            return (short)((value & mask) / mask);
        }

        /// <summary>
        /// Payload layout: bytes 0-3 hold the US1, US2, TOCO and AFM values, bytes 4 and 5 are
        /// status bytes, byte 6 is the US3 value and bytes 7-9 are flags. Example: status2 = 0x9D
        /// gives US1Quality 1, US2Quality 0x0C/4 = 3, US1Cable 1, US2Cable 0, TOCOCable 0 and
        /// US2Enable true.
        /// </summary>
        private void DecodeFetalSegment(byte[] tempb_decode, int index)
        {
            DecodeParam param = BaseParam;
            byte status1 = tempb_decode[index + 4];
            byte status2 = tempb_decode[index + 5];

            param.US1 = tempb_decode[index];
            param.US2 = tempb_decode[index + 1];
            param.TOCO = tempb_decode[index + 2];
            param.AFM = tempb_decode[index + 3];
            // Bits 4-6 of status1 flag wireless US1 to US3. Bits 0-1 hold the US3 quality, bit 2
            // its cable and bit 3 its enable.
            param.IsWirelessUS3 = BitValue(status1, 64);
            param.IsWirelessUS2 = BitValue(status1, 32);
            param.IsWirelessUS1 = BitValue(status1, 16);
            param.US3Quality = (CommonEnumConst.SignalQuantity)(status1 & 3);
            param.US3Cable = BitFlag(status1, 4);
            DataF14.Param.US3Enable = BitValue(status1, 8);
            param.US1Quality = (CommonEnumConst.SignalQuantity)(status2 & 3);
            param.US2Quality = (CommonEnumConst.SignalQuantity)((status2 & 12) / 4);
            param.US1Cable = BitFlag(status2, 16);
            param.US2Cable = BitFlag(status2, 32);
            param.TOCOCable = BitFlag(status2, 64);
            DataF14.Param.US2Enable = BitValue(status2, 128);
            param.US3 = tempb_decode[index + 6];
            DataF14.Param.IsMarked = BooleanValue(tempb_decode[index + 7]);
            DataF14.Param.IsPressToZero = BooleanValue(tempb_decode[index + 8]);
            DataF14.Param.IsManualFM = BooleanValue(tempb_decode[index + 9]);
        }

        /// <summary>
        /// In runtime mode the payload holds 125 ECG samples, then one unread byte, then 31 packed
        /// respiration samples that are expanded to 60, so the numeric fields start at 157.
        /// Otherwise they start at the payload's first byte.
        /// </summary>
        private void DecodeEcgSegment(byte[] tempb_decode, int index)
        {
            DecodeParam param = BaseParam;
            int offset = 0;
            if (IsRuntime)
            {
                byte[] ecgWave = new byte[125];
                Array.Copy(tempb_decode, index, ecgWave, 0, 125);
                BaseDevInfo.WaveData.Add(CommonEnumConst.ms_WAVE_ECG_I, ecgWave.ToList());

                byte[] respWave = new byte[31];
                Array.Copy(tempb_decode, index + 126, respWave, 0, 31);
                respWave = RestoreWave(respWave, 0L, 31L);
                BaseDevInfo.WaveData.Add(CommonEnumConst.ms_WAVE_RESP, respWave.ToList().GetRange(0, 60));
                offset = 157;
            }

            int start = index + offset;
            param.ECGHR = tempb_decode[start];
            param.RR = tempb_decode[start + 1];
            param.Temp1 = DecodeTemperature(tempb_decode[start + 2]);
            param.Temp2 = DecodeTemperature(tempb_decode[start + 3]);

            // The low 4 bits select the lead, and bits 4-6 are the lead and temperature sensor
            // flags.
            byte status = tempb_decode[start + 4];
            param.LeadName = (CommonEnumConst.ECGLead)(status & 15);
            param.LeadStatus = BitFlag(status, 16);
            param.Temp1Sensor = BitFlag(status, 32);
            param.Temp2Sensor = BitFlag(status, 64);
            // MHRSource is only ever set to true here; a clear bit leaves the current value as it
            // is.
            if ((status & 128) == 128)
            {
                param.MHRSource = true;
            }
            param.MecgAutoPlusValue = tempb_decode[start + 5];
        }

        /// <summary>
        /// Raw values are tenths of a degree offset by 200, so 170 gives (170+200)/10 = 37.0. A raw
        /// 255 is returned unchanged as a marker instead of being converted.
        /// </summary>
        private decimal DecodeTemperature(byte rawValue)
        {
            if (rawValue == 255)
            {
                return 255m;
            }
            return (decimal)Math.Round((rawValue + 200) / 10d, 1);
        }

        /// <summary>
        /// In runtime mode 31 packed pleth samples come first and are expanded to 60 by
        /// RestoreWave, so the numeric fields start at 31.
        /// </summary>
        private void DecodeSpO2Segment(byte[] tempb_decode, int index)
        {
            DecodeParam param = BaseParam;
            int offset = 0;
            if (IsRuntime)
            {
                byte[] spo2Wave = new byte[31];
                Array.Copy(tempb_decode, index, spo2Wave, 0, 31);
                spo2Wave = RestoreWave(spo2Wave, 0L, 31L);
                BaseDevInfo.WaveData.Add(CommonEnumConst.ms_WAVE_PLETH, spo2Wave.ToList().GetRange(0, 60));
                offset = 31;
            }

            int start = index + offset;
            param.SpO2 = tempb_decode[start];
            param.PR = tempb_decode[start + 1];
            param.SpO2Sensor = (short)(tempb_decode[start + 2] & 1);
        }

        /// <summary>
        /// Any direct segment sets IPExist. In runtime mode 125 wave samples and one unread byte
        /// come before the numeric fields, which start at 126.
        /// </summary>
        private void DecodeDirectSegment(byte[] tempb_decode, int index)
        {
            DecodeParam param = BaseParam;
            int offset = 0;
            param.IPExist = true;
            if (IsRuntime)
            {
                byte[] directWave = new byte[125];
                Array.Copy(tempb_decode, index, directWave, 0, 125);
                BaseDevInfo.WaveData.Add(DirectWaveChannel, directWave.ToList());
                offset = 126;
            }

            int start = index + offset;
            // Bits 0-1 hold the quality, bits 2 and 3 the DECG and IUP/TOCO cables, bit 4 the DECG
            // type, bit 5 the lead status and bit 7 the IUP/TOCO type.
            byte status = tempb_decode[start + 2];
            param.DECG = tempb_decode[start];
            param.IUPTOCO = tempb_decode[start + 1];
            param.DECGQuality = (CommonEnumConst.SignalQuantity)(status & 3);
            param.DECGCable = BitFlag(status, 4);
            param.IUPTOCOCable = BitFlag(status, 8);
            param.DECGType = BitFlag(status, 16);
            param.DECGLeadStatus = BitFlag(status, 32);
            param.IUPTOCOType = BitFlag(status, 128);
        }

        private void DecodeFetalSpO2Segment(byte[] tempb_decode, int index)
        {
            DecodeParam param = BaseParam;
            param.FSpO2 = tempb_decode[index];
            param.FPR = tempb_decode[index + 1];
            // Only the low 3 bits hold the state.
            param.fSpO2State = (CommonEnumConst.FSpO2State)(tempb_decode[index + 2] & 7);
        }

        /// <summary>
        /// Reads eight one-byte flags and mode values, where BooleanValue treats only 1 as true.
        /// The ninth byte, the FM event mode, is read only under protocol 21.
        /// </summary>
        private void DecodeStatusSegment(byte[] tempb_decode, int index)
        {
            DataF14.Param.IsZenteVikpo2Valid = BooleanValue(tempb_decode[index]);
            DataF14.Param.IsDalvibexTempValid = BooleanValue(tempb_decode[index + 1]);
            BaseParam.WireMEcgValid = BooleanValue(tempb_decode[index + 2]);
            DataF14.Param.IsPrintting = BooleanValue(tempb_decode[index + 3]);
            DataF14.Param.NewWardship = BooleanValue(tempb_decode[index + 4]);
            DataF14.Param.DECGShowSwitch = BooleanValue(tempb_decode[index + 5]);
            DataF14.Param.RESPSwitch = BooleanValue(tempb_decode[index + 6]);
            DataF14.Param.monitorMode = (DecodeParam14.MonitorMode)tempb_decode[index + 7];
            if (ProtocolByte == 21)
            {
                DataF14.Param.FMEventMode = (DecodeParam14.MonitorFMMode)tempb_decode[index + 8];
            }
        }

        /// <summary>
        /// The first six bytes are one-byte alarm flags under every protocol. Protocol 21 adds
        /// three more flags, a superposition bit map at byte 9, three 3-byte CTG alarm groups at
        /// bytes 10-18 and the optional transmission bytes.
        /// </summary>
        private void DecodeAlarmSegment(byte[] tempb_decode, int index)
        {
            DataF14.Param.IsWireUS1SignalBad = BooleanValue(tempb_decode[index]);
            DataF14.Param.IsWireUS2SignalBad = BooleanValue(tempb_decode[index + 1]);
            DataF14.Param.IsWireTOCOSignalBad = BooleanValue(tempb_decode[index + 2]);
            DataF14.Param.IsPrintOutPaper = BooleanValue(tempb_decode[index + 3]);
            DataF14.Param.IsAsphyxiation = BooleanValue(tempb_decode[index + 4]);
            DataF14.Param.IsASYSTOLE = BooleanValue(tempb_decode[index + 5]);
            if (ProtocolByte != 21)
            {
                return;
            }

            DataF14.Param.IsDECG_IUP_WirelessBadSignal = BooleanValue(tempb_decode[index + 6]);
            DataF14.Param.IsWireUS3SignalBad = BooleanValue(tempb_decode[index + 7]);
            DataF14.Param.IsMEcgBadSignal = BooleanValue(tempb_decode[index + 8]);

            byte superposition = tempb_decode[index + 9];
            DataF14.Param.SignalSuperpositionAlarm = new Dictionary<string, bool>();
            // These keys keep their leading space as written, so readers must look them up with
            // the same text.
            DataF14.Param.SignalSuperpositionAlarm.Add(" US1", BitValue(superposition, 1));
            DataF14.Param.SignalSuperpositionAlarm.Add(" US2", BitValue(superposition, 2));
            DataF14.Param.SignalSuperpositionAlarm.Add(" US3", BitValue(superposition, 4));
            DataF14.Param.SignalSuperpositionAlarm.Add(" DECG", BitValue(superposition, 8));
            DataF14.Param.SignalSuperpositionAlarm.Add(" MHR", BitValue(superposition, 16));

            // The bits of each group are in its third byte, so US3 reads byte 12, US2 byte 15 and
            // US1 byte 18.
            DataF14.Param.US3CTGAlarm = CTGAlarmDictionary(tempb_decode, index + 10);
            DataF14.Param.US2CTGAlarm = CTGAlarmDictionary(tempb_decode, index + 13);
            DataF14.Param.US1CTGAlarm = CTGAlarmDictionary(tempb_decode, index + 16);
            // The two transmission bytes are optional in the payload. They are read only when
            // index+19 and index+20 exist in the buffer, which ends with the segment, otherwise
            // these alarms keep their previous values.
            if (tempb_decode.Length >= index + 21)
            {
                DataF14.Param.DetectorTransmissionAlarm = TransmissionAlarm(tempb_decode, index + 19);
                DataF14.Param.NetworkEnvironmentAlarm = TransmissionAlarm(tempb_decode, index + 20);
            }
        }

        /// <summary>
        /// Reads the bit map from the third byte of a 3-byte group. If that byte lies outside the
        /// array, the exception is logged and an empty dictionary is returned.
        /// </summary>
        private Dictionary<string, bool> CTGAlarmDictionary(byte[] alarmBytes, int index)
        {
            Dictionary<string, bool> alarms = new Dictionary<string, bool>();
            try
            {
                byte value = alarmBytes[index + 2];
                alarms.Add("LowerMutate", BitValue(value, 1));
                alarms.Add("DelayDecelerate", BitValue(value, 2));
                alarms.Add("SineMode", BitValue(value, 4));
                alarms.Add("NoMutateOverspeed", BitValue(value, 8));
                alarms.Add("SEDecelerate", BitValue(value, 16));
                return alarms;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.ToString());
                return alarms;
            }
        }

        /// <summary>
        /// Maps the low five bits of one byte to sensor names. An index outside the array is logged
        /// and gives an empty dictionary.
        /// </summary>
        private Dictionary<string, bool> TransmissionAlarm(byte[] alarmBytes, int index)
        {
            Dictionary<string, bool> alarms = new Dictionary<string, bool>();
            try
            {
                byte value = alarmBytes[index];
                alarms.Add("US1", BitValue(value, 1));
                alarms.Add("US2", BitValue(value, 2));
                alarms.Add("US3", BitValue(value, 4));
                alarms.Add("TOCO", BitValue(value, 8));
                alarms.Add("DECG", BitValue(value, 16));
                return alarms;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.ToString());
                return alarms;
            }
        }

        /// <summary>
        /// Doubles a packed wave. The first len-1 samples go to even slots and the last sample goes
        /// to slot 2*len-3. Each odd slot between them is the average of its two neighbours, or 255
        /// if either neighbour is 255. For len 31, slots 0-58 hold samples 0-29, slot 59 holds
        /// sample 30 and slots 1-57 are interpolated, which fills the 60 values callers take; the
        /// rest of the 1024-byte array stays zero.
        /// </summary>
        private byte[] RestoreWave(byte[] inputBuf, long from, long len)
        {
            byte[] restored = new byte[1024];
            for (long i = 0L; i < len - 1L; i++)
            {
                restored[i * 2L] = inputBuf[from + i];
            }
            restored[(len - 1L) * 2L - 1L] = inputBuf[from + (len - 1L)];

            for (long i = 1L; i < (len - 2L) * 2L; i += 2L)
            {
                if (restored[i - 1L] == 255 || restored[i + 1L] == 255)
                {
                    restored[i] = 255;
                }
                else
                {
                    restored[i] = (byte)Math.Round((double)((restored[i - 1L] + restored[i + 1L]) / 2));
                }
            }
            return restored;
        }
    }
}
