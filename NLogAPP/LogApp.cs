/*
 * Gives callers a shared LogApp through Instance, carrying NLog's class logger and the logger
 * named OperationLog.
 */
using NLog;
using System;

namespace NLogAPP
{
    public class LogApp
    {
        public Logger logger = LogManager.GetCurrentClassLogger();

        public Logger OperationLogger = LogManager.GetLogger("OperationLog");
        /// <summary>
        /// Lazy's default thread-safe mode builds this instance once, even when threads race on the
        /// first Instance read.
        /// </summary>
        private static readonly Lazy<LogApp> _instance = new Lazy<LogApp>(() => new LogApp());
        public static LogApp Instance
        {
            get { return _instance.Value; }
        }

    }
}
