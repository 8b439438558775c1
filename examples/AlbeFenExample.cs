using System;
using System.Threading;
using AlbeFen;

namespace Examples
{
    /// <summary>
    /// The host's part of the monitor gateway: starts ZentevikServer and keeps the process running.
    /// Usage: albefen &lt;stationIp&gt; &lt;stationPort&gt; &lt;listenPort&gt;
    /// </summary>
    public static class AlbeFenExample
    {
        public static int Run(string[] args)
        {
            if (args.Length != 3)
            {
                Console.WriteLine("usage: Examples.exe albefen <stationIp> <stationPort> <listenPort>");
                return 1;
            }
            ZentevikServer server = new ZentevikServer();
            server.ListenPortInfoHandler += (address) => Console.WriteLine("listening for monitors on UDP " + address);
            server.StartListen(args[0], int.Parse(args[1]), int.Parse(args[2]));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
