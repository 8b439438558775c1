using System;
namespace ZenteNia
{
    /// <summary>
    /// Device attributes.
    /// </summary>
    public struct BedAttribute
    {
        /// <summary>
        /// Device IP address.
        /// </summary>
        public string DeviceIP;
        /// <summary>
        /// Device name, serial number.
        /// </summary>
        public string DeviceName;
        /// <summary>
        /// Device ID number.
        /// </summary>
        public Int32 DeviceID;
        /// <summary>
        /// Data-reception state.
        /// </summary>
        public bool IsOnline;

        /// <summary>
        /// Size of the last batch of received bytes taken in for decoding.
        /// </summary>
        public Int64 ReceiveDataL;

        /// <summary>
        /// Bytes received from the connection in all.
        /// </summary>
        public Int64 AllReceiveDataL;
        /// <summary>
        /// Count of received data frames, kept beside the two byte totals above; all three are
        /// 64-bit, so long-running links do not wrap as a 32-bit counter would.
        /// </summary>
        public Int64 ReceiveDataNumber;
        
        /// <summary>
        /// Version-of-firmware information.
        /// </summary>
        public string DevEdition;

        /// <summary>
        /// Communication-protocol type.
        /// </summary>
        public CommonEnumConst.DataStyle Protocol;

        /// <summary>
        /// Device combination key, serial number.
        /// </summary>
        public string DeviceKey;

        /// <summary>
        /// Data-decoding thread-handle ID of the device-frame head.
        /// </summary>
        public Int32 DecodeThreadID;

        /// <summary>
        /// Device-configuration code.
        /// </summary>
        public string sConfig;

        /// <summary>
        /// Frame Index of device received data
        /// </summary>
        public ulong DataIndex;
    }
}
