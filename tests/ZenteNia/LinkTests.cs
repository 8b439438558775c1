/*
 * Tests the link handshake between DataLinkCarry (server side) and ClientLinkCarry, with LinkBase
 * hand-building packets through MakeResponseData. A host appends received bytes to its received
 * queue under that queue's lock, then calls NetDataProc to parse everything buffered. The link
 * raises handshake answers through InnerDecyptDataHandler, which the caller must encrypt and send,
 * and reports success or failure through LinkStateHandler. Application data lands in the decrypted
 * queue. Whenever another packet follows, the sender increments LinkSendDataIndex after each one.
 * Two tests run over real loopback TCP and the rest feed packets straight into a Host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using ZenteNia;

namespace Tests.ZenteNia
{
    public class LinkTests
    {
        private const string LinkKey = "ZenteNiaLinkKey1";

        /// <summary>
        /// The server side of a link as its host holds it: the bytes it is handed, the answers it sends and the
        /// link states it reports.
        /// </summary>
        private class Host
        {
            /// <summary>
            /// Raw bytes as read from the peer, which NetDataProc consumes.
            /// </summary>
            public DataCarry<List<byte>> Received = new DataCarry<List<byte>>(47300);
            /// <summary>
            /// Decrypted application data that the link places here once the handshake is done.
            /// </summary>
            public DataCarry<List<byte>> Decrypted = new DataCarry<List<byte>>(47300);
            public DataLinkCarry Link;
            /// <summary>
            /// Handshake answers as plain payloads; whoever sends them must first pass each through
            /// EncryptData.
            /// </summary>
            public List<byte[]> Answers = new List<byte[]>();
            public List<bool> States = new List<bool>();

            public Host()
            {
                Link = new DataLinkCarry(ref Received, ref Decrypted, "127.0.0.1", LinkKey);
                Link.InnerDecyptDataHandler += (ip, data) => Answers.Add(data);
                Link.LinkStateHandler += (string ip, ref DataCarry<List<byte>> queue, bool state) => States.Add(state);
            }

            /// <summary>
            /// Takes the same lock as Pump before appending, then parses at once, so answers and
            /// states are ready when Feed returns.
            /// </summary>
            public void Feed(byte[] bytes)
            {
                lock (Received.GetLock())
                {
                    Received.CacheNetData.AddRange(bytes);
                }
                Link.NetDataProc();
            }
        }

        /// <summary>
        /// Reads until the link has put decrypted data in the decrypted queue and returns it as
        /// UTF-8. It returns null if the peer closes first, and throws if the socket's receive
        /// timeout runs out.
        /// </summary>
        private static string Pump(Socket socket, DataCarry<List<byte>> received, DataCarry<List<byte>> decrypted, DataLinkCarry link)
        {
            var buffer = new byte[4096];
            int count;
            while ((count = socket.Receive(buffer)) > 0)
            {
                lock (received.GetLock())
                {
                    received.CacheNetData.AddRange(buffer.Take(count));
                }
                link.NetDataProc();
                if (decrypted.CacheNetData.Count > 0)
                {
                    return Encoding.UTF8.GetString(decrypted.CacheNetData.ToArray());
                }
            }
            return null;
        }

        [Fact]
        public async Task HandshakeThenApplicationDataBothWaysOverTcp()
        {
            // A fixed port, so this test fails if another process holds 47310.
            var listener = new TcpListener(IPAddress.Loopback, 47310);
            listener.Start();
            try
            {
                var states = new List<bool>();
                var server = Task.Run(() =>
                {
                    using (var socket = listener.AcceptSocket())
                    {
                        socket.ReceiveTimeout = 5000;
                        var received = new DataCarry<List<byte>>(47310);
                        var decrypted = new DataCarry<List<byte>>(47310);
                        var link = new DataLinkCarry(ref received, ref decrypted, "client", LinkKey);
                        // The server sends each handshake answer the moment the link produces it,
                        // bumping the send index after each.
                        link.InnerDecyptDataHandler += (ip, data) =>
                        {
                            socket.Send(link.EncryptData(data));
                            link.LinkSendDataIndex++;
                        };
                        link.LinkStateHandler += (string ip, ref DataCarry<List<byte>> queue, bool state) => states.Add(state);
                        string text = Pump(socket, received, decrypted, link);
                        // The reply is encrypted with the flag set to true; the client's Pump must
                        // still decrypt it.
                        socket.Send(link.EncryptData(Encoding.UTF8.GetBytes("pong to " + text), true));
                        return text;
                    }
                });

                using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    socket.ReceiveTimeout = 5000;
                    socket.Connect(IPAddress.Loopback, 47310);
                    var received = new DataCarry<List<byte>>(47310);
                    var decrypted = new DataCarry<List<byte>>(47310);
                    var client = new ClientLinkCarry(ref received, ref decrypted, "server", LinkKey);
                    // InitTSLClient runs the whole handshake over the socket and returns true only
                    // when it succeeds.
                    Assert.True(client.InitTSLClient(socket));
                    socket.Send(client.AES_Encrypt(Encoding.UTF8.GetBytes("ping")));
                    client.LinkSendDataIndex++;

                    Assert.Equal("pong to ping", Pump(socket, received, decrypted, client));
                    // Bounds the wait for the server task to five seconds so a stuck handshake
                    // fails rather than hangs.
                    Assert.Same(server, await Task.WhenAny(server, Task.Delay(5000)));
                    Assert.Equal("ping", await server);
                    // Exactly one state report, a success, reached the server's handler.
                    Assert.Equal(new[] { true }, states);
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public async Task HandshakeTakesAnswersThatArriveInOneRead()
        {
            // Port 0 lets the system pick a free port; the client reads it back from
            // LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var server = Task.Run(() =>
                {
                    using (var socket = listener.AcceptSocket())
                    {
                        var host = new Host();
                        var buffer = new byte[4096];
                        int count;
                        // Every answer produced by one read is encrypted into a single buffer and
                        // sent at once, so the client must take several answers from one Receive.
                        // The loop ends when the client closes its socket.
                        while ((count = socket.Receive(buffer)) > 0)
                        {
                            host.Feed(buffer.Take(count).ToArray());
                            var answers = new List<byte>();
                            foreach (var answer in host.Answers)
                            {
                                answers.AddRange(host.Link.EncryptData(answer));
                                host.Link.LinkSendDataIndex++;
                            }
                            host.Answers.Clear();
                            socket.Send(answers.ToArray());
                        }
                    }
                });

                using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    socket.ReceiveTimeout = 5000;
                    socket.Connect((IPEndPoint)listener.LocalEndpoint);
                    var received = new DataCarry<List<byte>>(47311);
                    var decrypted = new DataCarry<List<byte>>(47311);
                    Assert.True(new ClientLinkCarry(ref received, ref decrypted, "server", LinkKey).InitTSLClient(socket));
                }
                Assert.Same(server, await Task.WhenAny(server, Task.Delay(5000)));
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void AesOnlyHandshakeUsesEachKeyItIsGiven()
        {
            var host = new Host();
            var peer = new LinkBase();
            byte[] clientKey = Encoding.UTF8.GetBytes("0123456789abcdef");

            // The hello payload is 0xA5 XORed with the chosen encryption type, and the host echoes
            // that same byte after Cmd_AnswerHello.
            host.Feed(peer.MakeResponseData(ConstLink.Cmd_SayHello, 1, new byte[] { 0xA5 ^ (byte)LinkBase.EncyptType.AES_128_AES_CBC_128 }));
            peer.LinkSendDataIndex++;
            Assert.Equal(new byte[] { ConstLink.Cmd_AnswerHello, 0xA5 ^ (byte)LinkBase.EncyptType.AES_128_AES_CBC_128 }, host.Answers[0]);

            host.Feed(peer.MakeResponseData(ConstLink.Cmd_AESCipher, 16, new LinkBase().AES_Encrypt(clientKey, Encoding.UTF8.GetBytes(LinkKey))));
            peer.LinkSendDataIndex++;
            // The host's second answer is a command byte followed by the 16-byte key it issues.
            byte[] serverKey = host.Answers[1].Skip(1).ToArray();
            Assert.Equal(16, serverKey.Length);

            // The last packet is built with the server's own key; success shows in one true state
            // and a final answer carrying the client key back.
            host.Feed(peer.MakeResponseData(ConstLink.Cmd_HelloDone, 16, new LinkBase().AES_Encrypt(serverKey, serverKey)));
            Assert.Equal(new[] { true }, host.States);
            Assert.Equal(new[] { ConstLink.Cmd_HelloDone }.Concat(clientKey), host.Answers[2]);
        }

        [Fact]
        public void RsaKeyExchangeLeavesNoKeyFile()
        {
            // The folder where Mono keeps persisted key pairs; the test snapshots it to detect any
            // file the RSA exchange adds.
            string keypairs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "keypairs");
            Func<string[]> files = () => Directory.Exists(keypairs) ? Directory.GetFiles(keypairs) : new string[0];
            var before = files();
            var host = new Host();
            var peer = new LinkBase();

            host.Feed(peer.MakeResponseData(ConstLink.Cmd_SayHello, 1, new byte[] { 0xA5 ^ (byte)LinkBase.EncyptType.RSA_1024_AES_CBC_256 }));
            peer.LinkSendDataIndex++;
            // The peer takes the host's public modulus and exponent after the hello so it can
            // RSA-encrypt the 32-byte key.
            peer.privatekey_Modulus = host.Link.privatekey_Modulus;
            peer.pub_Exponent = host.Link.pub_Exponent;
            host.Feed(peer.MakeResponseData(ConstLink.Cmd_AESCipher, 32, peer.RSAEncrypt(Encoding.UTF8.GetBytes("0123456789abcdef0123456789abcdef"))));

            // Hello answer, key answer and one more answer show the RSA path ran through.
            Assert.Equal(3, host.Answers.Count);
            Assert.Empty(files().Except(before));
        }

        [Fact]
        public void BadChecksumReportsFailedLink()
        {
            var host = new Host();
            byte[] packet = new LinkBase().MakeResponseData(ConstLink.Cmd_SayHello, 1, new byte[] { 0xA5 ^ 1 });
            // Flipping every bit of the final byte must make the host report failure without
            // answering.
            packet[packet.Length - 1] ^= 0xFF;

            host.Feed(packet);

            Assert.Equal(new[] { false }, host.States);
            Assert.Empty(host.Answers);
        }

        [Fact]
        public void ZeroPacketLengthReportsFailedLink()
        {
            var host = new Host();
            byte[] packet = new LinkBase().MakeResponseData(ConstLink.Cmd_SayHello, 1, new byte[] { 0xA5 ^ 1 });
            // Zeroing bytes 3 and 4 of an otherwise valid hello must also end in a failure report.
            packet[3] = packet[4] = 0;

            host.Feed(packet);

            Assert.Equal(new[] { false }, host.States);
        }

        [Fact]
        public void UnknownCommandIsSkippedAndTheLinkGoesOn()
        {
            var host = new Host();
            var peer = new LinkBase();

            // Command 9 gets neither an answer nor a state report, and the later hello is still
            // answered normally.
            host.Feed(peer.MakeResponseData(9, 1, new byte[] { 0 }));
            peer.LinkSendDataIndex++;
            Assert.Empty(host.Answers);

            host.Feed(peer.MakeResponseData(ConstLink.Cmd_SayHello, 1, new byte[] { 0xA5 ^ 1 }));
            Assert.Equal(ConstLink.Cmd_AnswerHello, host.Answers.Single()[0]);
            Assert.Empty(host.States);
        }

        [Fact]
        public void SilencePastTheTimeoutReportsFailedLink()
        {
            var host = new Host();
            host.Feed(new LinkBase().MakeResponseData(ConstLink.Cmd_SayHello, 1, new byte[] { 0xA5 ^ 1 }));
            // A second NetDataProc right after the hello, with no new bytes, reports nothing yet.
            host.Link.NetDataProc();
            Assert.Empty(host.States);

            // After 6.3 seconds of silence the next NetDataProc reports failure, so the timeout
            // lies between zero and 6.3 seconds.
            Thread.Sleep(6300);
            host.Link.NetDataProc();

            Assert.Equal(new[] { false }, host.States);
        }
    }
}
