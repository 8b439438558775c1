using System;
using System.Linq;
using System.Reflection;

namespace Examples
{
    /// <summary>
    /// Runs the example named by the first argument: "contracts" runs ContractsExample.Run(the other arguments).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // A child AppDomain started by ExecuteAssembly gets no arguments: it is named after them.
            if (args.Length == 0 && !AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                args = AppDomain.CurrentDomain.FriendlyName.Split(' ');
            }
            var examples = Assembly.GetExecutingAssembly().GetTypes()
                .Where(t => t.Name.EndsWith("Example") && t.GetMethod("Run") != null)
                .ToList();
            var example = args.Length == 0 ? null : examples.FirstOrDefault(t =>
                string.Equals(t.Name, args[0] + "Example", StringComparison.OrdinalIgnoreCase));
            if (example == null)
            {
                Console.WriteLine("usage: Examples.exe <example> [arguments]");
                Console.WriteLine("examples: " + string.Join(", ", examples.Select(t => t.Name.Substring(0, t.Name.Length - 7).ToLowerInvariant())));
                return 1;
            }
            var result = example.GetMethod("Run").Invoke(null, new object[] { args.Skip(1).ToArray() });
            return result is int code ? code : 0;
        }
    }
}
