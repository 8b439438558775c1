/*
 * Holds one fetal monitoring record as a single serializable object. It carries header fields, the
 * patient and exam records, raw byte channels, and lists of labor, event, partogram, diagnosis,
 * review, blood pressure and trend entries. The constructor sets IfDecodeSuccess true and creates
 * empty objects and lists, so callers can add entries straight away.
 */
using System;
using RALNEZO.BusinessEntity.DataContract;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 胎心监护文件序列化协定
    /// </summary>
    [DataContract]
    public class TrcContract
    {
        /// <summary>
        /// LaborInfo and the six byte arrays are not created here and start null, so code must
        /// check them before use. DataContractSerializer skips this constructor, so a received
        /// instance holds only what was sent.
        /// </summary>
        public TrcContract()
        {
            // Starts true, so a new instance that has not been decoded yet reports success until
            // code sets it false.
            IfDecodeSuccess = true;
            // PatientInfo and ExamSave each carry their own patient fields. The same patient data
            // can therefore exist in both, and nothing here keeps them in step.
            PatientInfo = new MaterInfo();
            ExamSave = new ExamSaveDB();
            Diagnosis = new List<DiagnoseResultContract>();
            Event = new List<EventContract>();
            Partogram = new List<PartogramInfoContract>();
            NIBP = new List<NIBP>();
            MvsTrend = new List<MVSTrend>();
            NewDiagnosis = new List<NewDiagnoseContract>();
            VmiCommentses=new List<VmiComments>();

        }

        /// <summary>
        /// 编解码是否成功
        /// </summary>
        [DataMember]
        public bool IfDecodeSuccess { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// 病人
        /// </summary>
        [DataMember]
        public MaterInfo PatientInfo { get; set; }

        /// <summary>
        /// 产监
        /// </summary>
        [DataMember]
        public ExamSaveDB ExamSave { get; set; }

        /// <summary>
        /// 胎心1
        /// </summary>
        [DataMember]
        public byte[] FHR1 { get; set; }

        /// <summary>
        /// 胎心2
        /// </summary>
        [DataMember]
        public byte[] FHR2 { get; set; }

        /// <summary>
        /// 宫缩
        /// </summary>
        [DataMember]
        public byte[] UA { get; set; }

        /// <summary>
        /// 胎动
        /// </summary>
        [DataMember]
        public byte[] AFM { get; set; }

        /// <summary>
        /// 母心
        /// </summary>
        [DataMember]
        public byte[] MHR { get; set; }

        /// <summary>
        /// 母血氧
        /// </summary>
        [DataMember]
        public byte[] MSPO2 { get; set; }

        /// <summary>
        /// 产程
        /// </summary>
        [DataMember]
        public List<LaborInfoContract> LaborInfo { get; set; }

        /// <summary>
        /// 事件
        /// </summary>
        [DataMember]
        public List<EventContract> Event { get; set; }

        /// <summary>
        /// 产程图
        /// </summary>
        [DataMember]
        public List<PartogramInfoContract> Partogram { get; set; }

        /// <summary>
        /// 结论
        /// </summary>
        [DataMember]
        public List<DiagnoseResultContract> Diagnosis { get; set; }


        /// <summary>
        /// 审图
        /// </summary>
        [DataMember]
        public List<VmiComments> VmiCommentses { get; set; }

        /// <summary>
        /// 结论XML
        /// </summary>
        [DataMember]
        public List<NewDiagnoseContract> NewDiagnosis { get; set; }



        /// <summary>
        /// 无创血压值
        /// </summary>
        [DataMember]
        public List<NIBP> NIBP { get; set; }

        /// <summary>
        /// 生理参数趋势图
        /// </summary>
        [DataMember]
        public List<MVSTrend> MvsTrend { get; set; }

    }
}
