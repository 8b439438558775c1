/*
 * Gives callers one shared, lazily built LogApp whose NLog logger is reached through Instance.
 */
using System;
using NLog;

namespace BRILALIN.Diagnosis
{
    public class LogApp
    {
        private LogApp() {}

        private static readonly Lazy<LogApp> _instance = new Lazy<LogApp>(() => new LogApp());

        public static LogApp Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// NLog names this logger after the declaring class, LogApp.
        /// </summary>
        public NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
