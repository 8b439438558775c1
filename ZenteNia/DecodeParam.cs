/*
 * Holds every reading a frame can carry. The constructor puts each one into its empty state
 * through MDevParamReset, so an unfilled reading shows NoValue rather than 0. Subclasses such as
 * DecodeParam14 add their own fields on top.
 */
using System;

namespace ZenteNia
{
    /// <summary>
    /// Readings of one frame. A reading the frame does not carry keeps NoValue (255, the same
    /// marker the devices send); flags stay 0 or false.
    /// </summary>
    public class DecodeParam
    {
        /// <summary>
        /// Because the marker is an ordinary value, a reading of exactly 255 cannot be told apart
        /// from a missing one; the same marker also fills the decimal temperatures and the float ST
        /// values.
        /// </summary>
        public const short NoValue = 255;

        // Fetal: ultrasound channels, TOCO, fetal movement and the direct inputs
        public short US1 { get; set; }
        public short US2 { get; set; }
        public short US3 { get; set; }
        public short TOCO { get; set; }
        public short AFM { get; set; }
        public CommonEnumConst.SignalQuantity US1Quality { get; set; }
        public CommonEnumConst.SignalQuantity US2Quality { get; set; }
        public CommonEnumConst.SignalQuantity US3Quality { get; set; }
        public short US1Cable { get; set; }
        public short US2Cable { get; set; }
        public short US3Cable { get; set; }
        public short TOCOCable { get; set; }
        public bool IsWirelessUS1 { get; set; }
        public bool IsWirelessUS2 { get; set; }
        public bool IsWirelessUS3 { get; set; }
        public bool IPExist { get; set; }
        public short DECG { get; set; }
        public short IUPTOCO { get; set; }
        public CommonEnumConst.SignalQuantity DECGQuality { get; set; }
        public short DECGCable { get; set; }
        public short DECGType { get; set; }
        public short DECGLeadStatus { get; set; }
        public short IUPTOCOCable { get; set; }
        public short IUPTOCOType { get; set; }
        public short FSpO2 { get; set; }
        public short FPR { get; set; }
        public CommonEnumConst.FSpO2State fSpO2State { get; set; }
        public short MHRfromFetal { get; set; }
        /// <summary>
        /// Write times start at DateTime.MinValue, so comparing with it tells whether a decoder has
        /// set one.
        /// </summary>
        public DateTime FMAPWriteClk { get; set; }
        public DateTime FMIPWriteClk { get; set; }

        // Maternal: ECG, respiration, temperature, SpO2 and NIBP
        public short ECGHR { get; set; }
        public short RR { get; set; }
        public float ST1 { get; set; }
        public float ST2 { get; set; }
        public CommonEnumConst.ECGLead LeadName { get; set; }
        public short LeadStatus { get; set; }
        public bool MHRSource { get; set; }
        public bool WireMEcgValid { get; set; }
        public short MecgAutoPlusValue { get; set; }
        public decimal Temp1 { get; set; }
        public decimal Temp2 { get; set; }
        public short Temp1Sensor { get; set; }
        public short Temp2Sensor { get; set; }
        public short SpO2 { get; set; }
        public short PR { get; set; }
        public short SpO2Sensor { get; set; }
        public short SYS { get; set; }
        public short DIA { get; set; }
        public short MAP { get; set; }
        public DateTime ECGWriteClk { get; set; }
        public DateTime TempWriteClk { get; set; }
        public DateTime SpO2WriteClk { get; set; }
        public DateTime NIBPWriteClk { get; set; }

        public DecodeParam()
        {
            // Without this call the short readings would start at 0, which looks like a real value
            // instead of NoValue.
            MDevParamReset();
        }

        /// <summary>
        /// Sets every reading back to NoValue, qualities to NullSignal, the lead to LeadInit, the
        /// flags to 0 or false and the write times to DateTime.MinValue.
        /// </summary>
        public void MDevParamReset()
        {
            // Chained assignments run right to left, each passing the assigned value on, so every
            // property in a line gets NoValue. Only members declared here are reset: fields that a
            // DecodeParam14 adds, such as its flags and alarm tables, keep their values.
            US1 = US2 = US3 = TOCO = AFM = NoValue;
            DECG = IUPTOCO = FSpO2 = FPR = MHRfromFetal = NoValue;
            ECGHR = RR = SpO2 = PR = SYS = DIA = MAP = NoValue;
            // The short constant converts implicitly to decimal and float, so the temperatures
            // become 255m and ST1 and ST2 become 255.0f.
            Temp1 = Temp2 = NoValue;
            ST1 = ST2 = NoValue;
            US1Quality = US2Quality = US3Quality = DECGQuality = CommonEnumConst.SignalQuantity.NullSignal;
            // Cables, types, lead status and sensor fields go to 0 rather than NoValue, so for
            // them 0 is the empty state.
            US1Cable = US2Cable = US3Cable = TOCOCable = 0;
            DECGCable = DECGType = DECGLeadStatus = IUPTOCOCable = IUPTOCOType = 0;
            IsWirelessUS1 = IsWirelessUS2 = IsWirelessUS3 = IPExist = false;
            fSpO2State = CommonEnumConst.FSpO2State.OFF;
            LeadName = CommonEnumConst.ECGLead.LeadInit;
            LeadStatus = Temp1Sensor = Temp2Sensor = SpO2Sensor = MecgAutoPlusValue = 0;
            MHRSource = WireMEcgValid = false;
            FMAPWriteClk = FMIPWriteClk = DateTime.MinValue;
            ECGWriteClk = TempWriteClk = SpO2WriteClk = NIBPWriteClk = DateTime.MinValue;
        }
    }
}
