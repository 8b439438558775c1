/*
 * Shared static helpers: a deep copy through DataContractSerializer, a hex MD5 digest, WPF binding
 * validation, JSON config load and save, a decimal digit check, a recursive arithmetic evaluator
 * for unit formulas, and the decompression path for received payloads. DecompressTarBinary is the
 * entry the socket listener calls. It opens a gzip-wrapped tar archive, gathers each entry, and
 * passes it to DecompressZipBinary, which gunzips it again and sends the UTF-8 text to
 * MainDA.DealMsg. Besides AppDir and the format constants, no state is kept.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Controls;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using System.ServiceProcess;

namespace i15DMS
{
    public class CommonFun
    {
        public const string ShortDateFormat = "yyyy-MM-dd";
        public const string LongDateFormat = "yyyy-MM-dd HH:mm:ss";
        public const string ReportDateFormat = "yyyy-MM-dd HH:mm";
        public const string SequeceDateFormat = "yyyyMMdd";
        /// <summary>
        /// Has no separators so it can form part of a file name, as MainDA does for sample files.
        /// </summary>
        public const string FileFormat = "yyyyMMddHHmmss";
        public const string SelectAll = "-----ALL-----";
        public static string AppDir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Copies by serializing to a memory stream and reading back, so the result shares no
        /// references with the input. The runtime type must be serializable by
        /// DataContractSerializer, and null returns null.
        /// </summary>
        public static T Clone<T>(T entity) where T : class
        {
            if (entity == null) return null;

            // serialize the parent so we don't damage the original object
            var m = new MemoryStream();
            var serializer = new DataContractSerializer(entity.GetType());
            serializer.WriteObject(m, entity);
            m.Seek(0, SeekOrigin.Begin);
            // we need to cast to T
            var ret = serializer.ReadObject(m) as T;
            m.Close();
            return ret;
        }

        public static string MD5Encrypt(string pwd)
        {
            if (string.IsNullOrEmpty(pwd))
            {
                pwd = "";
            }
            // Hashes the UTF-16 little-endian bytes of the text, not UTF-8, and null and empty
            // input both hash the empty string.
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] bytes = Encoding.Unicode.GetBytes(pwd);
            byte[] hash = md5.ComputeHash(bytes);
            md5.Clear();
            String ret = "";
            for (int i = 0; i < hash.Length - 1; i++)
            {
                // Each appended byte becomes two lowercase hex digits; PadLeft restores the
                // leading zero that "x" drops, so 0x0A gives "0a".
                ret += hash[i].ToString("x").PadLeft(2, '0');
            }
            return ret;
        }

        /// <summary>
        /// Expects gzip data holding UTF-8 XML: it inflates it in 1024-byte reads into a second
        /// stream, decodes that, and hands the text to MainDA.DealMsg with the caller's source.
        /// </summary>
        private static void DecompressZipBinary(MemoryStream compressStream, Enum_Source source)
        {            
            compressStream.Position = 0;

            string data;
            using (GZipInputStream gzi = new GZipInputStream(compressStream))
            {
                MemoryStream ms = new MemoryStream();

                compressStream.Position = 0;
                var buff = new byte[1024];
                while (true)
                {
                    var size = gzi.Read(buff, 0, 1024);

                    if (size <= 0) break;
                    ms.Write(buff, 0, size);                          
                }

                ms.Position = 0;
                long len = ms.Length;
                byte[] arrByte = new byte[len];
                ms.Read(arrByte, 0, (int)len);
                data = Encoding.UTF8.GetString(arrByte);
            }
            MainDA.DealMsg(data, source);
        }

        /// <summary>
        /// The outer layer is gzip over tar. Each tar entry's bytes are collected into one stream
        /// and passed on, so each entry must itself be gzip data; a fresh stream per entry keeps
        /// entries from running together.
        /// </summary>
        public static void DecompressTarBinary(Stream compressStream, Enum_Source source)
        {
            // Rewound because callers such as CopyStream leave the stream at its end.
            compressStream.Position = 0;

            using (GZipInputStream gzi = new GZipInputStream(compressStream))
            {
                var buff = new byte[1024];
                using (TarInputStream tarInputStream = new TarInputStream(gzi))
                {
                    var ms = new MemoryStream();
                    while (tarInputStream.GetNextEntry() != null)
                    {
                        int count;
                        while ((count = tarInputStream.Read(buff, 0, buff.Length)) > 0)
                        {
                            ms.Write(buff, 0, count);                            
                        }

                        DecompressZipBinary(ms, source);
                        ms = new MemoryStream();
                    }
                }
            }
        }

        private static void RefreshData()
        {
        }


        /// <summary>
        /// Pushes the text through its binding so validation rules run now; returns false when Text
        /// has no binding or the binding reports an error.
        /// </summary>
        public static bool IsValid(TextBox element)
        {
            var be = element.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                    return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The SelectedValue binding is pushed first so its source is current, but only the Text
        /// binding decides the result.
        /// </summary>
        public static bool IsValid(ComboBox element)
        {
            var be = element.GetBindingExpression(ComboBox.TextProperty);
            var valueBinding = element.GetBindingExpression(ComboBox.SelectedValueProperty);
            if (valueBinding != null)
            {
                valueBinding.UpdateSource();
            }

            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                    return false;
                return true;
            }
            return false;
        }

        public static bool IsValid(DatePicker element)
        {
            var be = element.GetBindingExpression(DatePicker.SelectedDateProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                    return false;
                return true;
            }
            return false;
        }

         /// <summary>
         /// Rewinds the input and copies it in 4 KB blocks to the output's current position; the
         /// output is left at its end.
         /// </summary>
         public static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[4 * 1024];
            input.Position = 0;
            while (true)
            {
                int count = input.Read(buffer, 0, buffer.Length);
                if (count <= 0)
                {
                    return;
                }
                output.Write(buffer, 0, count);
            }
        }


        /// <summary>
        /// Follows InnerException links recursively and returns the deepest exception, or ex itself
        /// when it has none.
        /// </summary>
        public  static Exception GetInnerException(Exception ex)
        {
            if (ex.InnerException != null)
            {
                return GetInnerException(ex.InnerException);
            }
            return ex;
        }

        /// <summary>
        /// 读取配置
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static T ReadConfig<T>(string filename) where T : class 
        {
            // Reads Config\<filename> under the application base directory as UTF-8. A missing
            // file throws, and an empty file yields null through JsonDeSerialize.
            var sr = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory + String.Format("\\Config\\{0}", filename), Encoding.UTF8);
            var txt = sr.ReadToEnd();
            sr.Close();
            return JsonDeSerialize<T>(txt);  
        }

        /// <summary>
        /// 保存config
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="filename"></param>
        public static void WriteConfig<T>(T entity,string filename) where T: class
        {
            string json = JsonSerialize<T>(entity);

            // FileMode.Create replaces any existing file, so the config is written whole each
            // time.
            using (FileStream fs = new FileStream(AppDomain.CurrentDomain.BaseDirectory + String.Format("\\Config\\{0}", filename), FileMode.Create))
            {
                var bytes = Encoding.UTF8.GetBytes(json);
                fs.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        ///  Json反序列化
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static T JsonDeSerialize<T>(string content) where T: class
        {
            T entity = null;

            // Null or empty content returns null instead of throwing; any other text must be valid
            // JSON for T or ReadObject throws.
            if (!string.IsNullOrEmpty(content))
            {
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(content)))
                {
                    DataContractJsonSerializer deseralizer = new DataContractJsonSerializer(typeof(T));
                    entity = (T)deseralizer.ReadObject(stream);
                }
            }

            return entity;
        }

        /// <summary>
        ///  Json序列化
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static string JsonSerialize<T>(T entity)
        {
            // Uses the runtime type, so a derived object serializes with its own members; a null
            // entity throws at GetType.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(entity.GetType());
            string json;

            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, entity);
                json = Encoding.UTF8.GetString(ms.ToArray());
            }
             
            return json;
        }

        /// <summary>  
        /// 检测小数位数  
        /// </summary>  
        /// <param name="value"></param>  
        /// <param name="partInt"></param>  
        /// <param name="partFloat"></param>  
        /// <returns></returns>  
        public static bool CheckDecimal(decimal? value, int partInt, int partFloat) {
            // Null counts as valid. The text is split on '.', so a minus sign counts toward the
            // integer digits and trailing zeros kept by decimal count as fraction digits: with (3,
            // 2), 123.45 passes, 1234.5 fails on the integer part, and 1.500 fails on the
            // fraction.
            if(value!=null){
                string result = Convert.ToString(value);
                string[] parts = result.Split('.');
                if (parts[0].Length >partInt)
                {
                    return false;
                }
                if (parts.Length>1 && parts[1].Length > partFloat)
                {
                    return false;
                }
                return true;
            }
            return true;
        }


        /// <summary>
        /// 换算单位
        /// </summary>
        /// <param name="formala"></param>
        /// <returns></returns>
        public static decimal UnitCompute(string formala)
        {
            // Holds the plain numeric value, or 0 when the text is not a number; it is returned
            // only when no operator rule below applies.
            decimal result;
            decimal.TryParse(formala, out result);

            //计算有小括号的换算单位，如(1000)*10，(1000)+10
            //因为用的是递归，初步考虑，首先排除第一个字符是括号的原因
            if (formala.IndexOf('(') == 0)
            {
                // Finds i, the index of the ')' matching the leading '(' by counting depth; for
                // "(1000)*10" i is 5.
                var depth = 0;
                int i = 0;
                //根据括号的数量来得出最后一个括号出现的位置
                for (i = 0; i < formala.Length; i++)
                {
                    if (formala[i] == '(') depth++;
                    if (formala[i] == ')') depth--;
                    if (depth == 0) break;
                }

                //判断括号是否以（1000）+10这种格式出现,这样会影响计算
                if (formala.LastIndexOf('+') > 0 && formala.LastIndexOf('+') > i)
                {
                    return UnitCompute(formala.Substring(0, formala.IndexOf('+', i))) + UnitCompute(formala.Substring(formala.IndexOf('+', i) + 1));
                }

                //判断括号是否以（1000）-10这种格式出现,这样会影响计算
                if (formala.LastIndexOf('-') > 0 && formala.LastIndexOf('-') > i)
                {
                    return UnitCompute(formala.Substring(0, formala.IndexOf('-', i))) - UnitCompute(formala.Substring(formala.IndexOf('-', i) + 1));
                }

                //判断括号是否以（1000）*10这种格式出现,这样会影响计算
                if (formala.LastIndexOf('*') > 0 && formala.LastIndexOf('*') > i)
                {
                    // For "(1000)*10" the split at index 6 gives "(1000)" and "10"; the first part
                    // reaches the unwrap rule below and evaluates to 1000, so the result is 10000.
                    return UnitCompute(formala.Substring(0, formala.IndexOf('*', i))) * UnitCompute(formala.Substring(formala.IndexOf('*', i) + 1));
                }

                //判断括号是否以（1000）/10这种格式出现,这样会影响计算
                if (formala.LastIndexOf('/') > 0 && formala.LastIndexOf('/') > i)
                {
                    // Splits on the assumption that '/' sits right after ')': "(1000)/10" takes
                    // "1000" and "10" and returns 100.
                    return UnitCompute(formala.Substring(1, i - 1)) / UnitCompute(formala.Substring(i + 2));
                }

                //最后查看括号是否在最后的位置,如果是的，返回利用去括号的方式计算值
                if (i == formala.Length - 1)
                {
                    // A formula wrapped whole in brackets loses the outer pair and is evaluated
                    // again.
                    return UnitCompute(formala.Substring(1, i - 1));
                }
            }

            //计算有小括号的换算单位，如(1000)*10，(1000)+10
            //因为用的是递归，初步考虑，首先排除第一个字符是括号的原因
            if (formala.IndexOf('(') > 0)
            {
                //判断括号前面是否是加号,例如:1+（V-0.924）*214.16
                if (formala.IndexOf('+') > 0 && formala.IndexOf('+') < formala.IndexOf('('))
                {
                    return UnitCompute(formala.Substring(0, formala.IndexOf('+'))) + UnitCompute(formala.Substring(formala.IndexOf('+') + 1));
                }

                //判断括号前面是否是减号，例如:y-（V-0.924）*214.16
                if (formala.IndexOf('-') > 0 && formala.IndexOf('-') < formala.IndexOf('('))
                {
                    return UnitCompute(formala.Substring(0, formala.IndexOf('-'))) - UnitCompute(formala.Substring(formala.IndexOf('-') + 1));
                }

                //判断括号前面是否是乘号，例如:y*（V-0.924）*214.16
                if (formala.IndexOf('*') > 0 && formala.IndexOf('*') < formala.IndexOf('('))
                {
                    return UnitCompute(formala.Substring(0, formala.IndexOf('*'))) * UnitCompute(formala.Substring(formala.IndexOf('*') + 1));
                }

                //判断括号前面是否是除号，例如:y/（V-0.924）*214.16
                if (formala.IndexOf('/') > 0 && formala.IndexOf('/') < formala.IndexOf('('))
                {
                    return UnitCompute(formala.Substring(0, formala.IndexOf('/'))) / UnitCompute(formala.Substring(formala.IndexOf('/') + 1));
                }
            }


            // Operators are tried in the order +, -, *, /, so the lowest-precedence one splits
            // first and binds loosest: "2*3+4" becomes "2*3" plus "4", giving 10. Requiring an
            // index above 0 leaves a leading sign, as in "-5", to the numeric parse.
            if (formala.IndexOf('+') > 0)
            {
                return UnitCompute(formala.Substring(0, formala.IndexOf('+'))) + UnitCompute(formala.Substring(formala.IndexOf('+') + 1));
            }
            if (formala.IndexOf('-') > 0)
            {
                // Splitting at the last '-' keeps subtraction left-associative: "10-3-2" becomes
                // "10-3" minus "2", giving 5.
                return UnitCompute(formala.Substring(0, formala.LastIndexOf('-'))) - UnitCompute(formala.Substring(formala.LastIndexOf('-') + 1));
            }
            if (formala.IndexOf('*') > 0)
            {
                return UnitCompute(formala.Substring(0, formala.IndexOf('*'))) * UnitCompute(formala.Substring(formala.IndexOf('*') + 1));
            }
            if (formala.IndexOf('/') > 0)
            {
                // Division also splits at the last operator, so "8/4/2" gives 1; a zero divisor
                // throws DivideByZeroException.
                return UnitCompute(formala.Substring(0, formala.LastIndexOf('/'))) / UnitCompute(formala.Substring(formala.LastIndexOf('/') + 1));
            }

            return result;
        }

        //接收服务启动
        public static void StartService(string serviceName)
        {
            // Returns at once if the service is running; otherwise it requests a start and does
            // not wait for Running.
            ServiceController controller = new ServiceController(serviceName);
            if (controller.Status == ServiceControllerStatus.Running) return;
            controller.Start();
        }

        /// <summary>
        /// True when the directory already exists or was created; false if creation throws.
        /// </summary>
        public static bool CreateDirectory(String fileCreateDirectory)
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
    }
}
