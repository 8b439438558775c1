/*
 * Configures NLog in code on first use and exposes one shared logger named NLogWriter through the
 * static Instance property. The first read of Instance creates the helper, which replaces
 * LogManager.Configuration with one file target and one rule for Info and above, overwriting any
 * configuration set before.
 */
using System;
using NLog;
using NLog.Config;
using NLog.Targets;
namespace LdapHelpAPI
{
	/// <summary>
	/// 文本日志工具帮助类 (依赖：NLog.4.5.4.0/4.5.6.0)
	/// </summary>
	public class FileLogHelper
	{
		/// <summary>  
		/// 日志实现句柄
		/// </summary>    
		private readonly Logger logApp;

		/// <summary>  
		/// 构造函数，日志的添加在这里完成。  
		/// </summary>    
		private FileLogHelper ()
		{
			//初始化Nlog日志实现类（使用代码实现日志配置）
			LogManager.Configuration = GetCodeNLogConfig ();

			//输出源日志 (本NLog实现名称)
			logApp = LogManager.GetLogger ("NLogWriter");
		}

		/// <summary>
		/// 构建Code Nlog日志实现类
		/// </summary>
		/// <returns>LoggingConfiguration日志句柄</returns>
		LoggingConfiguration GetCodeNLogConfig ()
		{
			//NLog配置构建（使用代码内置方式完成配置，省去了nlog.config配置文件的配置节点方式）
			var nlogConfig = new LoggingConfiguration ();

			//文本文件输出容器（写日志路径、内容、以及选择输出格式等，文件达到一定大小自动存档）
			var fileTarget = new FileTarget ();
			nlogConfig.AddTarget ("ldapfile", fileTarget);
			fileTarget.FileName = "${basedir}/Ldaplogs/${date:format=yyyy-MM}.log";
			fileTarget.Layout = "${date:format=yyyy-MM-dd HH\\:mm\\:ss.fff}|${level}|${stacktrace}|${message}";
			fileTarget.ArchiveFileName = "${basedir}/logs/archives/${date:format=yyyy}.{#}.txt";
			// 10 × 1,024,000 = 10,240,000 bytes; a log file above this size is moved to the
			// archive path.
			fileTarget.ArchiveAboveSize = 1024000 * 10;
			fileTarget.ArchiveNumbering = ArchiveNumberingMode.Sequence;
			fileTarget.ConcurrentWrites = true;
			fileTarget.KeepFileOpen = false;
			// Only one archive file is kept.
			fileTarget.MaxArchiveFiles = 1;

			//logger规则1：将级别为Info及以上的日志写入到“filetarget”里定义的日志文件
			var infloFiterRule = new LoggingRule ("NLogWriter", LogLevel.Info, fileTarget);
			// The rule matches only the logger name NLogWriter, which the constructor requests, so
			// loggers with other names get no output from this configuration.
			nlogConfig.LoggingRules.Add (infloFiterRule);

			return nlogConfig;
		}

		/// <summary>
		/// 获取 静态模式下 实例类的对象（也称缓存）
		/// </summary>
		private static readonly Lazy<FileLogHelper> PInstance = new Lazy<FileLogHelper> (() => {
			return new FileLogHelper ();
		});

		/// <summary>
		/// 日志帮助实现静态类
		/// </summary>
		public static Logger Instance => PInstance.Value.logApp;
	}
}
