using System;
using System.Text;
using System.Threading;
using SocketCommunication;

namespace Examples
{
    /// <summary>
    /// "sockets &lt;port&gt; [idle seconds]": a device server that prints what each device sends under its ip:port and
    /// answers it. "sockets send &lt;ip&gt; &lt;port&gt; &lt;text&gt;": sends one command on a new connection and prints the answer.
    /// </summary>
    public static class SocketsExample
    {
        public static int Run(string[] args)
        {
            if (args.Length == 4 && args[0] == "send")
            {
                return Send(args[1], int.Parse(args[2]), args[3]);
            }
            if (args.Length < 1)
            {
                Console.WriteLine("usage: sockets <port> [idle seconds] | sockets send <ip> <port> <text>");
                return 1;
            }
            var server = new ServerSocket(ServerSocket.ServiceName.BedDataServeice);
            server.OnSoceketConnect += info =>
            {
                string text = Encoding.ASCII.GetString(info.Original_Buff);
                Console.WriteLine(info.ClientIP + " sent: " + text.TrimEnd());
                server.SendCmdFixIPmachine_SelfConnect(info.ClientIP, "ACK " + info.ClientIP + " " + info.Original_Buff.Length + " bytes\n");
            };
            server.OnSoceketDisConnect += endPoint => Console.WriteLine(endPoint + " disconnected");
            server.OpenServerListening(int.Parse(args[0]), args.Length > 1 ? int.Parse(args[1]) : server.freeTimeout);
            Console.WriteLine("listening on port " + args[0] + ", idle timeout " + server.freeTimeout + " s; Enter stops");
            if (Console.ReadLine() == null)
            {
                // No console input (run in the background): serve until killed.
                Thread.Sleep(Timeout.Infinite);
            }
            server.StopAllConnects();
            return 0;
        }

        private static int Send(string ip, int port, string text)
        {
            var server = new ServerSocket(ServerSocket.ServiceName.DownDataService);
            var answered = new ManualResetEvent(false);
            int code = -1;
            // The connection is closed once it has been idle this long, and the program can end.
            server.freeTimeout = 2;
            server.OnCmdResponse += info =>
            {
                code = info.ResultCode;
                string data = info.Original_Buff == null ? "(no data)" : Encoding.ASCII.GetString(info.Original_Buff).TrimEnd();
                Console.WriteLine(info.ClientIP + " code " + info.ResultCode + ": " + data);
                answered.Set();
            };
            server.SendCMDgetData_newConnect(ip, port, text + "\n");
            if (!answered.WaitOne(5000))
            {
                Console.WriteLine("no answer within 5 s");
            }
            return code;
        }
    }
}
