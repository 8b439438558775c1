/*
 * Describes one file in a download list: its identity, start time, length and size, plus
 * client-side state for selection, transfer progress and completion. It holds values only and
 * computes none of them.
 */
using System;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 从文件属性文件中读取数据
    /// </summary>
    [DataContract]
    public class DownloadFileAttrContract
    {
        [DataMember]
        public int FileNo { get; set; }

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public DateTime Start { get; set; }

        [DataMember]
        public int TimeLen { get; set; }

        /// <summary>
        /// FileSize is an int while DownSize is a long. Nothing here derives Progress or Finish
        /// from these two sizes, so whatever updates the transfer must set all of them.
        /// </summary>
        [DataMember]
        public int FileSize { get; set; }

        [DataMember]
        public bool IsNew { get; set; }

        [DataMember]
        public bool IsSuccessed { get; set; }

        [DataMember]
        public bool IsSelected { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public long DownSize { get; set; }

        [DataMember]
        public double Progress { get; set; }

        [DataMember]
        public bool Finish { get; set; }
    }
}
