/*
 * Starts the example program as a separate process and checks its standard output to show that a
 * child application domain inside it reached the host domain's service. The test expects a ping,
 * an admit that succeeds, and a service failure that comes back as the registered common exception
 * type. StartExample is also used by the cross-process fixture, which needs the child's standard
 * input as well.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Tests.ObdaVia
{
    public class CrossDomainTests
    {
        /// <summary>Runs the example program, which is the host here, with the given job.</summary>
        internal static Process StartExample(string job, bool input = false)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Examples.exe");
            // The program runs under mono with the quoted executable path, the word obdavia and
            // the job as arguments. Standard output and standard error are redirected, so the
            // caller must read them, and standard input is redirected only when input is true.
            var info = new ProcessStartInfo("mono", $"\"{exe}\" obdavia {job}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = input
            };
            return Process.Start(info);
        }

        [Fact]
        public async Task ChildDomainCallsTheHostDomainsService()
        {
            using (var host = StartExample("domain"))
            {
                // Output is read on its own long-running task that starts before the wait, so a
                // full pipe cannot block the child. After a kill, ReadToEnd still returns because
                // the pipe closes.
                var reading = Task.Factory.StartNew(() => host.StandardOutput.ReadToEnd(), TaskCreationOptions.LongRunning);
                if (!host.WaitForExit(30000))
                {
                    host.Kill();
                }
                var output = await reading;
                Assert.Equal(0, host.ExitCode);
                Assert.Contains($"domain: ping True, served by Examples.exe (process {host.Id})", output);
                Assert.Contains("domain: admitted Berta to bed 5, Monitoring since 08:30", output);
                Assert.Contains("domain: StationException: bed 5 is free", output);
            }
        }
    }
}
