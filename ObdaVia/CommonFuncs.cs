/*
 * Converts between .NET objects, JSON and XML, and finds another application domain in the running
 * process. GetJson and ParseJson use Newtonsoft.Json with four nested converters: byte arrays and
 * memory streams as base64 text, DateTime as invariant-culture text with a UTC marker, and enums
 * as names, with numbers refused when reading. ParseJsonEx reaches ParseJson for a type known only
 * at run time. Each JSON entry point installs a process-wide default contract resolver if none is
 * set yet. GetXE cleans an XML string and reduces it to an element tree of local names and text,
 * which XmlStringToJson can turn into JSON.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using mscoree;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace ObdaVia
{
    public class CommonFuncs
    {
        /// <summary>
        /// Matches hex character references (either case, one or two digits) for control characters
        /// 0x00-0x08, 0x0B-0x0C, 0x0E-0x1F, which XML 1.0 forbids even as references; tab, LF and CR
        /// are left alone.
        /// </summary>
        public const string Pattern = @"\&\#x(?<content>0?[0-8B-CE-Fb-ce-f]|1[0-9A-Fa-f])\;";

        /// <summary>
        /// Wraps a matched reference in a CDATA section, so the parser reads it as literal text
        /// instead of rejecting it; for example "&amp;#x1F;" becomes
        /// "&lt;![CDATA[&amp;#x1F;]]&gt;", and the element's value then holds the six characters
        /// "&amp;#x1F;", not the control character.
        /// </summary>
        private const string Replacement = @"<![CDATA[&#x${content};]]>";

        /// <summary>
        /// Walks the process's application domains through the CLR hosting COM interface and
        /// returns the first one whose hash code differs from the current domain's. Returns null
        /// when there is no other domain or when enumeration throws; the exception is only written
        /// to debug output.
        /// </summary>
        public static AppDomain GetRemoteAppDomain()
        {
            AppDomain retVal = null;
            IntPtr pEnum = IntPtr.Zero;
            CorRuntimeHostClass host = new CorRuntimeHostClass();
            try
            {
                host.EnumDomains(out pEnum);
                object domain = null;
                while (true)
                {
                    host.NextDomain(pEnum, out domain);
                    if (domain == null)
                    {
                        break;
                    }
                    // Domains are told apart by GetHashCode rather than by reference, because each
                    // enumerated domain arrives as a COM-returned object.
                    if (!domain.GetHashCode().Equals(AppDomain.CurrentDomain.GetHashCode()))
                    {
                        retVal = (AppDomain)domain;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            finally
            {
                // Runs on success and on failure, so the enumerator is closed and the runtime host
                // COM object is released in every case.
                host.CloseEnum(pEnum);
                if (Marshal.IsComObject(host))
                {
                    Marshal.ReleaseComObject(host);
                }
            }
            return retVal;
        }

        public static object ParseJsonEx(Type type, string json)
        {
            // GetMethod finds the public static ParseJson by name, and MakeGenericMethod closes it
            // over the run-time type. Invoke wraps any exception thrown by ParseJson in a
            // TargetInvocationException.
            MethodInfo method = typeof(CommonFuncs).GetMethod("ParseJson").MakeGenericMethod(type);
            return method.Invoke(null, new object[] { json });
        }

        public static string GetJson<T>(T obj)
        {
            DateTimeConverter dtConv = new DateTimeConverter();
            StringEnumConverter strEnumConv = new StringEnumConverter() { AllowIntegerValues = false };
            ByteArrayConverter byteArrConv = new ByteArrayConverter();
            MemoryStreamArrayConverter mmArrConv = new MemoryStreamArrayConverter();
            //忽略序列化在类里置NULL的空值
            JsonConvert.DefaultSettings = JsonConvert.DefaultSettings ?? (() => new JsonSerializerSettings
            {
                ContractResolver = ShouldDeserializeContractResolver.Instance
            });
            // DefaultSettings is assigned only when it is still null, so a default installed
            // elsewhere is kept and the first JSON call in the process fixes the resolver for all
            // later calls. The converters passed here are used in addition to those defaults.
            return JsonConvert.SerializeObject(obj, dtConv, strEnumConv, byteArrConv, mmArrConv);
        }

        public static XElement GetXE(string xml)
        {
            // Control-character references must be neutralized before XElement.Parse, which would
            // otherwise throw on them.
            xml = Regex.Replace(xml, Pattern, Replacement, RegexOptions.CultureInvariant);
            XElement xe = XElement.Parse(xml);
            xe = Trans(xe);
            return xe;
        }

        /// <summary>
        /// Rebuilds the element recursively, keeping only local names: namespaces and attributes
        /// are dropped. For example, &lt;a:x xmlns:a="u" id="1"&gt;&lt;y&gt;t&lt;/y&gt;&lt;/a:x&gt;
        /// becomes &lt;x&gt;&lt;y&gt;t&lt;/y&gt;&lt;/x&gt;.
        /// </summary>
        private static XElement Trans(XElement xml)
        {
            XName xname = xml.Name.LocalName;
            // A leaf keeps its concatenated text. An element with child elements keeps only those
            // children, so any text mixed in between them is lost.
            object val = !xml.HasElements ? (object)xml.Value : xml.Elements().Select((el) => (Trans(el)));
            return new XElement(xname, val);
        }

        /// <summary>
        /// Xml(XNode)转换为Json
        /// </summary>
        /// <param name="xe"></param>
        /// <returns></returns>
        public static string XmlStringToJson(XElement xe)
        {  //忽略序列化在类里置NULL的空值
            JsonConvert.DefaultSettings = JsonConvert.DefaultSettings ?? (() => new JsonSerializerSettings
            {
                ContractResolver = ShouldDeserializeContractResolver.Instance
            });
            // The root element's name becomes the top-level JSON property; for example,
            // <x><y>t</y></x> gives {"x":{"y":"t"}}.
            return JsonConvert.SerializeXNode(xe);
        }

        /// <summary>
        /// Singleton resolver, reached through Instance, because the constructor is private.
        /// </summary>
        public class ShouldDeserializeContractResolver : DefaultContractResolver
        {
            public static readonly ShouldDeserializeContractResolver Instance = new ShouldDeserializeContractResolver();

            private ShouldDeserializeContractResolver() { }

            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                // Forces opt-out for every type, so a class marked for opt-in serialization still
                // has all its public members handled unless they are individually ignored.
                memberSerialization = MemberSerialization.OptOut;
                return base.CreateProperties(type, memberSerialization);
            }
        }

        public static T ParseJson<T>(string json)
        {
            DateTimeConverter dtConv = new DateTimeConverter();
            StringEnumConverter strEnumConv = new StringEnumConverter() { AllowIntegerValues = false };
            ByteArrayConverter byteArrConv = new ByteArrayConverter();
            MemoryStreamArrayConverter mmArrConv = new MemoryStreamArrayConverter();
            //忽略序列化在类里置NULL的空值
            JsonConvert.DefaultSettings = JsonConvert.DefaultSettings ?? (() => new JsonSerializerSettings
            {
                ContractResolver = ShouldDeserializeContractResolver.Instance
            });
            return JsonConvert.DeserializeObject<T>(json, dtConv, strEnumConv, byteArrConv, mmArrConv);
        }

        /// <summary>
        /// Writes a byte array as base64 text, so bytes 1, 2, 3 become "AQID". Both empty and null
        /// arrays are written as null, so an empty array read back becomes null.
        /// </summary>
        protected class ByteArrayConverter : JsonConverter
        {
            /// <summary>
            /// 表示该转换器是否能将类型reads和writes转换为JSON。
            /// </summary>
            /// <param name="type">需要反序列化的类型</param>
            /// <returns>如果转换器能解析传递的反序列化的类型则返回true，否则返回false</returns>
            public override bool CanConvert(Type type)
            {
                return typeof(byte[]).IsAssignableFrom(type);
            }

            /// <summary>
            /// 将JSON的值解析到.NET类型中。
            /// </summary>
            /// <param name="reader"><see cref="JsonReader"/> 读取数据</param>
            /// <param name="type">需要反序列化的类型</param>
            /// <param name="existingValue">反序列化时的现有值，如果有值，该值会被修改</param>
            /// <param name="serializer">调用该方法的<see cref="JsonSerializer"/></param>
            /// <returns>反序列化的对象</returns>
            public override object ReadJson(JsonReader reader, Type type, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null)
                {
                    return null;
                }
                try
                {
                    string base64str = reader.Value.ToString();
                    // Text that is not valid base64 gives null instead of an exception.
                    return Convert.FromBase64String(base64str);
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// 使用给定<see cref="JsonWriter"/>将<see cref="byte[]"/>类型的值编写为JSON。
            /// </summary>
            /// <param name="writer"><see cref="JsonReader"/> 写入数据</param>
            /// <param name="value">需要反序列化的值</param>
            /// <param name="serializer">调用该方法的<see cref="JsonSerializer"/></param>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                if (value == null)
                {
                    writer.WriteNull();
                    return;
                }
                try
                {
                    byte[] raw = (byte[])value;
                    if (raw.Length == 0)
                    {
                        writer.WriteNull();
                    }
                    else
                    {
                        writer.WriteValue(Convert.ToBase64String(raw));
                    }
                }
                catch
                {
                    writer.WriteNull();
                }
            }
        }

        /// <summary>
        /// Round-trips a MemoryStream as base64 of its full contents. ToArray copies every byte
        /// regardless of the stream's current position.
        /// </summary>
        protected class MemoryStreamArrayConverter : JsonConverter
        {
            /// <summary>
            /// 表示该转换器是否能将类型reads和writes转换为JSON。
            /// </summary>
            /// <param name="type">需要反序列化的类型</param>
            /// <returns>如果转换器能解析传递的反序列化的类型则返回true，否则返回false</returns>
            public override bool CanConvert(Type type)
            {
                return typeof(MemoryStream).IsAssignableFrom(type);
            }

            /// <summary>
            /// 将JSON的值解析到.NET类型中。
            /// </summary>
            /// <param name="reader"><see cref="JsonReader"/> 读取数据</param>
            /// <param name="type">需要反序列化的类型</param>
            /// <param name="existingValue">反序列化时的现有值，如果有值，该值会被修改</param>
            /// <param name="serializer">调用该方法的<see cref="JsonSerializer"/></param>
            /// <returns>反序列化的对象</returns>
            public override object ReadJson(JsonReader reader, Type type, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null)
                {
                    return null;
                }
                try
                {
                    string base64str = reader.Value.ToString();
                    // The result wraps the decoded bytes in a new stream positioned at zero.
                    return new MemoryStream(Convert.FromBase64String(base64str));
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// 使用给定<see cref="JsonWriter"/>将<see cref="MemoryStream"/>类型的值编写为JSON。
            /// </summary>
            /// <param name="writer"><see cref="JsonReader"/> 写入数据</param>
            /// <param name="value">需要反序列化的值</param>
            /// <param name="serializer">调用该方法的<see cref="JsonSerializer"/></param>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                if (value == null)
                {
                    writer.WriteNull();
                    return;
                }
                try
                {
                    byte[] raw = (value as MemoryStream)?.ToArray();
                    // A stream with no bytes is written as null, so it reads back as null, not as
                    // an empty stream.
                    if ((raw?.Length ?? 0) == 0)
                    {
                        writer.WriteNull();
                    }
                    else
                    {
                        writer.WriteValue(Convert.ToBase64String(raw));
                    }
                }
                catch
                {
                    writer.WriteNull();
                }
            }
        }

        /// <summary>
        /// Writes DateTime values as "yyyy-MM-dd HH:mm:ss.fff", plus " U" when the kind is Utc.
        /// Precision below one millisecond is lost. Local and Unspecified values carry no marker
        /// and read back as Unspecified; only Utc survives the round trip.
        /// </summary>
        protected class DateTimeConverter : JsonConverter
        {
            public static readonly Type DateType = typeof(DateTime);

            private const string U = " U";

            private string Format(DateTime dt)
            {
                return $"{dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)}{(dt.Kind == DateTimeKind.Utc ? U : string.Empty)}";
            }

            private DateTime Parse(string dts)
            {
                bool isUtc = dts.EndsWith(U);
                // The marker is removed before parsing because DateTime.Parse does not recognize "
                // U"; parsing uses the invariant culture, as writing does.
                DateTime retVal = DateTime.Parse(dts.Replace(U, string.Empty), CultureInfo.InvariantCulture);
                return isUtc ? DateTime.SpecifyKind(retVal, DateTimeKind.Utc) : retVal;
            }

            /// <summary>
            /// 表示该转换器是否能将类型reads和writes转换为JSON。
            /// </summary>
            /// <param name="type">需要反序列化的类型</param>
            /// <returns>如果转换器能解析传递的反序列化的类型则返回true，否则返回false</returns>
            public override bool CanConvert(Type type)
            {
                // Matches DateTime and Nullable<DateTime>. For a non-nullable type,
                // GetUnderlyingType returns null, and the comparison with true then fails.
                return DateType.IsAssignableFrom(type) || Nullable.GetUnderlyingType(type)?.IsAssignableFrom(DateType) == true;
            }

            /// <summary>
            /// 将JSON的值解析到.NET类型中。
            /// </summary>
            /// <param name="reader"><see cref="JsonReader"/> 读取数据</param>
            /// <param name="type">需要反序列化的类型</param>
            /// <param name="existingValue">反序列化时的现有值，如果有值，该值会被修改</param>
            /// <param name="serializer">调用该方法的<see cref="JsonSerializer"/></param>
            /// <returns>反序列化的对象</returns>
            public override object ReadJson(JsonReader reader, Type type, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null)
                {
                    return null;
                }
                try
                {
                    // Parse errors return null rather than propagating out of the deserializer.
                    return Parse(reader.Value.ToString());
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// 使用给定<see cref="JsonWriter"/>将类型的值编写为JSON。
            /// </summary>
            /// <param name="writer"><see cref="JsonReader"/> 写入数据</param>
            /// <param name="value">需要反序列化的值</param>
            /// <param name="serializer">调用该方法的<see cref="JsonSerializer"/></param>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                if (value == null)
                {
                    writer.WriteNull();
                    return;
                }
                try
                {
                    // A boxed Nullable<DateTime> arrives either as null, handled above, or as a
                    // plain DateTime, so this cast covers both cases.
                    writer.WriteValue(Format((DateTime)value));
                }
                catch
                {
                    writer.WriteNull();
                }
            }
        }
    }
}
