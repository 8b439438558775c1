using ZenteNia;

namespace PacketF14
{
    /// <summary>
    /// Decodes real-time data sent again on request: the same units as a real-time packet but
    /// without wave samples, so it runs F14RealtimeData with IsRuntime off.
    /// </summary>
    public class F14DataReload : FTSDataF14
    {
        private F14RealtimeData Reload;

        public F14DataReload(CommonEnumConst.CMDType cmdType)
        {
            CurrentCMDType = cmdType;
            Reload = new F14RealtimeData(cmdType, false);
        }
        public override void InitReult(byte[] tempb_decode, int index)
        {
            Reload.ClientIP = ClientIP;
            Reload.InitReult(tempb_decode, index);
            DataF14 = Reload.DataF14;
        }
    }
}
