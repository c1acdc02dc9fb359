// The start: the host stand-in runs the Wlan mode and prints what the host would show.
// Arguments, handled in order: Tag=Value sets an attribute ("Tag#i=Value" its i-th instance),
// --press Tag presses a button, --waveform FILE answers the file dialog, --measured FILE loads what
// the instrument measured. Then the results, traces and settings panels are printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace Example
{
    /// <summary>
    /// Entry point for the command line. Main turns argument, file and number errors into exit code
    /// 1 with the message on standard error. Run does the work, can be given any writer and returns
    /// the host so its state can be inspected afterwards.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                Run(args, Console.Out);
                return 0;
            }
            catch (Exception exception) when (exception is ArgumentException || exception is IOException || exception is FormatException)
            {
                // Only these three exception types are caught: unknown tags and arguments raise
                // ArgumentException (an out-of-range "#i" included), unreadable files raise
                // IOException, and unparsable numbers raise FormatException. Any other exception
                // still propagates out of Main.
                Console.Error.WriteLine(exception.Message);
                return 1;
            }
        }

        public static WlanHost Run(string[] args, TextWriter output)
        {
            var host = new WlanHost();
            // The measurements are listed before any argument is applied, each with the driver
            // identifier of its enabled attribute.
            output.WriteLine("Supported measurements: " + string.Join(", ", host.Mode.GetSupportedMeasurements()));
            foreach (KeyValuePair<string, int> pair in host.Mode.MeasurementEnabledAttributeIdentifiersByName)
            {
                output.WriteLine($"  {pair.Key}: {pair.Value}");
            }

            // Arguments are applied strictly left to right, so each setting sees the effects of
            // earlier ones, and a --waveform must come before the --press that reads the selected
            // file.
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--press":
                        // The three options take the next argument as their value by advancing i,
                        // so the loop does not treat that value as an argument of its own.
                        host.Press(args[++i]);
                        break;
                    case "--waveform":
                        host.PanelBuilder.SelectedFilePath = args[++i];
                        break;
                    case "--measured":
                        host.LoadMeasured(args[++i]);
                        break;
                    default:
                        // Anything else must be Tag=Value with a non-empty tag. IndexOf gives -1
                        // when there is no '=' and 0 when it comes first, and both are rejected.
                        // Only the first '=' splits, so "A=b=c" sets A to "b=c".
                        int equals = args[i].IndexOf('=');
                        if (equals < 1)
                        {
                            throw new ArgumentException($"Unknown argument {args[i]}.");
                        }
                        host.Set(args[i].Substring(0, equals), args[i].Substring(equals + 1));
                        break;
                }
            }

            // Results are read once, after every argument, and only enabled measurements are
            // printed below.
            host.ReadResults();
            foreach (MeasurementParts parts in host.EnabledMeasurements)
            {
                output.WriteLine($"== {parts.Measurement.Name} results");
                foreach (IResultsTablesGrouping table in parts.Measurement.ResultsTablesGroupings)
                {
                    // Hidden results are skipped, and a table whose results are all hidden prints
                    // no header.
                    var visible = table.Results.Where(result => result.result.Visible).ToList();
                    if (visible.Count > 0)
                    {
                        output.WriteLine($"[{table.Label}]");
                    }
                    foreach ((IDriverAttribute result, string instance) in visible)
                    {
                        // The instance is added in parentheses only when its text is non-empty.
                        output.WriteLine($"  {result.Label}{(instance.Length > 0 ? $" ({instance})" : "")} [{result.Tag}] = {result.FormattedValue} {result.Units}");
                    }
                }
                output.WriteLine($"== {parts.Measurement.Name} traces");
                // Only available traces are fetched, and a non-zero status from the fetch is
                // printed in place of the data.
                foreach (ITrace trace in parts.Traces.Where(trace => trace.Available))
                {
                    output.WriteLine($"{trace.Label} [{trace.ConfigurationKey}]");
                    foreach ((ITraceAttribute attribute, int status) in host.FetchTrace(trace))
                    {
                        output.WriteLine($"  {attribute.Label} [{attribute.Tag}]: " + (status == 0 ? Describe(attribute) : $"status {status}"));
                    }
                }
            }

            output.WriteLine("== Mode settings");
            PrintViewModels(output, host.ModePanel, "  ");
            // Only measurements whose settings panel supports multiple measurements get Tier1 and
            // Tier2; for the others both stay null, so they are skipped here.
            foreach (MeasurementParts parts in host.EnabledMeasurements.Where(parts => parts.Tier1 != null))
            {
                output.WriteLine($"== {parts.Measurement.Name} settings, tier 1");
                PrintViewModels(output, parts.Tier1, "  ");
                foreach ((string name, List<IViewModelAttribute> viewModels) in parts.Tier2)
                {
                    output.WriteLine($"== {name} settings, tier 2");
                    PrintViewModels(output, viewModels, "  ");
                }
            }

            output.WriteLine("== Driver calls");
            // All session calls are printed first, then all driver notifications.
            foreach (string call in host.Session.Calls.Concat(host.Driver.Notifications))
            {
                output.WriteLine("  " + call);
            }
            return host;
        }

        /// <summary>
        /// Prints a panel tree depth first. A view model without an attribute is a group: it is
        /// printed as &lt;Label&gt;, and its children follow indented two more spaces. Any other
        /// view model prints its label, tag, value, visibility and enablement.
        /// </summary>
        private static void PrintViewModels(TextWriter output, IEnumerable<IViewModelAttribute> viewModels, string indent)
        {
            foreach (IViewModelAttribute viewModel in viewModels)
            {
                IDriverAttribute attribute = viewModel.Attribute;
                if (attribute == null)
                {
                    output.WriteLine($"{indent}<{viewModel.Label}>");
                    PrintViewModels(output, viewModel.Children, indent + "  ");
                    continue;
                }
                // A button has no value to show, so an ActionAttribute prints "(button)" in place
                // of a formatted value.
                string value = attribute is ActionAttribute ? "(button)" : "= " + attribute.FormattedValue;
                output.WriteLine($"{indent}{attribute.Label} [{attribute.Tag}] {value} ({(attribute.Visible ? "visible" : "hidden")}, {(attribute.Enabled ? "enabled" : "disabled")})");
            }
        }

        /// <summary>
        /// Summarizes a fetched trace attribute by the runtime type of its data, as one text per
        /// plot, and pairs the plots with legend labels by position.
        /// </summary>
        private static string Describe(ITraceAttribute attribute)
        {
            IEnumerable<string> plots;
            // Cases are tried from top to bottom, so a single waveform matches before the
            // collection cases. Null or an unlisted type falls through to "no data".
            switch (attribute.Data)
            {
                case AnalogWaveform<float> waveform:
                    plots = new[] { FirstValues(waveform.Samples) };
                    break;
                case AnalogWaveform<float>[] waveforms:
                    plots = waveforms.Select(waveform => FirstValues(waveform.Samples));
                    break;
                case IEnumerable<GenericWaveform<ComplexSingle>> constellations:
                    plots = constellations.Select(constellation => FirstValues(constellation.Samples));
                    break;
                case PointWaveform waveform:
                    // A point waveform is shown as (x, y) pairs, and Zip stops at the shorter of X
                    // and Y.
                    plots = new[] { FirstValues(waveform.X.Zip(waveform.Y, (x, y) => $"({x}, {y})")) };
                    break;
                case IEnumerable<PointWaveform> waveforms:
                    plots = waveforms.Select(waveform => FirstValues(waveform.X.Zip(waveform.Y, (x, y) => $"({x}, {y})")));
                    break;
                case Spectrum<float> spectrum:
                    plots = new[] { FirstValues(spectrum.Data) };
                    break;
                default:
                    plots = new[] { "no data" };
                    break;
            }
            var labels = attribute.PlotLegendLabels.ToList();
            // Extra labels are ignored and extra plots print without a label. For example, two
            // plots with one label L give "L: a b; c d".
            return string.Join("; ", plots.Select((plot, index) => index < labels.Count ? $"{labels[index]}: {plot}" : plot));
        }

        /// <summary>
        /// Shows at most five values in the invariant culture and adds " ..." when there are more.
        /// The values 1 to 7 give "1 2 3 4 5 ...".
        /// </summary>
        private static string FirstValues<T>(IEnumerable<T> values)
        {
            var list = values.ToList();
            return string.Join(" ", list.Take(5).Select(value => Convert.ToString(value, CultureInfo.InvariantCulture))) + (list.Count > 5 ? " ..." : "");
        }
    }
}
