/*
 * Serves calls sent by CrossDomain: it finds a registered service by name, converts each JSON
 * argument to the matching parameter type, invokes the method by reflection and returns the result
 * as JSON. Failures from the service are turned into either a message thrown through
 * ToInnerException or a TargetInvocationException carrying only a message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;

namespace ObdaVia
{
    /// <summary>
    /// Deriving from MarshalByRefObject means callers in other domains or processes hold a proxy,
    /// and the work runs where this object was created.
    /// </summary>
    class Excutor : MarshalByRefObject, IExcutor
    {
        public object Excute(string serviceType, string method, params string[] jsonParams)
        {
            var su = ServiceManager.GetService(serviceType);
            if (su == null || string.IsNullOrWhiteSpace(method))
            {
                // Thrown both for an unknown service name and for a blank method name.
                throw new ArgumentNullException("Host");
            }

            if (su.RequestListener != null)
            {
                try
                {
                    // The listener sees the method name and the JSON arguments joined by CRLF; its
                    // errors only go to debug output so they cannot stop the call.
                    su.RequestListener(method, jsonParams != null && jsonParams.Length > 0 ? string.Join("\r\n", jsonParams) : string.Empty);
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.ToString());
                }

            }

            var service = su.Service;

            var type = service.GetType();
            // Lookup is by public name only, so a service with overloads of that name makes
            // GetMethod throw AmbiguousMatchException.
            var target = type.GetMethod(method);
            if (target == null)
            {
                throw new NotImplementedException(method);
            }

            var parameters = target.GetParameters();
            List<object> arguments = null;

            // Arguments are built only when the counts match and are non-zero; for example two
            // parameters and two JSON strings are parsed positionally, otherwise null is passed,
            // which works only for parameterless methods.
            if (parameters != null && parameters.Length > 0 && jsonParams != null && jsonParams.Length > 0 && parameters.Length == jsonParams.Length)
            {
                arguments = new List<object>();
                for (var i = 0; i < jsonParams.Length; i++)
                {
                    arguments.Add(CommonFuncs.ParseJsonEx(parameters[i].ParameterType, jsonParams[i]));
                }
            }

            object value = null;
            try
            {
                value = target.Invoke(service, arguments == null ? null : arguments.ToArray());
            }
            catch (Exception e)
            {
                var msg = string.Empty;

                if (e is RemotingException)
                {
                    throw e;
                }
                else if (ServiceManager.CommonExceptionType?.Equals(e.GetType()) == true)
                {
                    msg = e.Message;
                }
                else
                {
                    if (ServiceManager.CommonExceptionType?.Equals(e.InnerException?.GetType()) == true)
                    {
                        msg = e.InnerException.Message;
                    }
                    else
                    {
                        throw new TargetInvocationException(e.InnerException?.Message ?? e.Message, null);
                    }
                }

                // A blank message falls back to ServiceManager.DefaultExceptionMessage.
                throw (string.IsNullOrWhiteSpace(msg) ? ServiceManager.DefaultExceptionMessage : msg).ToInnerException();
            }

            //支持原生的调用,这里不支持强制类型,强制类型在客户端做
            return CommonFuncs.GetJson(value);
        }

        // 覆盖默认生命周期服务
        public override object InitializeLifetimeService()
        {
            // 永久生存
            return null;
        }

        /// <summary>
        /// Empty on purpose: a call that returns without error proves the proxy and channel work.
        /// </summary>
        public void Ping()
        {

        }
    }
}
