/*
 * Covers the spectral emission mask measurement: the printed status, carrier and per-offset
 * results, the spectrum and composite mask traces, and how the mask type and the auto switches
 * drive the panel and what reaches the driver session. Run and Measured match the helpers of the
 * other test classes. The two constants locate one relative limit value in the session.
 */
using System.IO;
using System.Linq;
using Example;
using Xunit;

namespace Tests
{
    public class SemTests
    {
        /// <summary>
        /// This selector addresses offset 0 of segment 0 of signal 0, where the relative limit
        /// start is kept under RelativeLimitStartIdentifier.
        /// </summary>
        private const string OffsetSelector = "WLANSignal::0/WLANSegment::0/SEMOffset::0";
        private const int RelativeLimitStartIdentifier = 10506250;

        private static string Run(params string[] args)
        {
            var output = new StringWriter();
            Program.Run(args, output);
            return output.ToString();
        }

        private static string Measured(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void MeasuringPrintsStatusCarrierAndEachOffsetOfBothSides()
        {
            // Lower and upper offsets are separate tags. The "#1" and "#0" suffixes choose which
            // offset index each value belongs to.
            string output = Run("SEM_MeasurementEnabled=True", "--measured", Measured(
                "SEM_Results_MeasurementStatus = Pass",
                "SEM_Results_Carrier_AbsoluteIntegratedPower = -10.5",
                "SEM_Results_Offset_NumberofOffsets = 2",
                "SEM_Results_LowerOffset_Margin#1 = -8",
                "SEM_Results_UpperOffset_Margin#0 = -7.5"));

            Assert.Contains("Measurement Status [SEM_Results_MeasurementStatus] = Pass", output);
            Assert.Contains("Carrier Absolute Integrated Power [SEM_Results_Carrier_AbsoluteIntegratedPower] = -10.5", output);
            Assert.Contains("Lower Offset Margin (Offset Index 1) [SEM_Results_LowerOffset_Margin] = -8", output);
            Assert.Contains("Upper Offset Margin (Offset Index 0) [SEM_Results_UpperOffset_Margin] = -7.5", output);
        }

        [Fact]
        public void TheSpectrumAndTheCompositeMaskAreFetchedTogether()
        {
            string output = Run("SEM_MeasurementEnabled=True", "--measured", Measured(
                "SEM_Trace_Spectrum = -80, -20, -80",
                "SEM_Trace_CompositeMask = -50, 0, -50"));

            // Both traces print as one group under the SEMTrace heading, spectrum first and then
            // mask. CRLF is normalized so the expected newlines match.
            Assert.Contains("Spectral Emission Mask [SEMTrace]\n  Spectrum [SEM_Trace_Spectrum]: -80 -20 -80\n  SEM Mask [SEM_Trace_CompositeMask]: -50 0 -50", output.Replace("\r\n", "\n"));
        }

        [Fact]
        public void ACustomMaskMakesTheRelativeLimitsEditableAndConfiguresThem()
        {
            // With a custom mask, the relative limit start becomes editable and is written to the
            // session at its default of 0.0.
            WlanHost host = Program.Run(new[] { "SEM_MaskType=Custom" }, new StringWriter());

            Assert.True(host.Find("SEM_Offset_RelativeLimit_Start").Single().Enabled);
            Assert.True(host.Session.TryGetAttribute(OffsetSelector, RelativeLimitStartIdentifier, out object value));
            Assert.Equal(0.0, value);
        }

        [Fact]
        public void AStandardMaskKeepsTheRelativeLimitsDisabledAndUnconfigured()
        {
            // With a standard mask, the relative limit start stays disabled and nothing is stored
            // under that selector and identifier.
            WlanHost host = Program.Run(new[] { "SEM_MaskType=Standard" }, new StringWriter());

            Assert.False(host.Find("SEM_Offset_RelativeLimit_Start").Single().Enabled);
            Assert.False(host.Session.TryGetAttribute(OffsetSelector, RelativeLimitStartIdentifier, out _));
        }

        [Fact]
        public void ThePanelShowsEachOffsetAndSpanAndSweepTimeFollowTheirAutoSwitches()
        {
            // Two offsets give two relative limit groups. Turning off automatic span makes the
            // span editable, while the sweep time keeps its auto switch and stays disabled.
            string output = Run("SEM_MeasurementEnabled=True", "SEM_Offset_NumberofOffsets=2", "SEM_Span_Auto=False");

            Assert.Contains("<Offset Index 1>", output);
            Assert.Equal(2, output.Split("Relative Limit Start [SEM_Offset_RelativeLimit_Start]").Length - 1);
            Assert.Contains("Span [SEM_Span_Span] = 6.6E+07 (visible, enabled)", output);
            Assert.Contains("Sweep Time [SEM_SweepTime_Interval] = 0.001 (visible, disabled)", output);
        }
    }
}
