/*
 * Tests the transmit power measurement through Program.Run. It checks that the mode lists the
 * measurement, that results and the power trace print, that AllTracesEnabled controls whether the
 * trace is available, that the settings panel shows attribute states, and that results hide while
 * the measurement is off. Every test reads the same measured file, which Measured rewrites each
 * time.
 */
using System.IO;
using System.Linq;
using Example;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace Tests
{
    public class TxPTests
    {
        private static string Measured()
        {
            // The relative path resolves against the working directory. Each call overwrites the
            // file with the same three lines.
            string path = "txp-measured.txt";
            File.WriteAllLines(path, new[]
            {
                "TxP_Results_AveragePowerMean = -10.5",
                "TxP_Results_PeakPowerMaximum = -2.25",
                "TxP_Trace_PowerTrace = -12, -11.5, -10",
            });
            return path;
        }

        /// <summary>
        /// Picks the transmit power measurement by name and expects it to have exactly one trace.
        /// </summary>
        private static ITrace PowerTrace(WlanHost host) =>
            host.Measurements.Single(parts => parts.Measurement.Name == "Transmit Power").Traces.Single();

        [Fact]
        public void TheHostOffersTransmitPowerAndPrintsItsResults()
        {
            var output = new StringWriter();
            WlanHost host = Program.Run(new[] { "TxP_MeasurementEnabled=True", "--measured", Measured() }, output);

            Assert.Contains("Transmit Power", host.Mode.GetSupportedMeasurements());
            // The results carry the DecibelMilliwatts unit label.
            Assert.Contains("Average Power Mean [TxP_Results_AveragePowerMean] = -10.5 DecibelMilliwatts", output.ToString());
            Assert.Contains("Peak Power Maximum [TxP_Results_PeakPowerMaximum] = -2.25 DecibelMilliwatts", output.ToString());
        }

        [Fact]
        public void ThePowerTraceIsFetchedWhileAllTracesAreOn()
        {
            var output = new StringWriter();
            WlanHost host = Program.Run(new[] { "TxP_MeasurementEnabled=True", "--measured", Measured() }, output);
            // The only difference from the first run is AllTracesEnabled=False, so any change in
            // trace availability comes from that switch.
            WlanHost tracesOff = Program.Run(new[] { "TxP_MeasurementEnabled=True", "TxP_AllTracesEnabled=False", "--measured", Measured() }, new StringWriter());

            Assert.Contains("Power vs Time [TxP_Trace_PowerTrace]: -12 -11.5 -10", output.ToString());
            Assert.True(PowerTrace(host).Available);
            Assert.False(PowerTrace(tracesOff).Available);
        }

        [Fact]
        public void TheSettingsPanelShowsEachAttributeState()
        {
            var output = new StringWriter();
            Program.Run(new[] { "TxP_MeasurementEnabled=True", "TxP_Averaging_Count=4" }, output);

            Assert.Contains("== Transmit Power settings, tier 1", output.ToString());
            Assert.Contains("Averaging Count [TxP_Averaging_Count] = 4 (visible, enabled)", output.ToString());
            // Burst detection is off by default and still shown as visible and editable.
            Assert.Contains("Burst Detection Enabled [TxP_BurstDetectionEnabled] = False (visible, enabled)", output.ToString());
        }

        [Fact]
        public void ResultsAreHiddenWhileTheMeasurementIsOff()
        {
            // Measured data is supplied but the measurement is never enabled, so the result
            // attribute stays hidden.
            WlanHost host = Program.Run(new[] { "--measured", Measured() }, new StringWriter());

            Assert.False(host.Find("TxP_Results_AveragePowerMean").Single().Visible);
        }
    }
}
