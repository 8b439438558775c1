/*
 * Holds one lazily created, process-wide pair of NLog loggers: the class logger and the
 * "OperationLog" logger.
 */
using System;
using NLog;

namespace NLogAPP
{
    public class LogApp
    {
        private static readonly Lazy<LogApp> _instance = new Lazy<LogApp>(() => new LogApp());
        public static LogApp Instance => _instance.Value;

        public Logger logger = LogManager.GetCurrentClassLogger();
        public Logger OperationLogger = LogManager.GetLogger("OperationLog");
    }
}
