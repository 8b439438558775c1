using System.Collections.Generic;

namespace ZenteNia
{
    /// <summary>
    /// One decoded monitor frame: readings, alarm settings, waves by channel, events, patient
    /// information, a note or the model configuration, as the frame style carries.
    /// </summary>
    public class ObstetricDevInfo : PatientData
    {
        public DecodeParam Param { get; set; }
        public DecodeAlarm Alarm { get; set; }
        /// <summary>
        /// Wave samples keyed by channel.
        /// </summary>
        public Dictionary<uint, List<byte>> WaveData { get; set; }
        public List<byte> Event { get; set; }
        public DecodePatInfo patientInfo { get; set; }
        public string NoteString { get; set; }
        public DecodeConfig ModelConfig { get; set; }

        public ObstetricDevInfo(CommonEnumConst.FrameStyle style)
        {
            frameStyle = style;
            Param = new DecodeParam();
            Alarm = new DecodeAlarm();
            WaveData = new Dictionary<uint, List<byte>>();
            Event = new List<byte>();
        }
    }
}
