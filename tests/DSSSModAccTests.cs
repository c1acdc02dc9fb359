/*
 * Tests for the DSSS modulation accuracy measurement drive the whole program through Program.Run
 * and then inspect either the printed text or the returned WlanHost. Arguments take the form
 * "Tag=Value", and an optional "--measured" path points to a file of "Tag = value" lines. Each
 * test writes its own temporary measured file, so the tests share no in-memory state.
 */
using System.IO;
using System.Linq;
using Example;
using Xunit;

namespace Tests
{
    public class DSSSModAccTests
    {
        /// <summary>
        /// Writes the lines to a new temporary file and returns its path, which the tests pass
        /// after "--measured".
        /// </summary>
        private static string WriteMeasured(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Runs the program against an in-memory writer and returns only what it printed. The
        /// returned host is dropped, so tests that need the host call Program.Run themselves.
        /// </summary>
        private static string Run(params string[] args)
        {
            var output = new StringWriter();
            Program.Run(args, output);
            return output.ToString();
        }

        [Fact]
        public void MeasurePrintsTheResultsTablesOnlyWhileTheMeasurementIsOn()
        {
            // A "#0" suffix on a tag supplies the value for one index, and the output labels that
            // value "Gate Index 0".
            string measured = WriteMeasured(
                "DSSSModAcc_Results_RMSEVMMean = 2.5",
                "DSSSModAcc_Results_FrequencyErrorMean = 1250",
                "DSSSModAcc_Results_Power_CustomGateAveragePowerMean#0 = -10.5");
            // This is an array so that the second element can later be swapped in place, while the
            // rest of the run stays the same.
            string[] args = { "Standard=1", "DSSSModAcc_MeasurementEnabled=True", "DSSSModAcc_Power_MeasurementEnabled=True", "DSSSModAcc_Power_NumberofCustomGates=1", "--measured", measured };

            string output = Run(args);
            // The group heading must be followed directly by the indented result line, so carriage
            // returns are removed to match on any line ending.
            Assert.Contains("[EVM]\n  RMS EVM Mean [DSSSModAcc_Results_RMSEVMMean] = 2.5 Percentage", output.Replace("\r", ""));
            Assert.Contains("Frequency Error Mean [DSSSModAcc_Results_FrequencyErrorMean] = 1250 Hertz", output);
            Assert.Contains("Average Power Mean (Gate Index 0) [DSSSModAcc_Results_Power_CustomGateAveragePowerMean] = -10.5 Dbm", output);

            // Only the enable switch changes, which shows that this switch alone hides the
            // results.
            args[1] = "DSSSModAcc_MeasurementEnabled=False";
            WlanHost host = Program.Run(args, new StringWriter());
            Assert.False(host.Find("DSSSModAcc_Results_RMSEVMMean").Single().Visible);
        }

        [Fact]
        public void TracesAreFetchedOnlyWhileAllTracesAreEnabled()
        {
            // Constellation values are read in pairs as points, so "1, 0, -1, 0" prints as (1, 0)
            // (-1, 0).
            string measured = WriteMeasured(
                "DSSSModAcc_Trace_ConstellationTrace = 1, 0, -1, 0",
                "DSSSModAcc_Trace_EVMPerChipMeanTrace = 2.1, 2.4, 1.9");
            string[] args = { "DSSSModAcc_MeasurementEnabled=True", "--measured", measured };

            string output = Run(args);
            Assert.Contains("[DSSSModAcc_Trace_ConstellationTrace]: Constellation: (1, 0) (-1, 0)", output);
            Assert.Contains("RMS EVM (% Per Chip Mean) [DSSSModAcc_Trace_EVMPerChipMeanTrace]: 2.1 2.4 1.9", output);

            // The first run never set AllTracesEnabled and still printed traces. This run turns it
            // off explicitly.
            WlanHost host = Program.Run(new[] { "DSSSModAcc_MeasurementEnabled=True", "DSSSModAcc_AllTracesEnabled=False", "--measured", measured }, new StringWriter());
            // Every DSSS trace must report itself unavailable, not just the first one.
            Assert.All(host.Measurements.Single(parts => parts.Measurement.Name == "DSSS Modulation Accuracy").Traces, trace => Assert.False(trace.Available));
        }

        [Fact]
        public void SettingsPanelShowsAcquisitionLengthByItsModeAndOneGateGroupPerGate()
        {
            var output = new StringWriter();
            WlanHost host = Program.Run(new[] { "DSSSModAcc_MeasurementEnabled=True", "DSSSModAcc_Power_NumberofCustomGates=2" }, output);
            // Cutting the output at the tier 2 header keeps the assertions below from matching
            // text printed for tier 1.
            string tier2 = output.ToString().Substring(output.ToString().IndexOf("== DSSS Modulation Accuracy settings, tier 2"));

            // With the automatic acquisition length left at its default, the length is shown but
            // cannot be edited.
            Assert.Contains("Acquisition Length [DSSSModAcc_AcquisitionLength] = 0.001 (visible, disabled)", tier2);
            Assert.Contains("<Gate Index 1>", tier2);
            // Gates are numbered from 0, so a count of 2 gives indices 0 and 1 and no index 2.
            Assert.DoesNotContain("<Gate Index 2>", tier2);
            // Splitting on the tag and subtracting one counts its occurrences: two gates give two
            // stop-time entries.
            Assert.Equal(2, tier2.Split("[DSSSModAcc_Power_CustomGateStopTime]").Length - 1);

            // Setting a value on the host after the run re-evaluates the enabled states, so the
            // length becomes editable.
            host.Set("DSSSModAcc_AutoAcquisitionLength", "False");
            Assert.True(host.Find("DSSSModAcc_AcquisitionLength").Single().Enabled);
        }

        [Fact]
        public void GateResultsAreHiddenWhileThePowerMeasurementIsOff()
        {
            string measured = WriteMeasured("DSSSModAcc_Results_Power_CustomGateAveragePowerMean#0 = -10.5");

            // The power measurement is left off here, although a gate result is in the measured
            // file.
            string output = Run("DSSSModAcc_MeasurementEnabled=True", "DSSSModAcc_Power_NumberofCustomGates=1", "--measured", measured);

            // EVM results still print, which shows that only the gate results are suppressed.
            Assert.Contains("[DSSSModAcc_Results_RMSEVMMean]", output);
            Assert.DoesNotContain("[DSSSModAcc_Results_Power_CustomGateAveragePowerMean]", output);
        }
    }
}
