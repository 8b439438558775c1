/*
 * XmlSerializer mapping for observation messages. The root names OBS.R01, OBS.R02 and OBS.R03
 * select the sample, QC and patient entities, which share one layout: an HDR with control id and
 * creation time, and an SVC holding role, observation time, reason, sequence and the PT, SPC, OPR
 * and CTC sections. Nearly every leaf is a small class whose data sits in attribute V, with U
 * carrying a unit where present.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace i15DMS
{
    public class CommonXmlEnity
    {
        /// <summary>
        /// Not read from the XML; MainDA.GetXmlEntity fills it after deserializing, so until then
        /// it holds the enum's default value.
        /// </summary>
        [XmlIgnore]
        public Enum_Source Source { get; set; }
    }

    [XmlRoot("OBS.R01")]
    public class SampleXmlEntity : CommonXmlEnity
    {
        /// <summary>
        /// Properties without XmlElement are matched by their own name, so this expects an element
        /// named HDR.
        /// </summary>
        public HDR HDR { get; set; }

        public SVC SVC { get; set; }

    }

    #region HDR
    public class HDR
    {
        [XmlElement("HDR.control_id")]
        public Control_id Control_id { get; set; }

        [XmlElement("HDR.creation_dttm")]
        public Creation_dttm Creation_dttmNode { get; set; }
    }

    public class Control_id
    {
        [XmlAttribute("V")]
        public string V { get; set; }
    }

    public class Creation_dttm
    {
        /// <summary>
        /// XmlSerializer reads V as xs:dateTime text, and any other date layout makes
        /// deserialization throw.
        /// </summary>
        [XmlAttribute("V")]
        public System.DateTime V { get; set; }
    }
    #endregion

    #region SVC
    public class SVC 
    {
        [XmlElement("SVC.role_cd")]
        public Role_cd Role_cd { get; set; }

        [XmlElement("SVC.observation_dttm")]
        public Observation_dttm Observation_dttm { get; set; }

        [XmlElement("SVC.reason_cd")]
        public Reason Reason { get; set; }

        [XmlElement("SVC.sequence_nbr")]
        public Sequence Sequence { get; set; }

        public PT PT { get; set; }

        public SPC SPC { get; set; }

        public OPR OPR { get; set; }

        public CTC CTC { get; set; }
    }

    public class Role_cd
    {
        [XmlAttribute("V")]
        public string V { get; set; }
    }
    #region QC

    public class CTC
    {
        /// <summary>
        /// XmlElement on a list means OBS elements repeat directly under CTC with no wrapping
        /// element.
        /// </summary>
        [XmlElement("OBS")]
        public List<OBS> OBSList { get; set; }
        [XmlElement("CTC.name")]
        public QCType QCType { get; set; }
        [XmlElement("CTC.level_cd")]
        public Level Level { get; set; }

        [XmlElement("CTC.lot_number")]
        public LotNumber LotNumber { get; set; }
    }

    public class QCType
    {
        [XmlAttribute("V")]
        public string V { get; set; }
    }

    public class Level
    {
        [XmlAttribute("V")]
        public string V { get; set; }
    }

    public class LotNumber
    {
        [XmlAttribute("V")]
        public string V { get; set; }
    }
    #endregion

    public class Observation_dttm
    {
        [XmlAttribute("V")]
        public System.DateTime V { get; set; }
    }
    public class Reason
    {
        [XmlAttribute("V")]
        public string V { get; set; }
    }
    public class Sequence
    {
        /// <summary>
        /// Parsed as int, so a non-integer V makes deserialization throw.
        /// </summary>
        [XmlAttribute("V")]
        public int V { get; set; }
    }
    #region PT
    public class PT
    {
        [XmlElement("PT.patient_id")]
        public PatinetID PatinetID { get; set; }
        [XmlElement("PT.gender_cd")]
        public Gender Gender { get; set; }
        /// <summary>
        /// Each OBS child of PT becomes one list entry, and MainDA writes one line per entry.
        /// </summary>
        [XmlElement("OBS")]
        public List<OBS> OBSList { get; set; }
    }

    public class Gender
    {
        [XmlAttribute("V")]
        public string V { get; set; }
    }

    public class PatinetID
    {
        [XmlAttribute("V")]
        public string V { get; set; }
    }

    public class OBS
    {
        [XmlElement("OBS.observation_id")]
        public ObservationID ObservationID { get; set; }

        [XmlElement("OBS.value")]
        public Value Value { get; set; }

        [XmlElement("OBS.qualitative_value")]
        public QCResult QCResult { get; set; }    

        [XmlElement("OBS.interpretation_cd")]
        public Interpretation_cd Interpretation_cd { get; set; }

        /// <summary>
        /// V holds the low and high limits in one string; MainDA pulls the numbers out with a
        /// regular expression.
        /// </summary>
        [XmlElement("OBS.normal_lo-hi_limit")]
        public Limit Limit { get; set; }
    }

    public class Interpretation_cd
    {
        [XmlAttribute("V")]
        public string V { get; set; }
    }

    public class Limit
    {
        [XmlAttribute("V")]
        public string V { get; set; }

        [XmlAttribute("U")]
        public string U { get; set; }
    }

    public class QCResult
    {
        [XmlAttribute("V")]
        public string V { get; set; }
    }

    public class ObservationID
    {
        /// <summary>
        /// DN, not V, carries the observation name used as the first field of each written line.
        /// </summary>
        [XmlAttribute("DN")]
        public string DN { get; set; }
    }

    /// <summary>
    /// V is the result as text and U its unit; MainDA parses V as a decimal.
    /// </summary>
    public class Value
    {
        [XmlAttribute("V")]
        public string V { get; set; }

        [XmlAttribute("U")]
        public string U { get; set; }
    }
    #endregion

    #region SPC
    public class SPC
    {
        [XmlElement("SPC.type_cd")]
        public SPCType SPCType { get; set; }

        [XmlElement("SPC.specimen_id")]
        public SampleID SampleID { get; set; }
    }
    public class SPCType
    {
        [XmlAttribute("V")]
        public string V { get; set; }
    }

    public class SampleID
    {
        [XmlAttribute("V")]
        public string V { get; set; }
    }
    #endregion

    #region OPR

    public class OPR
    {
        [XmlElement("OPR.operator_id")]
        public Operator_id Operator_id { get; set; }
    }

    public class Operator_id
    {
        [XmlAttribute("V")]
        public string V { get; set; }
    }
    #endregion
    #endregion

    /// <summary>
    /// Same shape as SampleXmlEntity under a different root; DealMsg acts only on OBS.R01.
    /// </summary>
    [XmlRoot("OBS.R03")]
    public class PatientXmlEntity : CommonXmlEnity
    {
        public HDR HDR { get; set; }

        public SVC SVC { get; set; }

    }

    [XmlRoot("OBS.R02")]
    public class QCXmlEntity : CommonXmlEnity
    {
        public HDR HDR { get; set; }

        public SVC SVC { get; set; }

    }
}
