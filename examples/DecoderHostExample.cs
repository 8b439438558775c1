/*
 * Accepts TCP connections on the loopback address and gives each its own thread, byte queue and
 * decoder, chosen by the protocol argument, while one background thread prints decoded items.
 * Serve appends received bytes to the connection's DataCarry under its lock and calls DecodeRun,
 * which is handed the shared results carry for its PatientData items. PrintResults waits on that
 * carry's signal and dequeues under the same lock. When the peer closes or the socket fails, Serve
 * decodes once more and calls SetEndDecode before closing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ZenteNia;

namespace Examples
{
    /// <summary>
    /// The host's part of a monitor decoder plug-in: a TCP listener on 127.0.0.1, per connection a
    /// byte queue and the plug-in's DeviceCarry, DecodeRun while connected, and every decoded item
    /// printed as one JSON line. Arguments: protocol, port, then the protocol's own settings.
    /// </summary>
    public static class DecoderHostExample
    {
        /// <summary>
        /// One carry for all connections: every decoder receives a reference to it, so all output
        /// passes through a single queue and lock.
        /// </summary>
        private static readonly DataCarry<Queue<PatientData>> results = new DataCarry<Queue<PatientData>>();

        public static int Run(string[] args)
        {
            int port;
            if (args.Length < 2 || !int.TryParse(args[1], out port))
            {
                Console.WriteLine("usage: decoderhost <protocol> <port> [pleth resp ecg acceptPID]");
                Console.WriteLine("protocols: packet485, packetf14");
                return 1;
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            // Started before the accept loop so items are printed as soon as any connection
            // produces them.
            new Thread(PrintResults) { IsBackground = true }.Start();
            Console.Error.WriteLine("decoding " + args[0] + " on 127.0.0.1:" + port);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                // client is declared inside the loop body, so each lambda captures its own
                // connection.
                new Thread(() => Serve(client, args, port)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Creates the named protocol's decoder for one connection.
        /// </summary>
        private static IDevice CreateDevice(string[] args, string endpoint, ref DataCarry<Queue<PatientData>> results, ref DataCarry<List<byte>> bytes)
        {
            // Protocol names match case-insensitively; any other name returns null, which Serve
            // reports before closing the connection.
            switch (args[0].ToLowerInvariant())
            {
                case "packet485":
                    // Pleth, respiration and ECG samples per frame, and whether patient frames
                    // are taken.
                    return new Packet485.DeviceCarry(ref results, ref bytes, new string[] { endpoint,
                        Arg(args, 2, "60"), Arg(args, 3, "60"), Arg(args, 4, "125"), Arg(args, 5, "true") });
                case "packetf14":
                    return new PacketF14.DeviceCarry(ref results, ref bytes, new object[] { endpoint });
                default:
                    return null;
            }
        }

        private static string Arg(string[] args, int index, string fallback)
        {
            // With only protocol and port given, packet485 gets the fallbacks 60, 60, 125 and
            // "true".
            return args.Length > index ? args[index] : fallback;
        }

        private static void Serve(TcpClient client, string[] args, int port)
        {
            var endpoint = client.Client.RemoteEndPoint.ToString();
            var bytes = new DataCarry<List<byte>>(port);
            // A static readonly field cannot be passed by ref outside a static constructor, so the
            // reference is copied into a local first.
            var queue = results;
            var device = CreateDevice(args, endpoint, ref queue, ref bytes);
            if (device == null)
            {
                Console.Error.WriteLine("unknown protocol " + args[0]);
                client.Close();
                return;
            }
            var buffer = new byte[4096];
            var started = false;
            try
            {
                while (true)
                {
                    // Poll waits up to 100000 microseconds (0.1 s), so DecodeRun still runs about
                    // ten times a second when nothing arrives; Poll also reports readable once the
                    // peer has closed, and Receive then returns 0.
                    if (client.Client.Poll(100000, SelectMode.SelectRead))
                    {
                        int read = client.Client.Receive(buffer);
                        if (read == 0)
                        {
                            break;
                        }
                        // The carry's lock is held while appending, so any code taking the same
                        // lock sees each read whole.
                        lock (bytes.GetLock())
                        {
                            for (int i = 0; i < read; i++)
                            {
                                bytes.CacheNetData.Add(buffer[i]);
                            }
                        }
                        started = true;
                    }
                    // Decoding starts only after the first bytes arrive; until then the loop just
                    // polls.
                    if (started)
                    {
                        device.DecodeRun();
                    }
                }
            }
            catch (SocketException)
            {
            }
            // One more pass over whatever is still queued, before the decoder is told the stream
            // has ended.
            if (started)
            {
                device.DecodeRun();
            }
            device.SetEndDecode();
            client.Close();
        }

        private static void PrintResults()
        {
            var settings = new JsonSerializerSettings();
            // StringEnumConverter writes enum properties such as DataClass and frameStyle by name
            // instead of number.
            settings.Converters.Add(new StringEnumConverter());
            while (true)
            {
                // Each pass waits for the results signal, bounded by the 500 argument, then drains
                // the queue fully, so a missed signal only delays printing until the next pass.
                results.WaitSignal(500);
                while (true)
                {
                    PatientData item;
                    // The lock covers only the count check and dequeue; serialization and printing
                    // happen outside it, so decoders adding items are not held up by console
                    // output.
                    lock (results.GetLock())
                    {
                        if (results.Carry.Count == 0)
                        {
                            break;
                        }
                        item = results.Carry.Dequeue();
                    }
                    Console.WriteLine(JsonConvert.SerializeObject(item, settings));
                }
            }
        }
    }
}
