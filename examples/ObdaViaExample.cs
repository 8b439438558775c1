/*
 * Runs ObdaVia demonstrations chosen by the first argument, or all of them in order when it is
 * absent or matches no job. BedService is the object offered for remote calls. Domain and Peers
 * register it with ServiceManager together with StationException and start CrossDomain as server.
 * Client, reached through the "child" and "peer" jobs in the started domain or process, registers
 * its own copy, initialises CrossDomain as client and calls the other side by service type and
 * method name. Each job's return value is an exit code, and the all-jobs run adds them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using ObdaVia;

namespace Examples
{
    /// <summary>
    /// ObdaVia: JSON, XML to JSON, a SQLite database, the file check, and service calls across
    /// AppDomains (this program runs again as the child domain) and across processes (it starts
    /// itself as the peer). "obdavia" runs all; "obdavia json|xml|db|verify|domain|process" one.
    /// </summary>
    public static class ObdaViaExample
    {
        public enum BedState { Free, Monitoring }

        public class Bed
        {
            public int No { get; set; }
            public string Patient { get; set; }
            public BedState State { get; set; }
            public DateTime Since { get; set; }
            public byte[] Trace { get; set; }
        }

        /// <summary>
        /// Every side registers this as a common exception, and Client catches it by this type
        /// after its second Discharge.
        /// </summary>
        public class StationException : Exception
        {
            public StationException(string message) : base(message) { }
        }

        /// <summary>The service one side offers and the other calls.</summary>
        public class BedService
        {
            /// <summary>
            /// Held per BedService instance, so each side has its own beds; Admit replaces any bed
            /// with the same number.
            /// </summary>
            private readonly Dictionary<int, Bed> beds = new Dictionary<int, Bed>();

            public Bed Admit(int no, string patient)
            {
                beds[no] = new Bed { No = no, Patient = patient, State = BedState.Monitoring, Since = new DateTime(2024, 5, 1, 8, 30, 0), Trace = new byte[] { 120, 135, 142 } };
                return beds[no];
            }

            public void Discharge(int no)
            {
                // Remove returns false for a number not held, so discharging the same bed twice
                // throws.
                if (!beds.Remove(no))
                {
                    throw new StationException($"bed {no} is free");
                }
            }

            public string Host()
            {
                // The domain's friendly name and process id show where a call ran, which differs
                // from the caller when the call crossed a boundary.
                return $"{AppDomain.CurrentDomain.FriendlyName} (process {Process.GetCurrentProcess().Id})";
            }
        }

        public static int Run(string[] args)
        {
            // "child" and "peer" are not typed by a user: Domain names the child domain "obdavia
            // child", which Program splits into arguments, and Start passes "peer".
            var job = args.Length > 0 ? args[0] : "all";
            switch (job)
            {
                case "child": return Client(() => CrossDomain.InitClient());
                case "peer": return Client(() => CrossDomain.InitClient(Ipc("peer", "station")));
                case "json": Json(); return 0;
                case "xml": Xml(); return 0;
                case "db": return Db(args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "obdavia-example.db"));
                case "verify": return Verify();
                case "domain": return Domain();
                case "process": return Peers();
            }
            Json();
            Xml();
            // Json and Xml return nothing, while the other steps' codes are added, so the sum is 0
            // only when each of those returned 0.
            var failed = Db(Path.Combine(Path.GetTempPath(), "obdavia-example.db")) + Verify() + Domain();
            // The process job runs in a fresh copy of the program; its exit code, which is the
            // peer's, is added to the rest.
            using (var process = Start("process", false))
            {
                process.WaitForExit();
                return failed + process.ExitCode;
            }
        }

        private static void Json()
        {
            var json = CommonFuncs.GetJson(new BedService().Admit(3, "Anna"));
            Console.WriteLine("json: " + json);
            var bed = CommonFuncs.ParseJson<Bed>(json);
            Console.WriteLine($"json: back {bed.Patient} {bed.State} {bed.Since:yyyy-MM-dd HH:mm} {bed.Trace.Length} bytes");
            // ParseJsonEx takes the target type at run time; here a JSON string literal is parsed
            // as a BedState.
            Console.WriteLine("json: ParseJsonEx " + CommonFuncs.ParseJsonEx(typeof(BedState), "\"Free\""));
            Console.WriteLine("json: stream " + CommonFuncs.GetJson(new MemoryStream(new byte[] { 1, 2, 3 })));
        }

        private static void Xml()
        {
            var xe = CommonFuncs.GetXE("<m:Monitor xmlns:m=\"urn:fm\" id=\"7\"><Bed>3</Bed><Note>a&#x01;b</Note></m:Monitor>");
            Console.WriteLine("xml: " + CommonFuncs.XmlStringToJson(xe));
        }

        private static int Db(string file)
        {
            // Each run starts from an empty database; File.Delete does nothing when the file does
            // not exist.
            File.Delete(file);
            DB db = null;
            // Short-circuit: the connect is tried only when creation succeeded, and db is assigned
            // only through ConnectSqlite's ref parameter.
            if (!DB.CreatSqliteFile(file) || !DB.ConnectSqlite(file, ref db))
            {
                Console.WriteLine("db: cannot create or open " + file);
                return 1;
            }
            // DB is disposed on leaving the block, also when a query throws.
            using (db)
            {
                db.ExecuteNonQuery("CREATE TABLE Bed (No INTEGER, Patient TEXT)");
                db.ExecuteNonQuery("INSERT INTO Bed VALUES (@no, @patient)", new KeyValuePair<string, object>("@no", 1L), new KeyValuePair<string, object>("@patient", "Anna"));
                // The second row has a NULL patient, so the outputs below show how a null column
                // value comes back.
                db.ExecuteNonQuery("INSERT INTO Bed VALUES (2, NULL)");
                // Table Nurse is never created, so the two IsTableExist calls cover one existing
                // and one missing table.
                Console.WriteLine($"db: {db.ExecuteScalar<long>("SELECT count(*) FROM Bed")} rows, table Bed {db.IsTableExist("Bed")}, table Nurse {db.IsTableExist("Nurse")}");
                Console.WriteLine("db: rows " + CommonFuncs.GetJson(db.GetInsts("SELECT * FROM Bed")));
                Console.WriteLine("db: patients " + string.Join(",", db.ReadToList<string>("SELECT Patient FROM Bed")));
                Console.WriteLine("db: table " + db.GetDataTable("SELECT No FROM Bed").Rows.Count + " rows");
            }
            return 0;
        }

        private static int Verify()
        {
            var error = string.Empty;
            // Verify returns its result and fills error by ref; an empty message leaves a trailing
            // space that TrimEnd removes.
            var ok = FileVerify.Verify(ref error);
            Console.WriteLine($"verify: {ok} {error}".TrimEnd());
            return ok ? 0 : 1;
        }

        /// <summary>This domain offers BedService; the child domain runs this program as "child" and calls it.</summary>
        private static int Domain()
        {
            // Registration comes first so the service is in place before InitServer starts the
            // child, whose calls it answers.
            ServiceManager.AddService(new BedService());
            ServiceManager.RegisterCommonException<StationException>();
            // The last argument becomes the child domain's friendly name; Program splits it into
            // the arguments "obdavia child", which lead to Client.
            CrossDomain.InitServer(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(Assembly.GetEntryAssembly().Location), "obdavia child");
            return 0;
        }

        /// <summary>This process offers BedService and calls the peer's, which it starts; the peer does the same.</summary>
        private static int Peers()
        {
            ServiceManager.AddService(new BedService());
            ServiceManager.RegisterCommonException<StationException>();
            // This side listens on obdavia-station and calls obdavia-peer; the peer's Ipc("peer",
            // "station") is the mirror, so each reaches the other.
            CrossDomain.InitServer(Ipc("station", "peer"));
            // Standard input is redirected so the peer, which reads its input to the end before
            // returning, stays alive until this side closes it.
            using (var peer = Start("peer", true))
            {
                // Polls Ping up to 100 times with 100 ms sleeps, about 10 seconds; the call below
                // is made whether or not a ping succeeded.
                for (var i = 0; i < 100 && !CrossDomain.Ping(); i++)
                {
                    Thread.Sleep(100);
                }
                Console.WriteLine("process: the peer runs in " + CrossDomain.RemoteExcute<BedService, string>("Host"));
                // Closing input ends the peer's ReadToEnd, so it can exit; its exit code becomes
                // this job's result.
                peer.StandardInput.Close();
                peer.WaitForExit();
                return peer.ExitCode;
            }
        }

        private static int Client(Action init)
        {
            ServiceManager.AddService(new BedService());
            ServiceManager.RegisterCommonException<StationException>();
            // init selects the transport: the default for the child domain, or the IPC settings
            // for the peer process.
            init();
            var side = CrossDomain.Mode.ToString().ToLowerInvariant();
            Console.WriteLine($"{side}: ping {CrossDomain.Ping()}, served by {CrossDomain.RemoteExcute<BedService, string>("Host")}");
            var bed = CrossDomain.RemoteExcute<BedService, Bed>("Admit", 5, "Berta");
            Console.WriteLine($"{side}: admitted {bed.Patient} to bed {bed.No}, {bed.State} since {bed.Since:HH:mm}");
            // The first Discharge frees bed 5; the second finds it free, so BedService throws on
            // the serving side and the catch below receives it.
            CrossDomain.RemoteExcute<BedService>("Discharge", 5);
            try
            {
                CrossDomain.RemoteExcute<BedService>("Discharge", 5);
            }
            catch (StationException e)
            {
                Console.WriteLine($"{side}: {e.GetType().Name}: {e.Message}");
            }
            // In a process the client waits for its input to close, keeping its own server up
            // while Peers calls its Host.
            if (CrossDomain.Mode == CrossMode.Process)
            {
                Console.In.ReadToEnd();
            }
            return 0;
        }

        private static object Ipc(string self, string other)
        {
            // self names this side's channel and port, while url points at the other side's
            // BedStation object.
            return new Dyn(new Dictionary<string, object>
            {
                { "name", "obdavia-" + self }, { "portName", "obdavia-" + self }, { "objectUri", "BedStation" },
                { "url", $"ipc://obdavia-{other}/BedStation" }
            });
        }

        /// <summary>Runs this program again as another process.</summary>
        private static Process Start(string job, bool input)
        {
            var exe = Assembly.GetEntryAssembly().Location;
            // Under Mono the program is run through the mono executable with its path as the first
            // argument; otherwise the program file is started directly.
            var mono = Type.GetType("Mono.Runtime") != null;
            // UseShellExecute must be false for standard input to be redirected.
            var info = new ProcessStartInfo(mono ? "mono" : exe, (mono ? $"\"{exe}\" " : "") + "obdavia " + job) { UseShellExecute = false, RedirectStandardInput = input };
            return Process.Start(info);
        }
    }
}
