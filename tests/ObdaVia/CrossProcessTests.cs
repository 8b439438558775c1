/*
 * Tests remoting in both directions. This process registers BedService and StationException as the
 * common exception, opens an IPC server, and then starts the example as a peer that calls back
 * into it while also serving calls itself. xUnit creates PeerFixture once for the test class, so
 * every test shares one peer and one server. A background thread copies the peer's output into a
 * locked buffer, and PeerOutput polls that buffer until the StationException line appears. Dispose
 * closes the peer's standard input so that its serving loop ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using ObdaVia;
using Xunit;
using static Examples.ObdaViaExample;

namespace Tests.ObdaVia
{
    /// <summary>
    /// This process offers BedService as "station" and starts the example as its peer, which
    /// calls the station at once and then serves until its input closes.
    /// </summary>
    public class PeerFixture : IDisposable
    {
        /// <summary>
        /// Shared by the reader thread and PeerOutput; every access holds its lock.
        /// </summary>
        private readonly StringBuilder output = new StringBuilder();

        public Process Peer { get; }

        public PeerFixture()
        {
            // The service and the exception type are registered before the server opens and before
            // the peer starts, because the peer calls the station as soon as it runs.
            ServiceManager.AddService(new BedService());
            ServiceManager.RegisterCommonException<StationException>();
            // Names this side's server (port and name obdavia-station, object BedStation) and
            // gives the url of the peer's server, which Ping and RemoteExcute then address.
            CrossDomain.InitServer(new Dyn(new Dictionary<string, object>
            {
                { "name", "obdavia-station" }, { "portName", "obdavia-station" }, { "objectUri", "BedStation" },
                { "url", "ipc://obdavia-peer/BedStation" }
            }));
            // Input is redirected so that Dispose can close it to stop the peer.
            Peer = CrossDomainTests.StartExample("peer", true);
            // The peer's output is read line by line on a background thread, so the peer never
            // stalls on a full pipe and the thread cannot keep the test run alive.
            new Thread(() =>
            {
                string line;
                while ((line = Peer.StandardOutput.ReadLine()) != null)
                {
                    lock (output)
                    {
                        output.AppendLine(line);
                    }
                }
            }) { IsBackground = true }.Start();
            // Waits up to 150 × 100 ms = 15 s for the peer's server to answer. On timeout the loop
            // simply ends, and the Ping assertion in the tests reports the failure.
            for (var i = 0; i < 150 && !CrossDomain.Ping(); i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>What the peer has written once its calls are done (a few seconds at most).</summary>
        public string PeerOutput()
        {
            for (var i = 0; i < 150; i++)
            {
                lock (output)
                {
                    // Each check takes the lock because the reader thread keeps appending. After
                    // 15 s the method returns whatever has arrived, so the failing assertion can
                    // show it.
                    if (output.ToString().Contains("StationException"))
                    {
                        return output.ToString();
                    }
                }
                Thread.Sleep(100);
            }
            lock (output)
            {
                return output.ToString();
            }
        }

        public void Dispose()
        {
            // Closing input ends the peer's serving. The peer is killed only if it has not exited
            // within 5 s.
            Peer.StandardInput.Close();
            if (!Peer.WaitForExit(5000))
            {
                Peer.Kill();
            }
            Peer.Dispose();
        }
    }

    public class CrossProcessTests : IClassFixture<PeerFixture>
    {
        private readonly PeerFixture fixture;

        public CrossProcessTests(PeerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void TwoProcessesCallEachOther()
        {
            Assert.True(CrossDomain.Ping());
            // The peer builds the Host string, so ending with the peer's process id shows that the
            // call crossed processes.
            Assert.EndsWith($"(process {fixture.Peer.Id})", CrossDomain.RemoteExcute<BedService, string>("Host"));
            var bed = CrossDomain.RemoteExcute<BedService, Bed>("Admit", 7, "Clara");
            Assert.Equal(7, bed.No);
            Assert.Equal("Clara", bed.Patient);
            Assert.Equal(BedState.Monitoring, bed.State);
            Assert.Equal(new DateTime(2024, 5, 1, 8, 30, 0), bed.Since);
            CrossDomain.RemoteExcute<BedService>("Discharge", 7);

            var peer = fixture.PeerOutput();
            Assert.Contains($"process: ping True, served by Tests (process {Process.GetCurrentProcess().Id})", peer);
            Assert.Contains("process: admitted Berta to bed 5, Monitoring since 08:30", peer);
            Assert.Contains("process: StationException: bed 5 is free", peer);
        }

        [Fact]
        public void UnknownServiceOrMethodIsRefused()
        {
            // Bed is not a registered service, so the call is expected to fail with
            // ArgumentNullException. An unknown method on a registered service is expected to give
            // NotImplementedException.
            Assert.Throws<ArgumentNullException>(() => CrossDomain.RemoteExcute<Bed, int>("Admit", 1, "Dora"));
            Assert.Throws<NotImplementedException>(() => CrossDomain.RemoteExcute<BedService>("Transfer", 1));
        }

        [Fact]
        public void ServiceAliasedAsItsInterfaceHidesNoOtherService()
        {
            // Waits until the peer has finished its calls before this test changes the shared
            // service registrations.
            fixture.PeerOutput();
            // A service added under the alias IDisposable must not hide a later service that is
            // looked up by its own class name.
            ServiceManager.AddService(new MemoryStream(), "IDisposable");
            ServiceManager.AddService(new StringBuilder());
            Assert.IsType<StringBuilder>(ServiceManager.GetService("StringBuilder").Service);
        }

        [Fact]
        public void ServiceFailureComesBackAsTheCommonException()
        {
            fixture.PeerOutput();
            var e = Assert.Throws<StationException>(() => CrossDomain.RemoteExcute<BedService>("Discharge", 9));
            Assert.Equal("bed 9 is free", e.Message);

            // Without a common exception type, the same failure comes back as
            // TargetInvocationException carrying the same message. The finally block restores the
            // registration, because other tests share the fixture.
            ServiceManager.CommonExceptionType = null;
            try
            {
                var t = Assert.Throws<TargetInvocationException>(() => CrossDomain.RemoteExcute<BedService, int>("Discharge", 9));
                Assert.Equal("bed 9 is free", t.Message);
            }
            finally
            {
                ServiceManager.RegisterCommonException<StationException>();
            }
        }
    }
}
