/*
 * Keeps a process-wide list of service objects, each wrapped in a ServiceUnit with an optional
 * alias and a request listener. AddService keeps one entry per runtime type. Both GetService
 * overloads search in insertion order by alias, then class name, then interface name.
 * AttachRequestListener stores a callback on the unit found.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObdaVia {
    public class ServiceManager {
        /// <summary>
        /// Set together by RegisterCommonException; nothing in this class reads them.
        /// </summary>
        public static Type CommonExceptionType { get; set; }
        public static String DefaultExceptionMessage { get; set; }
        /// <summary>
        /// Order matters: lookups return the first match.
        /// </summary>
        static List<ServiceUnit> services = new List<ServiceUnit>();

        /// <summary>
        /// RequestListener is set by AttachRequestListener but never invoked in this class.
        /// </summary>
        public class ServiceUnit
        {
            public object Service { get; set; }
            public string MirrorTypeName { get; set; }
            public Action<string, string> RequestListener { get; set; }
        }
        /// <summary>
        /// A null service is ignored. Any entry of the same runtime type is removed first, so
        /// registering a second instance of one class replaces the first, moves it to the end and
        /// drops its listener.
        /// </summary>
        public static void AddService<T>( T service, string mirrorTypeName = "") 
        {
            if (service != null)
            {
                // Walks backwards so RemoveAt does not shift entries not yet visited.
                for (int i = services.Count - 1; i > -1; i--)
                {
                    if (services[i].Service.GetType().Equals(service.GetType()))
                    {
                        services.RemoveAt(i);
                    }

                }
                // The alias defaults to empty, which never equals a non-blank requested name, and
                // stays non-null for ToLower in the lookups.
                services.Add(new ServiceUnit() { Service = service, MirrorTypeName = mirrorTypeName });
            }
        }

        public static void RegisterCommonException<E>(string defaultMessage = "") where E :Exception{

            CommonExceptionType = typeof(E);
            DefaultExceptionMessage = defaultMessage;
        }

        /// <summary>
        /// Returns false when no unit matches; a unit holds one listener, so a new one replaces the
        /// old.
        /// </summary>
        public static bool AttachRequestListener<T>( Action<string, string> action) 
        {
            bool attached = false;
            var service = ServiceManager.GetService<T>();
            if (service != null)
            {
                service.RequestListener = action;
                attached = true;
            }
            return attached;
        }

        /// <summary>
        /// Lookup is case-insensitive and the first match in insertion order wins. It tries the
        /// alias first, then the concrete type name, then any interface whose name equals the
        /// requested name.
        /// </summary>
        public static ServiceUnit GetService(string typeName)
        {
            ServiceUnit su = null;
            if (!string.IsNullOrWhiteSpace(typeName) && services.Count > 0)
            {
                foreach (var service in services)
                {
                    if (service.MirrorTypeName.ToLower().Equals(typeName.ToLower()))
                    {
                        su = service;
                        break;
                    }
                    Type ctype = service.Service.GetType();
                    if (ctype.Name.ToLower().Equals(typeName.ToLower()))
                    {
                        su = service;
                        break;
                    }
                    else
                    {
                        var interfaces = ctype.GetInterfaces();
                        // Requesting "IDisposable" returns the first registered service
                        // implementing it.
                        if (interfaces?.Any(i => i.Name.ToLower().Equals(typeName.ToLower())) == true)
                        {
                            su = service;
                            break;
                        }
                    }

                }
            }
            return su;
        }

        /// <summary>
        /// Uses only the simple name of T, so same-named types in different namespaces match the
        /// same entries.
        /// </summary>
        public static ServiceUnit GetService<T>()
        {
            ServiceUnit su = null;
            if (services.Count > 0)
            {
                var typeName = typeof(T).Name;
                foreach (var service in services)
                {
                    if (service.MirrorTypeName.ToLower().Equals(typeName.ToLower())) 
                    {
                        su = service;
                        break;
                    }
                    Type ctype = service.Service.GetType();
                    if (ctype.Name.ToLower().Equals(typeName.ToLower()))
                    {
                        su = service;
                        break;
                    }
                    else
                    {
                        var interfaces = ctype.GetInterfaces();
                        if (interfaces?.Any(i => i.Name.ToLower().Equals(typeName.ToLower())) == true)
                        {
                            su = service;
                            break;
                        }
                    }
                    
                }
            }
            return su;
        }
    }
}
