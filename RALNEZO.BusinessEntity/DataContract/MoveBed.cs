/*
 * Two logic-free holders: MoveBed carries org- and tar-prefixed device and exam numbers with index
 * fields, and DeleteInfo holds its two same-named indexes plus dotPtr; every field defaults to
 * zero.
 */
using System;

namespace RALNEZO.BusinessEntity.DataContract
{
    public   class DeleteInfo
    {
        public int nibpIndex { get; set; }
        public int mvstrendIndex { get; set; }
        public int dotPtr { get; set; }
        
    }

    public   class MoveBed
    {
        public int orgDevNo { get; set; }
        public int tarDevNo { get; set; }
        public int orgExamID { get; set; }
        public int tarExamID { get; set; }
        public int nibpIndex { get; set; }
        public int mvstrendIndex { get; set; }
        public int orgLength { get; set; }
        public UInt32 bedDoptr { get; set; }
    }
}
