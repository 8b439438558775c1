namespace ZenteNia
{
    /// <summary>
    /// Model name and installed modules of a device, with the modules as a "+" joined string.
    /// </summary>
    public class DecodeConfig
    {
        public string DevName { get; set; }
        public string sConfig { get; set; }
        public bool HaveFMAP { get; set; }
        public bool HaveFMIP { get; set; }
        public bool HaveECG { get; set; }
        public bool HaveSp02 { get; set; }
        public bool HaveNIBP { get; set; }
        public bool HaveFetalExtend { get; set; }
    }
}
