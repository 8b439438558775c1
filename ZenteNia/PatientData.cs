namespace ZenteNia
{
    /// <summary>
    /// Base of every decoded item put on the result queue: who sent it and what kind of item it is.
    /// </summary>
    public class PatientData
    {
        public int DeviceID { get; set; }
        public string DeviceIP { get; set; }
        /// <summary>
        /// IP without port, a colon and the device id.
        /// </summary>
        public string DeviceKey { get; set; }
        public string DeviceName { get; set; }
        /// <summary>
        /// Running number of the item within its connection.
        /// </summary>
        public ulong DataUploadIndex { get; set; }
        public CommonEnumConst.DataStyle DataClass { get; set; }
        public CommonEnumConst.DataType CurrentDataType { get; set; }
        public CommonEnumConst.CMSTClass TClass { get; set; }
        public CommonEnumConst.FrameStyle frameStyle { get; set; }
    }
}
