/*
 * Turns decompressed XML messages into per-sample text files in the POCT folder of the application
 * base. DealMsg parses the text, and only an OBS.R01 root is handled: it is deserialized into
 * SampleXmlEntity with its source attached, and GetSampleEntity writes one name:value:unit line
 * per observation through WriteSampleInfo. The Filter helpers normalise placeholder text such as
 * "NUL" before values are written.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace i15DMS
{
    public class MainDA
    {
        private static readonly String SampleDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\POCT";

        public static void DealMsg(String msg, Enum_Source source)
        {
            if (String.IsNullOrEmpty(msg))
            {
                return;
            }

            // XDocument.Parse throws on malformed XML, and the exception passes to the caller.
            XDocument xd = XDocument.Parse(msg);

            if (xd.Root != null)
            {
                var root = xd.Root.Name.LocalName;

                if (root == "OBS.R01") //Sample
                {
                    SampleXmlEntity entity = GetXmlEntity<SampleXmlEntity>(xd, source);
                    GetSampleEntity(entity);
                }
            }
        }

        private static T GetXmlEntity<T>(XDocument xd, Enum_Source source)
            where T : CommonXmlEnity
        {
            // Source is marked XmlIgnore, so it is set here after deserializing.
            var xs = new XmlSerializer(typeof(T));
            var reader = xd.CreateReader();
            var entity = (T)xs.Deserialize(reader);
            entity.Source = source;
            return entity;
        }

        /// <summary>
        /// 写POCT数据文件
        /// </summary>
        /// <param name="sampleInfo"></param>
        public static void WriteSampleInfo(string sampleInfo, string fileName)
        {
            if (!CreateDirectory(SampleDir)) return;

            // Both paths are normalised with GetFullPath, and the target must start with the
            // folder path plus a separator, so a fileName with ".." that resolves outside the
            // folder writes nothing.
            var baseDir = Path.GetFullPath(SampleDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var path = Path.GetFullPath(String.Format("{0}\\{1}.txt", SampleDir, fileName));
            if (!path.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)) return;

            // Opens in append mode, so each call adds one line to the file.
            using (var sw = new StreamWriter(path, true))
            {
                sw.WriteLine(sampleInfo);
            }
        }

        private static bool CreateDirectory(String fileCreateDirectory)
        {
            if (!Directory.Exists(fileCreateDirectory))
            {
                try
                {
                    Directory.CreateDirectory(fileCreateDirectory);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }

        
        /// <summary>
        /// Blank text and the "NUL" marker both become null.
        /// </summary>
        private static String FilterString(string value)
        {
            if (String.IsNullOrWhiteSpace(value)) return null;

            if (value == "NUL")
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Turns escaped angle brackets back into '&lt;' and '&gt;' and maps "N", "NUL" and blank
        /// text to null.
        /// </summary>
        private static String FilterStringM(string value)
        {
            if (String.IsNullOrWhiteSpace(value)) return null;

            if (value == "&lt;")
            {
                return "<";
            }
            else if (value == "&gt;")
            {
                return ">";
            }
            else if (value == "N")
            {
                return null;
            }
            else if (value == "NUL")
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Returns a single space instead of null for blank text, "x.xx" and "NUL", so the unit
        /// field of a line is never empty.
        /// </summary>
        private static String FilterStringU(string value)
        {
            if (String.IsNullOrWhiteSpace(value)) return " ";

            if (value == "x.xx")
            {
                return " ";
            }

            if (value == "NUL")
            {
                return " ";
            }

            return value;
        }

        /// <summary>
        /// Decimal.Parse follows the current culture and throws on text that is not a number,
        /// including whitespace.
        /// </summary>
        private static decimal? FilterDouble(string value)
        {
            if (value == "NUL" || String.IsNullOrEmpty(value)) return null;

            return Decimal.Parse(value);
        }

        /// <summary>
        /// Case-insensitive name lookup; a name the enum does not define throws.
        /// </summary>
        private Enum_Qualitative? GetQualitative(string v)
        {
            if (v == "NUL") return null;

            return (Enum_Qualitative)Enum.Parse(typeof(Enum_Qualitative), v, true);
        }

        private Enum_QCResult? GetQCResult(string v)
        {
            if (v == "NUL")
            {
                return null;
            }

            return (Enum_QCResult)Enum.Parse(typeof(Enum_QCResult), v, true);
        }
       
        /// <summary>
        /// Needs SVC with PT, SPC and Observation_dttm, and HDR with Control_id; a missing element
        /// throws NullReferenceException. The file name is the observation time in yyyyMMddHHmmss
        /// form, prefixed with the patient ID and a hyphen when one is present.
        /// </summary>
        private static void GetSampleEntity(SampleXmlEntity entity, bool isUpdate = false)
        {
            var patientId = FilterString(entity.SVC.PT.PatinetID.V);
            var sampleId = FilterString(entity.SVC.SPC.SampleID.V);
            var moduleId = FilterString(entity.HDR.Control_id.V);
            var dateTime = entity.SVC.Observation_dttm.V;


            string fileName = "";
            var fileIsExist = false;

            if (patientId == null)
            {
                fileName = dateTime.ToString(CommonFun.FileFormat);
            }
            else
            {
                fileName = patientId + "-" + dateTime.ToString(CommonFun.FileFormat); //一个患者可能有多个检测结果
            }

            // Checked once before the loop: if the file already exists no line is written for any
            // observation, while a new file receives every line because the flag stays false after
            // the first write.
            if (File.Exists(String.Format(SampleDir + "\\{0}.txt", fileName)))
            {
                fileIsExist = true;
            }

            //PO2PT1:90.40000000000000:Torr
            var sampleInfo = "";
            var observationName = "";

            foreach (var obs in entity.SVC.PT.OBSList)
            {
                if (obs.Interpretation_cd != null)
                {
                    FilterStringM(obs.Interpretation_cd.V);
                }

                sampleInfo = "";

                observationName = obs.ObservationID.DN;

                // For DN "pH", V "7.4" and U "x.xx" the line is "pH:7.4: ", and a "NUL" value
                // leaves the middle field empty.
                sampleInfo = string.Format(observationName + ":" + FilterDouble(obs.Value.V) + ":" + FilterStringU(obs.Value.U));

                if (!fileIsExist)
                {
                    WriteSampleInfo(sampleInfo, fileName);
                }

                if (!isUpdate && obs.Limit != null)
                {
                    // The pattern matches signed decimal numbers; when at least two are found, the
                    // first is parsed as the low limit and the second as the high limit.
                    var limits = Regex.Matches(obs.Limit.V, @"\-?\d+\.?\d*");

                    decimal high;
                    decimal low;

                    if (limits.Count > 1 && decimal.TryParse(limits[0].Value, out low)) decimal.TryParse(limits[1].Value, out high);  //上下限
                }
            }
        }

    }
}
