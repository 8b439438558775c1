using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using SocketCommunication;
using Xunit;

namespace Tests.SocketCommunication
{
    public class ServerSocketTests
    {
        private static Socket Connect(int port)
        {
            var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // The receive timeout makes a wrong expectation throw instead of blocking the test.
            client.ReceiveTimeout = 5000;
            client.Connect("127.0.0.1", port);
            return client;
        }

        private static string Receive(Socket client)
        {
            var buffer = new byte[256];
            int read = client.Receive(buffer);
            return Encoding.ASCII.GetString(buffer, 0, read);
        }

        private static T Next<T>(BlockingCollection<T> events)
        {
            T item;
            Assert.True(events.TryTake(out item, 5000), "no event within 5 s");
            return item;
        }

        /// <summary>
        /// Data from devices arrives on OnSoceketConnect, and disconnects arrive as endpoint
        /// strings. The second argument is the idle timeout in seconds.
        /// </summary>
        private static ServerSocket Listen(int port, int idleSeconds, BlockingCollection<DataInfo> data, BlockingCollection<string> drops)
        {
            var server = new ServerSocket(ServerSocket.ServiceName.BedDataServeice);
            server.OnSoceketConnect += info => data.Add(info);
            server.OnSoceketDisConnect += endPoint => drops.Add(endPoint);
            server.OpenServerListening(port, idleSeconds);
            return server;
        }

        [Fact]
        public void DevicesAreHeardAndAnsweredUnderTheirOwnEndPoint()
        {
            var data = new BlockingCollection<DataInfo>();
            var drops = new BlockingCollection<string>();
            // Each test listens on its own port, so the tests cannot collide.
            var server = Listen(47101, 30, data, drops);
            try
            {
                using (var a = Connect(47101))
                using (var b = Connect(47101))
                {
                    // The server reports each client by the client's local endpoint, and answers
                    // are addressed by that same string.
                    string aEnd = a.LocalEndPoint.ToString(), bEnd = b.LocalEndPoint.ToString();
                    a.Send(Encoding.ASCII.GetBytes("from a"));
                    // The test waits for a's data before b sends, so the order of the two events
                    // is known.
                    var first = Next(data);
                    b.Send(Encoding.ASCII.GetBytes("from b"));
                    var second = Next(data);
                    Assert.Equal(aEnd, first.ClientIP);
                    Assert.Equal("from a", Encoding.ASCII.GetString(first.Original_Buff));
                    Assert.Equal(bEnd, second.ClientIP);
                    Assert.Equal("from b", Encoding.ASCII.GetString(second.Original_Buff));

                    // The answers go out in reverse order, to show they are routed by endpoint,
                    // not by arrival order.
                    server.SendCmdFixIPmachine_SelfConnect(bEnd, "answer b");
                    server.SendCmdFixIPmachine_SelfConnect(aEnd, "answer a");
                    Assert.Equal("answer a", Receive(a));
                    Assert.Equal("answer b", Receive(b));

                    // Stopping one device reports its endpoint, closes only its socket, and leaves
                    // b served.
                    server.StopFixIPmachine(aEnd);
                    Assert.Equal(aEnd, Next(drops));
                    Assert.Equal("", Receive(a));
                    b.Send(Encoding.ASCII.GetBytes("still here"));
                    Assert.Equal(bEnd, Next(data).ClientIP);
                }
            }
            finally
            {
                server.StopAllConnects();
            }
        }

        [Fact]
        public void IdleDeviceIsDropped()
        {
            var data = new BlockingCollection<DataInfo>();
            var drops = new BlockingCollection<string>();
            var server = Listen(47102, 1, data, drops);
            try
            {
                using (var idle = Connect(47102))
                {
                    // No data is sent, so this drop can only come from the 1 s idle timeout.
                    Assert.Equal(idle.LocalEndPoint.ToString(), Next(drops));
                    Assert.Equal("", Receive(idle));
                    string again;
                    // Waiting 1.5 s covers another timeout period, and the connection that was
                    // already dropped must not be reported again.
                    Assert.False(drops.TryTake(out again, 1500), "dropped twice");
                }
            }
            finally
            {
                server.StopAllConnects();
            }
        }

        [Fact]
        public void AnswerToEndPointNotConnectedGoesNowhere()
        {
            var data = new BlockingCollection<DataInfo>();
            var drops = new BlockingCollection<string>();
            var server = Listen(47103, 30, data, drops);
            try
            {
                using (var a = Connect(47103))
                {
                    a.Send(Encoding.ASCII.GetBytes("hello"));
                    string aEnd = Next(data).ClientIP;
                    server.SendCmdFixIPmachine_SelfConnect("127.0.0.1:1", "not for a");
                    server.SendCmdFixIPmachine_SelfConnect(aEnd, "for a");
                    Assert.Equal("for a", Receive(a));
                }
            }
            finally
            {
                server.StopAllConnects();
            }
        }

        [Fact]
        public void DeviceClosingIsReportedOnceAndStopAllReportsNone()
        {
            var data = new BlockingCollection<DataInfo>();
            var drops = new BlockingCollection<string>();
            var server = Listen(47104, 30, data, drops);
            try
            {
                string closedEnd;
                using (var a = Connect(47104))
                {
                    a.Send(Encoding.ASCII.GetBytes("bye"));
                    closedEnd = Next(data).ClientIP;
                }
                // A client-side close is reported once, under the same endpoint its data came
                // from.
                Assert.Equal(closedEnd, Next(drops));

                var b = Connect(47104);
                b.Send(Encoding.ASCII.GetBytes("hi"));
                Next(data);
                // StopAllConnects closes b from the server side but must raise no disconnect
                // event.
                server.StopAllConnects();
                Assert.Equal("", Receive(b));
                b.Close();
                string extra;
                Assert.False(drops.TryTake(out extra, 1500), "unexpected disconnect " + extra);
            }
            finally
            {
                server.StopAllConnects();
            }
        }

        [Fact]
        public void AcceptGoesOnAfterAClientResetsBeforeItIsLookedUp()
        {
            var data = new BlockingCollection<DataInfo>();
            var drops = new BlockingCollection<string>();
            var server = Listen(47106, 30, data, drops);
            // Holding the accept lock keeps the server between Accept and the endpoint lookup.
            object createLock = typeof(ServerSocket).GetField("CreateLock", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            try
            {
                lock (createLock)
                {
                    var reset = Connect(47106);
                    reset.LingerState = new LingerOption(true, 0);
                    reset.Close();
                    // The sleep gives the reset time to arrive before the lock is released and the
                    // server looks up the endpoint.
                    Thread.Sleep(300);
                }
                // The accept loop must still serve the next client after the reset one.
                using (var next = Connect(47106))
                {
                    next.Send(Encoding.ASCII.GetBytes("after"));
                    Assert.Equal("after", Encoding.ASCII.GetString(Next(data).Original_Buff));
                }
            }
            finally
            {
                server.StopAllConnects();
            }
        }

        [Fact]
        public void ResetListensAgainOnTheSamePort()
        {
            var data = new BlockingCollection<DataInfo>();
            var drops = new BlockingCollection<string>();
            var server = Listen(47105, 30, data, drops);
            try
            {
                using (var old = Connect(47105))
                {
                    old.Send(Encoding.ASCII.GetBytes("before"));
                    Next(data);
                    // The reset closes existing connections and must be able to bind the same port
                    // again.
                    server.ResetServerListening(47105);
                    Assert.Equal("", Receive(old));
                }
                using (var fresh = Connect(47105))
                {
                    fresh.Send(Encoding.ASCII.GetBytes("after"));
                    Assert.Equal("after", Encoding.ASCII.GetString(Next(data).Original_Buff));
                }
            }
            finally
            {
                server.StopAllConnects();
            }
        }
    }
}
