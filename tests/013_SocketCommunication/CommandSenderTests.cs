using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SocketCommunication;
using Xunit;

namespace Tests.SocketCommunication
{
    public class CommandSenderTests
    {
        private static DataInfo Next(BlockingCollection<DataInfo> events)
        {
            DataInfo item;
            Assert.True(events.TryTake(out item, 5000), "no event within 5 s");
            return item;
        }

        private static ServerSocket Sender(BlockingCollection<DataInfo> responses)
        {
            var server = new ServerSocket(ServerSocket.ServiceName.DownDataService);
            server.freeTimeout = 1;
            server.OnCmdResponse += info => responses.Add(info);
            return server;
        }

        /// <summary>
        /// A device on a loopback port that answers each read with "re:" and what it read, on one connection.
        /// </summary>
        private static int Device(int reads)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                using (var client = listener.AcceptSocket())
                {
                    listener.Stop();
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
            Assert.Equal(0, answer.ResultCode);
            Assert.Equal("127.0.0.1:" + port, answer.ClientIP);
            Assert.Equal("re:status", Encoding.ASCII.GetString(answer.Original_Buff));
        }

        [Fact]
        public void RefusedConnectionReportsCode1()
        {
            var responses = new BlockingCollection<DataInfo>();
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
                Assert.Equal("status", Encoding.Default.GetString(device.Receive(ref from)));
                Assert.Equal(0, Next(responses).ResultCode);
            }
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
                Assert.Equal(new[] { 0, 1 }, new[] { first.DataIndex, second.DataIndex });
                }
            finally
            {
                client.loopCheck = false;
                client.CloseSelf();
            }
        }
    }
}
