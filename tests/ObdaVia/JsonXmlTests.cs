/*
 * Pins the JSON and XML forms produced by CommonFuncs. Enums are written as names. DateTime is
 * written as fixed year-month-day text with milliseconds, plus a trailing U for UTC. Byte arrays
 * and MemoryStream are written as Base64, and an empty array is written as null. XML turns into
 * JSON without namespaces or attributes. The JSON tests also parse the text back and compare the
 * values.
 */
using System;
using System.Globalization;
using System.IO;
using ObdaVia;
using Xunit;
using static Examples.ObdaViaExample;

namespace Tests.ObdaVia
{
    public class JsonXmlTests
    {
        public class Record
        {
            public BedState State { get; set; }
            public DateTime Local { get; set; }
            public DateTime? Utc { get; set; }
            public byte[] Trace { get; set; }
            public byte[] Empty { get; set; }
            public MemoryStream Wave { get; set; }
        }

        [Fact]
        public void JsonKeepsTheProjectFormsBothWays()
        {
            var record = new Record
            {
                State = BedState.Monitoring,
                Local = new DateTime(2024, 5, 1, 8, 30, 15, 250),
                Utc = new DateTime(2024, 5, 1, 6, 0, 0, DateTimeKind.Utc),
                Trace = new byte[] { 1, 2, 3 },
                Empty = new byte[0],
                Wave = new MemoryStream(new byte[] { 4, 5 })
            };

            var json = CommonFuncs.GetJson(record);

            // Trace {1,2,3} becomes AQID and Wave's bytes {4,5} become BAU=. Empty has no bytes
            // and is written as null, so it reads back as null, not as an empty array.
            Assert.Equal("{\"State\":\"Monitoring\",\"Local\":\"2024-05-01 08:30:15.250\",\"Utc\":\"2024-05-01 06:00:00.000 U\","
                + "\"Trace\":\"AQID\",\"Empty\":null,\"Wave\":\"BAU=\"}", json);
            var back = (Record)CommonFuncs.ParseJsonEx(typeof(Record), json);
            Assert.Equal(BedState.Monitoring, back.State);
            Assert.Equal(record.Local, back.Local);
            Assert.Equal(DateTimeKind.Utc, back.Utc.Value.Kind);
            Assert.Equal(record.Trace, back.Trace);
            Assert.Null(back.Empty);
            Assert.Equal(new byte[] { 4, 5 }, back.Wave.ToArray());
        }

        [Fact]
        public void DatesKeepTheirFormUnderAnotherCalendar()
        {
            var culture = CultureInfo.CurrentCulture;
            // Thai culture uses the Buddhist calendar, so a culture-dependent format would change
            // the year. The test expects the Gregorian text both when writing and when reading.
            CultureInfo.CurrentCulture = new CultureInfo("th-TH");
            try
            {
                var since = new DateTime(2024, 5, 1, 8, 30, 15, 250);
                Assert.Equal("\"2024-05-01 08:30:15.250\"", CommonFuncs.GetJson(since));
                Assert.Equal(since, CommonFuncs.ParseJson<DateTime>("\"2024-05-01 08:30:15.250\""));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void EnumsAreReadByNameOnly()
        {
            Assert.Equal(BedState.Free, CommonFuncs.ParseJson<BedState>("\"Free\""));
            // A number in place of the name is refused rather than cast to the enum.
            Assert.ThrowsAny<Exception>(() => CommonFuncs.ParseJson<BedState>("1"));
        }

        [Fact]
        public void XmlLosesNamespacesAndAttributesAndKeepsControlReferencesAsText()
        {
            var xe = CommonFuncs.GetXE("<m:Monitor xmlns:m=\"urn:fm\" id=\"7\"><Bed>3</Bed><Bed>4</Bed><Note>a&#x01;b</Note></m:Monitor>");

            // The m: prefix and the id attribute are dropped, the repeated Bed elements become an
            // array of strings, and the &#x01; reference stays as literal text.
            Assert.Equal("{\"Monitor\":{\"Bed\":[\"3\",\"4\"],\"Note\":\"a&#x01;b\"}}", CommonFuncs.XmlStringToJson(xe));
            // Control references keep the spelling they were written in, so &#x1; stays short and
            // &#x0b; keeps its lower-case digits.
            Assert.Equal("{\"Note\":\"a&#x1;b&#x0b;c\"}", CommonFuncs.XmlStringToJson(CommonFuncs.GetXE("<Note>a&#x1;b&#x0b;c</Note>")));
        }
    }
}
