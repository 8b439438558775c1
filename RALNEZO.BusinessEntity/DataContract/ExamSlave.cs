/*
 * Plain holder of an integer id and six raw byte arrays; nothing here sets or checks them, so each
 * may be null.
 */
#region


#endregion

namespace RALNEZO.BusinessEntity.DataContract
{
    public class ExamSlave
    {
        /// <summary>
        /// 主键。
        /// </summary>
        public int id { get; set; }
        public byte[] FHR1Data { get; set; }
        public byte[] FHR2Data { get; set; }
        public byte[] UAData { get; set; }
        public byte[] AFMData { get; set; }
        public byte[] MHRData { get; set; }
        public byte[] MSpo2Data { get; set; }
    }
}
