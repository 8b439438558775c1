/*
 * Runs named service methods in another application domain or process: one of the four Init
 * methods picks the mode once, and RemoteExcute then sends each call through an IExcutor. In
 * Domain mode the executor is created lazily inside RemoteDomain by the Exc property. In Process
 * mode an IPC channel is registered and exc is set directly to a remoting proxy for config.url.
 * Arguments and results cross the boundary as JSON strings, and exceptions from the far side are
 * mapped back into local exception types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.AccessControl;
using System.Security.Principal;

namespace ObdaVia
{
    public class CrossDomain
    {
        /// <summary>
        /// Set before any setup work, so after the first Init call of either kind every later Init
        /// call does nothing, even if the first one threw partway.
        /// </summary>
        public static bool Inited { get; private set; } = false;
        public static CrossMode Mode { get; private set; } = CrossMode.Unknown;

        private static AppDomain RemoteDomain { get; set; }

        private static IExcutor exc = null;
        
        /// <summary>
        /// Lazily creates the Excutor inside RemoteDomain and caches it; stays null when no Init
        /// method has run, and in Process mode it just returns the proxy already stored in exc.
        /// </summary>
        private static IExcutor Exc
        {
            get
            {
                if (exc == null && RemoteDomain != null)
                {
                    exc = (IExcutor)RemoteDomain.CreateInstanceAndUnwrap(typeof(Excutor).Assembly.FullName, typeof(Excutor).FullName);
                }

                return exc;
            }
        }

        /// <summary>
        /// 在主线程初始化本地服务,用于跨域调用使用
        /// </summary>
        public static void InitServer(string basePath, string executeFileName, string domainName = "")
        {
            if (!Inited)
            {
                Inited = true;
                Mode = CrossMode.Domain;

                AppDomainSetup ads = new AppDomainSetup();

                // MultiDomain lets assemblies be shared across the domains instead of being loaded
                // separately in each.
                ads.LoaderOptimization = LoaderOptimization.MultiDomain;
                ads.PrivateBinPath = basePath;//指定下级程序集所在的路径
                ads.ApplicationBase = basePath;//指定子程序集所在的路径

                executeFileName = Path.Combine(basePath, executeFileName);
                // For example "Host.exe" under base path "plugins" gives
                // "plugins\Host.exe.config", which is used only if that file exists.
                var configPath = string.Format("{0}.config", executeFileName);
                if (File.Exists(configPath))
                {
                    ads.ConfigurationFile = configPath;
                }

                // A blank domainName gets a 32-character hex GUID with no dashes ("N" format).
                RemoteDomain = AppDomain.CreateDomain(string.IsNullOrWhiteSpace(domainName) ? Guid.NewGuid().ToString("N") : domainName, null, ads);

                // ExecuteAssembly runs the program's entry point inside the new domain and returns
                // only when that entry point returns.
                RemoteDomain.ExecuteAssembly(executeFileName);
            }
        }

        /// <summary>
        /// 在主线程初始化本地服务,用于跨域调用使用
        /// </summary>
        public static void InitServer(dynamic config)
        {
            if (!Inited)
            {
                Inited = true;
                Mode = CrossMode.Process;

                // config is read dynamically and must expose name, portName and objectUri here,
                // and url below; a missing member fails at run time.
                IpcCreateServer<Excutor>(config, WellKnownObjectMode.Singleton, WellKnownSidType.WorldSid);

                // Activator.GetObject only builds a proxy; nothing is contacted until the first
                // call through it.
                exc = (IExcutor)Activator.GetObject(typeof(Excutor), (string)config.url);
            }
        }

        /// <summary>
        /// 在主线程初始化远程访问,用于跨域调用使用
        /// </summary>
        public static void InitClient()
        {
            if (!Inited)
            {
                Inited = true;
                Mode = CrossMode.Domain;

                // Unlike InitServer, this attaches to a domain found by CommonFuncs rather than
                // creating one; Exc still creates the executor in it lazily.
                RemoteDomain = CommonFuncs.GetRemoteAppDomain();
            }
        }

        /// <summary>
        /// 在主线程初始化远程访问,用于跨域调用使用
        /// </summary>
        public static void InitClient(dynamic config)
        {
            if (!Inited)
            {
                Inited = true;
                Mode = CrossMode.Process;

                IpcCreateServer<Excutor>(config, WellKnownObjectMode.Singleton, WellKnownSidType.WorldSid);

                exc = (IExcutor)Activator.GetObject(typeof(Excutor), (string)config.url);
            }
        }

        /// <summary>
        /// 进程间通信支持
        /// </summary>
        /// <param name="config">配置信息</param>
        /// <param name="objectMode">远程服务注册模式</param>
        /// <param name="sids">安全策略列表</param>
        private static IpcServerChannel IpcCreateServer<T>(dynamic config, WellKnownObjectMode objectMode, params WellKnownSidType[] sids) where T : MarshalByRefObject
        {
            var dacl = new DiscretionaryAcl(false, false, 1);
            // Each listed SID gets an Allow entry with access mask -1, meaning every access bit.
            sids?.ToList().ForEach(sid =>
            {
                dacl.AddAccess(AccessControlType.Allow, new SecurityIdentifier(sid, null), -1, InheritanceFlags.None, PropagationFlags.None);
            });
            var secDesc = new CommonSecurityDescriptor(false, false, ControlFlags.GroupDefaulted | ControlFlags.OwnerDefaulted | ControlFlags.DiscretionaryAclPresent, null, null, null, dacl);

            // The binary formatter at TypeFilterLevel.Low limits which types the channel will
            // deserialize.
            var serverProvider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Low };
            var serverChannel = new IpcServerChannel(config.name, config.portName, serverProvider);

            ChannelServices.RegisterChannel(serverChannel, false);
            // In Singleton mode one T instance answers every call made to objectUri.
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(T), config.objectUri, objectMode);

            return serverChannel;
        }

        /// <summary>
        /// 跨Domain调用
        /// </summary>
        public static R RemoteExcute<H, R>(string methodName, params object[] parameters)
        {
            // The public entry always allows one retry after a remoting failure.
            return RemoteExcute<H, R>(methodName, parameters, true);
        }

        private static R RemoteExcute<H, R>(string methodName, object[] parameters, bool retry)
        {
            R ret = default(R);
            try
            {
                // The type is sent by its simple Name, without namespace; with Exc null the call
                // is skipped and default(R) comes back, and a null parameters array is sent as
                // null.
                var json = Exc?.Excute(typeof(H).Name, methodName, parameters?.Select(p => CommonFuncs.GetJson(p)).ToArray());
                if (json != null)
                {
                    // The JSON text returned by the executor is parsed into R; a null reply leaves
                    // default(R).
                    ret = CommonFuncs.ParseJson<R>(json.ToString());
                }
            }
            catch (Exception e)
            {
                if (e is RemotingException)
                {
                    // A RemotingException gets exactly one more attempt with retry false, so a
                    // second failure is rethrown to the caller.
                    if (retry)
                    {
                        ret = RemoteExcute<H, R>(methodName, parameters, false);
                    }
                    else
                    {
                        throw e;
                    }
                }
                else if (e is InnerException)
                {
                    if (ServiceManager.CommonExceptionType != null)
                    {
                        // CommonExceptionType must have a constructor taking one string, or
                        // CreateInstance throws instead.
                        throw (Exception)Activator.CreateInstance(ServiceManager.CommonExceptionType, e.Message);
                    }
                    else
                    {
                        throw new TargetInvocationException(e.Message, null);
                    }
                }
                else
                {
                    throw e;
                }
            }

            return ret;
        }

        /// <summary>
        /// 跨Domain调用
        /// </summary>
        public static void RemoteExcute<H>(string methodName, params object[] parameters)
        {
            // Same flow as the generic-result overload, but any return value is discarded.
            RemoteExcute<H>(methodName, parameters, true);
        }

        private static void RemoteExcute<H>(string methodName, object[] parameters, bool retry)
        {
            try
            {
                Exc?.Excute(typeof(H).Name, methodName, parameters?.Select(p => CommonFuncs.GetJson(p)).ToArray());
            }
            catch (Exception e)
            {
                if (e is RemotingException)
                {
                    if (retry)
                    {
                        RemoteExcute<H>(methodName, parameters, false);
                    }
                    else
                    {
                        throw e;
                    }
                }
                else if (e is InnerException)
                {
                    if (ServiceManager.CommonExceptionType != null)
                    {
                        throw (Exception)Activator.CreateInstance(ServiceManager.CommonExceptionType, e.Message);
                    }
                    else
                    {
                        throw new TargetInvocationException(e.Message, null);
                    }
                }
                else
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// 测试是否有效
        /// </summary>
        public static bool Ping()
        {
            // Reading Exc here may itself create the executor in Domain mode.
            if (Exc == null)
            {
                return false;
            }

            try
            {
                Exc.Ping();
                return true;
            }
            catch
            {
                // Any failure, remoting or otherwise, is reported as false rather than thrown.
                return false;
            }

        }
    }
}
