using System.Collections.Generic;
using ZenteNia;

namespace PacketF14
{
    /// <summary>
    /// Readings of an F14/F15 packet: the common readings plus the device states, switches and
    /// alarm flags only these monitors send. Flags stay false and alarm tables null until a packet
    /// carries them.
    /// </summary>
    public class DecodeParam14 : DecodeParam
    {
        /// <summary>
        /// Monitoring mode byte as the device sends it; its codes are not in the code.
        /// </summary>
        public enum MonitorMode
        {
        }

        /// <summary>
        /// Fetal movement event mode byte (v1.5 only) as the device sends it; its codes are not in
        /// the code.
        /// </summary>
        public enum MonitorFMMode
        {
        }

        // Real-time unit 0x80 and 0x81: packet key and data serial number
        public string KEY { get; set; }
        public uint DataSearilID { get; set; }

        // Fetal unit 0x82
        public bool US2Enable { get; set; }
        public bool US3Enable { get; set; }
        public bool IsMarked { get; set; }
        public bool IsPressToZero { get; set; }
        public bool IsManualFM { get; set; }

        // Status unit 0x87
        public bool IsZenteVikpo2Valid { get; set; }
        public bool IsDalvibexTempValid { get; set; }
        public bool IsPrintting { get; set; }
        public bool NewWardship { get; set; }
        public bool DECGShowSwitch { get; set; }
        public bool RESPSwitch { get; set; }
        public MonitorMode monitorMode { get; set; }
        public MonitorFMMode FMEventMode { get; set; }

        // Alarm unit 0x88; the v1.5 part starts at IsDECG_IUP_WirelessBadSignal
        public bool IsWireUS1SignalBad { get; set; }
        public bool IsWireUS2SignalBad { get; set; }
        public bool IsWireTOCOSignalBad { get; set; }
        public bool IsPrintOutPaper { get; set; }
        public bool IsAsphyxiation { get; set; }
        public bool IsASYSTOLE { get; set; }
        public bool IsDECG_IUP_WirelessBadSignal { get; set; }
        public bool IsWireUS3SignalBad { get; set; }
        public bool IsMEcgBadSignal { get; set; }
        public Dictionary<string, bool> SignalSuperpositionAlarm { get; set; }
        public Dictionary<string, bool> US1CTGAlarm { get; set; }
        public Dictionary<string, bool> US2CTGAlarm { get; set; }
        public Dictionary<string, bool> US3CTGAlarm { get; set; }
        public Dictionary<string, bool> DetectorTransmissionAlarm { get; set; }
        public Dictionary<string, bool> NetworkEnvironmentAlarm { get; set; }

        /// <summary>
        /// Run mode reported by a run-mode packet.
        /// </summary>
        public CommonEnumConst.F15RunMode RunMode { get; set; }
    }
}
