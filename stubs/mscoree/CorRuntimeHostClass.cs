// Stand-in for the CLR host's COM class (mscoree.CorRuntimeHostClass), which exists on Windows only.
// It walks the application domains of this process that the runtime lets a domain reach: the
// process's first domain and the current one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;

namespace mscoree
{
    internal class CorRuntimeHostClass
    {
        public void EnumDomains(out IntPtr enumHandle)
        {
            var domains = new List<AppDomain>();
            var first = typeof(AppDomain).GetMethod("getRootDomain", BindingFlags.NonPublic | BindingFlags.Static)?.Invoke(null, null) as AppDomain;
            if (first != null && first != AppDomain.CurrentDomain)
            {
                // Another domain's object is used through its proxy, as AppDomain.CreateDomain hands it back.
                var proxy = typeof(RemotingServices).GetMethod("GetDomainProxy", BindingFlags.NonPublic | BindingFlags.Static);
                domains.Add((AppDomain)proxy.Invoke(null, new object[] { first }));
            }
            domains.Add(AppDomain.CurrentDomain);
            enumHandle = GCHandle.ToIntPtr(GCHandle.Alloc(domains.GetEnumerator()));
        }

        public void NextDomain(IntPtr enumHandle, out object appDomain)
        {
            var domains = (IEnumerator)GCHandle.FromIntPtr(enumHandle).Target;
            appDomain = domains.MoveNext() ? domains.Current : null;
        }

        public void CloseEnum(IntPtr enumHandle)
        {
            if (enumHandle != IntPtr.Zero)
            {
                GCHandle.FromIntPtr(enumHandle).Free();
            }
        }
    }
}
