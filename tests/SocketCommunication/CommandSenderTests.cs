using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SocketCommunication;
using Xunit;

namespace Tests.SocketCommunication
{
    public class CommandSenderTests
    {
        /// <summary>
        /// The 5 s bound turns a missing event into a test failure instead of a hang.
        /// </summary>
        private static DataInfo Next(BlockingCollection<DataInfo> events)
        {
            DataInfo item;
            Assert.True(events.TryTake(out item, 5000), "no event within 5 s");
            return item;
        }

        private static ServerSocket Sender(BlockingCollection<DataInfo> responses)
        {
            var server = new ServerSocket(ServerSocket.ServiceName.DownDataService);
            // The idle test counts on this one-second timeout.
            server.freeTimeout = 1;
            server.OnCmdResponse += info => responses.Add(info);
            return server;
        }

        /// <summary>
        /// A device on a loopback port that answers each read with "re:" and what it read, on one connection.
        /// </summary>
        private static int Device(int reads)
        {
            // Port 0 lets the system pick a free port, which is read back after Start.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                using (var client = listener.AcceptSocket())
                {
                    // The listener stops after the first accept, so a second connection would be
                    // refused. The two-exchange test therefore proves that one connection carried
                    // both exchanges.
                    listener.Stop();
                    // The timeout ends the device task if the expected reads never arrive.
                    client.ReceiveTimeout = 5000;
                    var buffer = new byte[256];
                    for (int i = 0; i < reads; i++)
                    {
                        int read = client.Receive(buffer);
                        client.Send(Encoding.ASCII.GetBytes("re:" + Encoding.ASCII.GetString(buffer, 0, read)));
                    }
                }
            });
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        [Fact]
        public void TcpCommandAnswerComesOnCmdResponse()
        {
            var responses = new BlockingCollection<DataInfo>();
            int port = Device(1);
            Sender(responses).SendCMDgetData_newConnect("127.0.0.1", port, "status");
            var answer = Next(responses);
            // On success the result code is 0, and ClientIP is the device's "ip:port".
            Assert.Equal(0, answer.ResultCode);
            Assert.Equal("127.0.0.1:" + port, answer.ClientIP);
            Assert.Equal("re:status", Encoding.ASCII.GetString(answer.Original_Buff));
        }

        [Fact]
        public void RefusedConnectionReportsCode1()
        {
            var responses = new BlockingCollection<DataInfo>();
            // Nothing listens on 47110, so the connect is refused. The report still names the
            // endpoint and carries no buffer.
            Sender(responses).SendCMDgetData_newConnect("127.0.0.1", 47110, "status");
            var answer = Next(responses);
            Assert.Equal(1, answer.ResultCode);
            Assert.Null(answer.Original_Buff);
            Assert.Equal("127.0.0.1:47110", answer.ClientIP);
        }

        [Fact]
        public void UdpCommandIsSentAndReported()
        {
            var responses = new BlockingCollection<DataInfo>();
            using (var device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                device.Client.ReceiveTimeout = 5000;
                int port = ((IPEndPoint)device.Client.LocalEndPoint).Port;
                Sender(responses).SendUDPCMDgetData_newConnect("127.0.0.1", port, "status");
                var from = new IPEndPoint(IPAddress.Any, 0);
                // The device decodes with Encoding.Default. For this ASCII text the common
                // encodings agree.
                Assert.Equal("status", Encoding.Default.GetString(device.Receive(ref from)));
                Assert.Equal(0, Next(responses).ResultCode);
            }
        }

        [Fact]
        public void UdpCommandTooLongForADatagramReportsCode1()
        {
            var responses = new BlockingCollection<DataInfo>();
            // 70000 bytes is more than one IPv4 UDP datagram can hold (65,507 bytes of payload).
            // The send fails and reports code 1 before any listener matters.
            Sender(responses).SendUDPCMDgetData_newConnect("127.0.0.1", 47112, new byte[70000]);
            Assert.Equal(1, Next(responses).ResultCode);
        }

        [Fact]
        public void ClientSocketKeepsItsConnectionAcrossExchanges()
        {
            var responses = new BlockingCollection<DataInfo>();
            int port = Device(2);
            var client = new ClientSocket("127.0.0.1", port, 5);
            client.OnSoceketDataReceive += info => responses.Add(info);
            try
            {
                client.DataExchange(Encoding.ASCII.GetBytes("one"));
                var first = Next(responses);
                client.DataExchange(Encoding.ASCII.GetBytes("two"));
                var second = Next(responses);
                Assert.Equal("re:one", Encoding.ASCII.GetString(first.Original_Buff));
                Assert.Equal("re:two", Encoding.ASCII.GetString(second.Original_Buff));
                // DataIndex counts the receptions on this client, starting at 0.
                Assert.Equal(new[] { 0, 1 }, new[] { first.DataIndex, second.DataIndex });
                }
            finally
            {
                client.loopCheck = false;
                client.CloseSelf();
            }
        }

        [Fact]
        public void ClientSocketConnectsAgainAfterThePeerDrops()
        {
            var responses = new BlockingCollection<DataInfo>();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new ClientSocket("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 5);
            client.OnSoceketDataReceive += info => responses.Add(info);
            try
            {
                client.DataExchange(Encoding.ASCII.GetBytes("one"));
                using (var dropped = listener.AcceptSocket())
                {
                    // Zero-second linger makes the close send a reset instead of a normal close.
                    // The client reports the reset as code 1.
                    dropped.LingerState = new LingerOption(true, 0);
                }
                Assert.Equal(1, Next(responses).ResultCode);
                // The listener is still open, so this exchange can only succeed through a new
                // connection.
                client.DataExchange(Encoding.ASCII.GetBytes("two"));
                var accept = listener.AcceptSocketAsync();
                Assert.True(accept.Wait(5000), "no new connection");
                using (var again = accept.Result)
                {
                    var buffer = new byte[16];
                    Assert.Equal("two", Encoding.ASCII.GetString(buffer, 0, again.Receive(buffer)));
                }
            }
            finally
            {
                listener.Stop();
                client.loopCheck = false;
                client.CloseSelf();
            }
        }

        [Fact]
        public void ClientSocketHandsOverOneReadAtATime()
        {
            var responses = new BlockingCollection<DataInfo>();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new ClientSocket("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 5);
            // busy counts handlers running at once. overlaps records every time a second handler
            // starts while one is still running.
            int busy = 0, overlaps = 0;
            client.OnSoceketDataReceive += info =>
            {
                if (Interlocked.Increment(ref busy) > 1)
                    Interlocked.Increment(ref overlaps);
                // The handler holds on for 1 s, so "b" arrives while "a" is still being handled.
                Thread.Sleep(1000);
                Interlocked.Decrement(ref busy);
                responses.Add(info);
            };
            try
            {
                client.DataExchange(Encoding.ASCII.GetBytes("one"));
                client.DataExchange(Encoding.ASCII.GetBytes("two"));
                using (var device = listener.AcceptSocket())
                {
                    device.Send(Encoding.ASCII.GetBytes("a"));
                    // The gap keeps "a" and "b" in separate reads instead of one combined read.
                    Thread.Sleep(100);
                    device.Send(Encoding.ASCII.GetBytes("b"));
                    Assert.Equal("a", Encoding.ASCII.GetString(Next(responses).Original_Buff));
                    Assert.Equal("b", Encoding.ASCII.GetString(Next(responses).Original_Buff));
                    Assert.Equal(0, overlaps);
                }
            }
            finally
            {
                listener.Stop();
                client.loopCheck = false;
                client.CloseSelf();
            }
        }

        [Fact]
        public void IdleTimeoutClosesThatConnectionNotAnotherToTheSameDevice()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var server = Sender(new BlockingCollection<DataInfo>());
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Both connections go to the same device address and port. Only the idle one may be
            // closed by the timeout.
            server.SendCMDgetData_newConnect("127.0.0.1", port, "busy");
            using (var busy = listener.AcceptSocket())
            {
                server.SendCMDgetData_newConnect("127.0.0.1", port, "idle");
                using (var idle = listener.AcceptSocket())
                {
                    idle.ReceiveTimeout = 5000;
                    // The first connection gets data every 300 ms; the second one times out after 1 s.
                    for (int i = 0; i < 10; i++)
                    {
                        // Each send keeps the busy connection active. Ten sends 300 ms apart span
                        // 3 s, three times the timeout.
                        busy.Send(Encoding.ASCII.GetBytes("data"));
                        Thread.Sleep(300);
                    }
                    var buffer = new byte[16];
                    Assert.Equal("idle", Encoding.ASCII.GetString(buffer, 0, idle.Receive(buffer)));
                    // A zero-byte read means the server closed the idle connection after sending
                    // its command.
                    Assert.Equal(0, idle.Receive(buffer));
                }
            }
            listener.Stop();
        }
    }
}
