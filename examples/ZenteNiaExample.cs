/*
 * Runs a loopback demonstration of the encrypted link and then of packet splitting. Link starts
 * Serve on a thread, connects a client socket, completes InitTSLClient, sends one encrypted line
 * and waits for the reply. Both sides add received bytes to a DataCarry and call NetDataProc;
 * Receive then takes the plaintext the link leaves in a second carry. Split builds a stream of two
 * framed packets behind two stray bytes, feeds it to a GateWayCarry in two reads and prints the
 * batches kept in the history carry. The exit code is 0 only when the line got a reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ZenteNia;

namespace Examples
{
    /// <summary>
    /// ZenteNia: the host's part of the encrypted link on 127.0.0.1 (a listener feeding DataLinkCarry, a client
    /// through ClientLinkCarry sending a line), then a byte stream cut into packets by a gateway rule.
    /// Arguments: [line] [port] (defaults "hello" and 5520).
    /// </summary>
    public static class ZenteNiaExample
    {
        /// <summary>
        /// Key of the AES-only link modes (16 bytes); the client here asks for RSA-1024 with AES-256.
        /// </summary>
        private const string LinkKey = "ZenteNiaLinkKey1";

        public static int Run(string[] args)
        {
            string line = args.Length > 0 ? args[0] : "hello";
            int port = args.Length > 1 ? int.Parse(args[1]) : 5520;
            bool linked = Link(line, port);
            Split(line);
            return linked ? 0 : 1;
        }

        private static bool Link(string line, int port)
        {
            // The listener is started before the server thread, so the client's Connect succeeds
            // even before AcceptSocket runs, because pending connections wait in the backlog.
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            var server = new Thread(() => Serve(listener, port)) { IsBackground = true };
            server.Start();
            try
            {
                using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    // With a 5000 ms receive timeout, a stalled handshake or reply ends in a
                    // SocketException instead of blocking forever.
                    socket.ReceiveTimeout = 5000;
                    socket.Connect(IPAddress.Loopback, port);
                    // received holds raw socket bytes for the link; decrypted is where Receive
                    // looks for plaintext.
                    var received = new DataCarry<List<byte>>(port);
                    var decrypted = new DataCarry<List<byte>>(port);
                    var client = new ClientLinkCarry(ref received, ref decrypted, "127.0.0.1:" + port, LinkKey);
                    // The line is only sent after the handshake reports success.
                    if (!client.InitTSLClient(socket))
                    {
                        Console.WriteLine("client: handshake failed");
                        return false;
                    }
                    Console.WriteLine("client: handshake done, sending \"" + line + "\"");
                    socket.Send(client.AES_Encrypt(Encoding.UTF8.GetBytes(line)));
                    // Every encrypted send here, on either side, is followed by incrementing
                    // LinkSendDataIndex.
                    client.LinkSendDataIndex++;
                    // Receive accepts the client because ClientLinkCarry converts to
                    // DataLinkCarry.
                    string reply = Receive(socket, received, decrypted, client);
                    Console.WriteLine("client: reply \"" + reply + "\"");
                    // Gives the server thread up to 5 s to finish before the socket is disposed.
                    server.Join(5000);
                    return reply != null;
                }
            }
            catch (SocketException ex)
            {
                Console.WriteLine("client: " + ex.Message);
                return false;
            }
            finally
            {
                // Stopping the listener in finally frees the port whatever the outcome.
                listener.Stop();
            }
        }

        /// <summary>
        /// The listener's side: received bytes go to the link's queue and NetDataProc; the link's answers leave
        /// through InnerDecyptDataHandler, encrypted by EncryptData.
        /// </summary>
        private static void Serve(TcpListener listener, int port)
        {
            try
            {
                using (var socket = listener.AcceptSocket())
                {
                    socket.ReceiveTimeout = 5000;
                    string ip = socket.RemoteEndPoint.ToString();
                    var received = new DataCarry<List<byte>>(port);
                    var decrypted = new DataCarry<List<byte>>(port);
                    var link = new DataLinkCarry(ref received, ref decrypted, ip, LinkKey);
                    // Whatever the link hands to this handler is encrypted and written to the
                    // socket here.
                    link.InnerDecyptDataHandler += (ipInfo, data) =>
                    {
                        socket.Send(link.EncryptData(data));
                        link.LinkSendDataIndex++;
                    };
                    link.LinkStateHandler += (string ipInfo, ref DataCarry<List<byte>> queue, bool state) =>
                        Console.WriteLine("server: link with " + ipInfo + (state ? " established" : " failed"));
                    string text = Receive(socket, received, decrypted, link);
                    Console.WriteLine("server: received \"" + text + "\"");
                    if (text != null)
                    {
                        // The reply holds the character count; EncryptData gets true here, while
                        // the handler above uses the default.
                        socket.Send(link.EncryptData(Encoding.UTF8.GetBytes(text.Length + " characters: " + text), true));
                        link.LinkSendDataIndex++;
                    }
                }
            }
            catch (SocketException ex)
            {
                // Socket errors, including a receive timeout, end the server after printing; the
                // client then gets no reply.
                Console.WriteLine("server: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads until the link has decrypted application data, and returns it as text (null when the peer closes).
        /// </summary>
        private static string Receive(Socket socket, DataCarry<List<byte>> received, DataCarry<List<byte>> decrypted, DataLinkCarry link)
        {
            var buffer = new byte[4096];
            int count;
            // Receive returns 0 when the peer closes, ending the loop with null; a timeout throws
            // instead.
            while ((count = socket.Receive(buffer)) > 0)
            {
                lock (received.GetLock())
                {
                    // Only the first count bytes of the buffer are new; the rest may hold an
                    // earlier read.
                    received.CacheNetData.AddRange(buffer.Take(count));
                }
                // Until the link puts plaintext into decrypted, the loop keeps reading.
                link.NetDataProc();
                lock (decrypted.GetLock())
                {
                    if (decrypted.CacheNetData.Count > 0)
                    {
                        // All plaintext present is returned as one string and cleared, so a later
                        // call starts empty.
                        string text = Encoding.UTF8.GetString(decrypted.CacheNetData.ToArray());
                        decrypted.CacheNetData.Clear();
                        return text;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Two packets (head AA 55, tail 0D 0A) behind two stray bytes, arriving in two reads that split the first
        /// packet's tail.
        /// </summary>
        private static void Split(string line)
        {
            // LeastLength is set to 4, the combined length of head and tail.
            var rule = new GateWayRule { HeadFlag = new byte[] { 0xAA, 0x55 }, TailFlag = new byte[] { 0x0D, 0x0A }, LeastLength = 4 };
            var queue = new DataCarry<List<byte>>(0);
            var history = new DataCarry<List<GateWayData>>();
            var carry = new GateWayCarry(rule, ref queue, "127.0.0.1", ref history);

            // The second stray byte equals the first head byte, so the real head starts one byte
            // later.
            var stream = new List<byte> { 0x01, 0xAA };
            foreach (var text in new[] { line, "second" })
            {
                stream.AddRange(rule.HeadFlag);
                stream.AddRange(Encoding.UTF8.GetBytes(text));
                stream.AddRange(rule.TailFlag);
            }
            // Stray bytes, head, body and one tail byte: for "hello", 2 + 2 + 5 + 1 = 10 bytes, so
            // the first read ends with 0D and 0A opens the second.
            int cut = 2 + rule.HeadFlag.Length + Encoding.UTF8.GetByteCount(line) + 1;
            foreach (var read in new[] { stream.Take(cut).ToArray(), stream.Skip(cut).ToArray() })
            {
                lock (queue.GetLock())
                {
                    queue.CacheNetData.AddRange(read);
                }
                // The batch count printed after the first read shows whether the unfinished packet
                // was held back.
                carry.NetDataProc();
                Console.WriteLine("split: read " + BitConverter.ToString(read) + " -> " + history.Carry.Count + " batch(es)");
            }
            foreach (var batch in history.Carry)
            {
                foreach (var packet in batch.DataBytes)
                {
                    // Packets are stored as Base64 strings and decoded back to bytes here for
                    // printing.
                    Console.WriteLine("split: packet " + BitConverter.ToString(Convert.FromBase64String(packet)));
                }
            }
        }
    }
}
