/*
 * Bundles the options of one print request: a DiagnoseResultContract and a NewDiagnoseContract for
 * each of FHR1 and FHR2, a BeginPos to EndPos span, event types, a date format, a print type and a
 * culture name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    [DataContract]
    public class PrintContract
    {
        [DataMember]
        public bool IsRealTime { get; set; }
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public DiagnoseResultContract DiagnoseFHR1 { get; set; }
        [DataMember]
        public DiagnoseResultContract DiagnoseFHR2 { get; set; }
        [DataMember]
        public NewDiagnoseContract DiagnoseExeFHR1 { get; set; }
        [DataMember]
        public NewDiagnoseContract DiagnoseExeFHR2 { get; set; }
        /// <summary>
        /// BeginPos and EndPos are stored as given; this class enforces no order between them.
        /// </summary>
        [DataMember]
        public int BeginPos { get; set; }
        [DataMember]
        public int EndPos { get; set; }
        /// <summary>
        /// EventType has no initializer and there is no constructor, so it is null until assigned.
        /// </summary>
        [DataMember]
        public List<EventType> EventType { get; set; }
        [DataMember]
        public string OSDateFormat { get; set; }
        [DataMember]
        public PrintType PrintType { get; set; }

        [DataMember]
        public string PrintCulture { get; set; }
    }
}
