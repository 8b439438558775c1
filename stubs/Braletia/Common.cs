// Stand-in for the print engine's common library (Braletia.Common, Braletia.Common.Toolkit), a separate library of
// the maker that is not in this code: only what Braletia.PrintExe calls.
using System;
using System.Collections.Generic;
using System.IO;
using NLog;

namespace Braletia.Common
{
    public class FileLog
    {
        private static readonly Lazy<FileLog> _instance = new Lazy<FileLog>(() => new FileLog());

        private readonly Logger logger = LogManager.GetLogger("FileLog");

        public static FileLog Instance
        {
            get { return _instance.Value; }
        }

        public void Error(string message)
        {
            logger.Error(message);
        }

        public void Error(Exception ex)
        {
            logger.Error(ex);
        }
    }

    public static class CommonFunc
    {
        /// <summary>
        /// Reads Language/&lt;cultureName&gt;.txt beside the program, one "key=text" a line; without that file the
        /// table is empty.
        /// </summary>
        public static Dictionary<string, string> LoadLanguage(string cultureName)
        {
            var table = new Dictionary<string, string>();
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", cultureName + ".txt");
            if (File.Exists(path))
            {
                foreach (var line in File.ReadAllLines(path))
                {
                    int split = line.IndexOf('=');
                    if (split > 0)
                    {
                        table[line.Substring(0, split)] = line.Substring(split + 1);
                    }
                }
            }
            return table;
        }
    }
}

namespace Braletia.Common.Toolkit
{
    public static class BraletiaTool
    {
        public static Dictionary<string, string> Language { get; private set; } = new Dictionary<string, string>();

        public static void SetLanguage(Dictionary<string, string> language)
        {
            Language = language;
        }
    }
}
