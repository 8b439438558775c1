namespace ZenteNia
{
    /// <summary>
    /// Interface implementation for a device.
    /// </summary>
    public interface IDevice
    {
        /// <summary>
        /// Terminate Data and Decode.
        /// </summary>
        void SetEndDecode();
        /// <summary>
        /// Decoding configuration.
        /// </summary>
        DecodeConfig GetModelConfig();
        /// <summary>
        /// Start Data and Decode.
        /// </summary>
        void DecodeRun();
        /// <summary>
        /// Get BedAttribute.
        /// </summary>
        BedAttribute GetBedAttribute();

        /// <summary>
        /// Replaces the whole attribute set; since BedAttribute is a struct, callers pass and
        /// receive copies, so edits to a returned value take effect only after being set back here.
        /// </summary>
        void SetBedAttribute(BedAttribute attributes);
    }

    /// <summary>
    /// Device variant that adds a receive timeout in seconds.
    /// </summary>
    public interface IDeviceCMSNew : IDevice
    {
        /// <summary>
        /// Seconds the device waits before its link is treated as timed out.
        /// </summary>
        int GetTimeOutSeconds();

        void SetTimeOutSeconds(int TimeOutSecond);
    }
}
