/*
 * Tests the power ramp measurement's printed results, its rise and fall traces with four plots
 * each, and its settings panel. It then checks how a change of standard switches which
 * measurements are enabled. Every run goes through TestRun, and Enabled reads back a boolean
 * attribute from the resulting host.
 */
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using Xunit;

namespace Tests
{
    public class PowerRampTests
    {
        /// <summary>
        /// Single requires the tag to match exactly one attribute, so this throws for a missing or
        /// repeated tag.
        /// </summary>
        private static bool Enabled(TestRun run, string tag) => ((IBooleanAttribute)run.Host.Find(tag).Single()).CurrentValue;

        [Fact]
        public void MeasurePrintsRiseAndFallTimesAndTracesWithTheirFourPlots()
        {
            // Each trace line holds four semicolon-separated plots, which print in order as Raw,
            // Processed, Threshold and Power Reference.
            string measured = TestRun.File(
                "PowerRamp_Results_RiseTimeMean = 1.5e-7",
                "PowerRamp_Results_FallTimeMean = 2.5e-7",
                "PowerRamp_Rise_Trace = 1, 2; 3, 4; 5, 6; 7, 8",
                "PowerRamp_Fall_Trace = 8, 7; 6, 5; 4, 3; 2, 1");
            string output = new TestRun("Standard=1", "PowerRamp_MeasurementEnabled=True", "--measured", measured).Output;

            // Doubles print in the default .NET format, so 1.5e-7 appears as "1.5E-07".
            Assert.Contains("Rise Time Mean [PowerRamp_Results_RiseTimeMean] = 1.5E-07 Seconds", output);
            Assert.Contains("Fall Time Mean [PowerRamp_Results_FallTimeMean] = 2.5E-07 Seconds", output);
            Assert.Contains("Power Ramp (Rise) [PowerRamp_Rise_Trace]: Raw: 1 2; Processed: 3 4; Threshold: 5 6; Power Reference: 7 8", output);
            Assert.Contains("Power Ramp (Fall) [PowerRamp_Fall_Trace]: Raw: 8 7; Processed: 6 5; Threshold: 4 3; Power Reference: 2 1", output);
        }

        [Fact]
        public void SettingsPanelShowsThePowerRampSettings()
        {
            string output = new TestRun("PowerRamp_MeasurementEnabled=True", "PowerRamp_Averaging_Count=3").Output;

            // The measurement name " Power Ramp" carries a leading space, which is why two spaces
            // follow "==".
            Assert.Contains("==  Power Ramp settings, tier 1", output);
            Assert.Contains("Acquisition Length [PowerRamp_AcquisitionLength] = 0.001 (visible, enabled)", output);
            Assert.Contains("<Averaging>", output);
            Assert.Contains("Averaging Count [PowerRamp_Averaging_Count] = 3 (visible, enabled)", output);
        }

        [Fact]
        public void AStandardChangeSwitchesToTheMeasurementsTheNewStandardSupports()
        {
            // Standard=1 on its own turns DSSS on and OFDM off.
            var dsss = new TestRun("Standard=1");
            Assert.False(Enabled(dsss, "OFDMModAcc_MeasurementEnabled"));
            Assert.True(Enabled(dsss, "DSSSModAcc_MeasurementEnabled"));

            // Settings apply in argument order. The later switch to Standard=4 turns OFDM on and
            // turns off DSSS and the power ramp enabled under Standard=1.
            var ofdm = new TestRun("Standard=1", "PowerRamp_MeasurementEnabled=True", "Standard=4");
            Assert.True(Enabled(ofdm, "OFDMModAcc_MeasurementEnabled"));
            Assert.False(Enabled(ofdm, "DSSSModAcc_MeasurementEnabled"));
            Assert.False(Enabled(ofdm, "PowerRamp_MeasurementEnabled"));

            // OFDM, enabled by hand under Standard=1, stays on after a bandwidth change, and DSSS
            // stays on too. A setting other than the standard does not reapply the per-standard
            // switches.
            var other = new TestRun("Standard=1", "OFDMModAcc_MeasurementEnabled=True", "OFDM_ChannelBandwidth=40e6");
            Assert.True(Enabled(other, "OFDMModAcc_MeasurementEnabled"));
            Assert.True(Enabled(other, "DSSSModAcc_MeasurementEnabled"));
        }
    }
}
