#region

using System;
using System.Runtime.Serialization;

#endregion

namespace RALNEZO.BusinessEntity.DataContractNew
{
    /// <summary>
    /// 胎儿电子监护评分请求契约
    /// </summary>
    [DataContract]
    public class DiagnoseRequestContract
    {
        /// <summary>
        /// 测试次数
        /// </summary>
        [DataMember]
        public int order { get; set; }

        /// <summary>
        /// 数据类型
        /// </summary>
        [DataMember]
        public Enum_Data_Type EnumDataType { get; set; }

        /// <summary>
        /// 是否携带所有数据
        /// </summary>
        [DataMember]
        public bool IsMoreDiagnose { get; set; }

        /// <summary>
        /// 可计算胎心数据最小时长（单位分）
        /// </summary>
        [DataMember]
        public int LeastDataMinutes { get; set; }
        /// <summary>
        /// 粒度，计算间隔
        /// </summary>
        [DataMember]
        public int Granularity { get; set; }
        /// <summary>
        /// 通道选择
        /// </summary>
        [DataMember]
        public int FhChoose { get; set; }
        /// <summary>
        /// 保存数据库
        /// </summary>
        [DataMember]
        public int ExamSaveDBk { get; set; }
        /// <summary>
        /// 检查ID
        /// </summary>
        [DataMember]
        public int DeviceId { get; set; }
        /// <summary>
        /// 开始位置
        /// </summary>
        [DataMember]
        public int StartPos { get; set; }
        /// <summary>
        /// 结束位置
        /// </summary>
        [DataMember]
        public int EndPos { get; set; }
        /// <summary>
        /// 评分标准
        /// </summary>
        [DataMember]
        public GradeCriterion Criterion { get; set; }
        /// <summary>
        /// 孕周
        /// </summary>
        [DataMember]
        public int GesWeek { get; set; }

        /// <summary>
        /// 孕天
        /// </summary>
        [DataMember]
        public int GesDay { get; set; }

        /// <summary>
        /// Upper bound, in beats per minute, of the fetal heart-rate band the request treats as
        /// safe; it should stay above FHRSafeLower.
        /// </summary>
        [DataMember]
        public UInt32 FHRSafeUpper { get; set; }

        /// <summary>
        /// Lower bound of the safe heart-rate band. This class sets no default, so an unset request
        /// carries 0 here, unlike the result contracts, which default to 110.
        /// </summary>
        [DataMember]
        public UInt32 FHRSafeLower { get; set; }

        /// <summary>
        /// 开始录取时间
        /// </summary>
        [DataMember]
        public DateTime ExamStartTime { get; set; }
    }
}
