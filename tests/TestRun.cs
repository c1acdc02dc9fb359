using System.IO;
using Example;

namespace Tests
{
    /// <summary>Runs the start with arguments and keeps what it printed.</summary>
    internal sealed class TestRun
    {
        public TestRun(params string[] args)
        {
            var output = new StringWriter();
            Host = Program.Run(args, output);
            Output = output.ToString();
        }

        public WlanHost Host { get; }

        public string Output { get; }

        /// <summary>A file with the given lines, such as a measured-data or waveform file.</summary>
        public static string File(params string[] lines)
        {
            string path = Path.GetTempFileName();
            System.IO.File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>The value the driver session keeps under the selector and identifier.</summary>
        public object DriverValue(string selectorString, int identifier)
        {
            Host.Session.TryGetAttribute(selectorString, identifier, out object value);
            return value;
        }
    }
}
