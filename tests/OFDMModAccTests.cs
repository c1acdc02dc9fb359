/*
 * Exercises the OFDM modulation accuracy measurement end to end: printed results and traces from a
 * shared measured file, button presses that reach the host's driver session, and settings panel
 * states. Each TestRun runs the program once. Host.Session records driver calls and keeps values
 * under a selector string and an identifier, which DriverValue reads back. Measured is written
 * once for the class and read by several tests.
 */
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using Xunit;

namespace Tests
{
    public class OFDMModAccTests
    {
        /// <summary>
        /// This is the selector under which the tests read signal-level values from the driver
        /// session.
        /// </summary>
        private const string Signal = "WLANSignal::0";

        /// <summary>
        /// A "#1" suffix addresses user index 1. In the constellation line a semicolon separates
        /// data points from pilot points. The two measured users give two per-user trace
        /// attributes.
        /// </summary>
        private static readonly string Measured = TestRun.File(
            "OFDMModAcc_Results_CompositeRMSEVMMean = -35.5",
            "OFDMModAcc_Results_PPDUInfo_PPDUType = 4",
            "OFDMModAcc_Results_PPDUInfo_NumberofUsers = 2",
            "OFDMModAcc_Results_UserStreamRMSEVMMean#1 = -31",
            "OFDMModAcc_Trace_ChainRmsEvmPerSymbolMeanTrace = 1.5, 2.5",
            "OFDMModAcc_Trace_ConstellationTrace = 1, -1, -1, 1; 0.5, 0.5",
            "OFDMModAcc_Trace_UserStreamRmsEvmPerSymbolMeanTrace#1 = 4, 5");

        [Fact]
        public void MeasurePrintsTheResultsOfTheStandardAndMeasuredPPDUTypeInTheFormattersGroups()
        {
            // EVMUnit=Percentage changes the unit label; the later run without it prints Decibels
            // for the same value.
            string ax = new TestRun("Standard=6", "OFDMModAcc_MeasurementEnabled=True", "OFDMModAcc_EVMUnit=Percentage", "--measured", Measured).Output;
            Assert.Contains("[EVM]\n  Composite RMS EVM Mean [OFDMModAcc_Results_CompositeRMSEVMMean] = -35.5 Percentage", ax.Replace("\r", ""));
            Assert.Contains("PPDU Type [OFDMModAcc_Results_PPDUInfo_PPDUType] = MU", ax);
            // The HE-SIG-B symbol count appears here, under Standard=6 with the measured PPDU type
            // shown as MU.
            Assert.Contains("Number of HE-SIG-B Symbols [OFDMModAcc_Results_PPDUInfo_NumberofHESIGBSymbols]", ax);
            Assert.Contains("RMS EVM Mean (User Index 1) [OFDMModAcc_Results_UserStreamRMSEVMMean] = -31 Percentage", ax);
            // No power group is printed because the power measurement is not enabled in this run.
            Assert.DoesNotContain("[Power]", ax);

            // Under Standard=5 with power on, the power results include VHT-SIG-A but not
            // HE-SIG-A, and the HE-SIG-B symbol count is absent although the measured data is the
            // same.
            string acPower = new TestRun("Standard=5", "OFDMModAcc_Power_MeasurementEnabled=True", "--measured", Measured).Output;
            Assert.Contains("Composite RMS EVM Mean [OFDMModAcc_Results_CompositeRMSEVMMean] = -35.5 Decibels", acPower);
            Assert.Contains("VHT-SIG-A Average Power Mean", acPower);
            Assert.DoesNotContain("HE-SIG-A Average Power Mean", acPower);
            Assert.DoesNotContain("Number of HE-SIG-B Symbols", acPower);
        }

        [Fact]
        public void TracesAreFetchedThroughTheDriverAndPerUserTracesFollowTheMeasuredNumberOfUsers()
        {
            var run = new TestRun("Standard=6", "--measured", Measured);
            Assert.Contains("RMS EVM (% Per Symbol Mean) [OFDMModAcc_Trace_ChainRmsEvmPerSymbolMeanTrace]: 1.5 2.5", run.Output);
            Assert.Contains("Constellation [OFDMModAcc_Trace_ConstellationTrace]: Data: (1, -1) (-1, 1); Pilot: (0.5, 0.5)", run.Output);

            // The tag matches one trace attribute per measured user, two here.
            var userTraces = run.Host.Find("OFDMModAcc_Trace_UserStreamRmsEvmPerSymbolMeanTrace").Cast<ITraceAttribute>().ToList();
            Assert.Equal(2, userTraces.Count);
            // The measured file holds a per-user trace only for index 1, so the first attribute's
            // fetch returns nonzero and the second returns zero and carries samples 4 and 5.
            Assert.NotEqual(0, userTraces[0].Fetch(run.Host.Driver, 1));
            Assert.Equal(0, userTraces[1].Fetch(run.Host.Driver, 1));
            Assert.Equal(new[] { 4f, 5f }, ((AnalogWaveform<float>)userTraces[1].Data).Samples);
        }

        [Fact]
        public void SinglePointCalibrationCalibratesOnceThenTheNextConfigurationMeasuresAgain()
        {
            // Pressing the calibrate button leaves a 1 under this identifier for the signal.
            var calibrated = new TestRun("--press", "OFDMModAcc_Calibrate_ActionButton");
            Assert.Equal(1L, calibrated.DriverValue(Signal, 10502246));

            // A setting applied after the press leaves 0 there, so the calibration does not carry
            // over to the next configuration.
            var next = new TestRun("--press", "OFDMModAcc_Calibrate_ActionButton", "OFDMModAcc_Averaging_Count=5");
            Assert.Equal(0L, next.DriverValue(Signal, 10502246));
        }

        [Fact]
        public void LoadChannelsFillsTheSharedArraysWithTheBandsChannels()
        {
            // The 2400 MHz button writes 13 center frequencies into one shared array, and a 20 MHz
            // bandwidth for each into the second array.
            var run = new TestRun("--press", "OFDMModAcc_NoiseCalibrate_2400MChannels_ActionButton");

            double[] centerFrequencies = (double[])run.DriverValue(Signal, 10502272);
            Assert.Equal(13, centerFrequencies.Length);
            // With 5 MHz spacing, 2412 + 12 × 5 = 2472 MHz, which is why the last of the 13
            // entries is 2472e6.
            Assert.Equal(2412e6, centerFrequencies[0]);
            Assert.Equal(2472e6, centerFrequencies[12]);
            Assert.All((double[])run.DriverValue(Signal, 10502273), bandwidth => Assert.Equal(20e6, bandwidth));
        }

        [Fact]
        public void The5GAnd6GChannelListsFollowTheirChannelPlans()
        {
            var run = new TestRun("Standard=6", "--press", "OFDMModAcc_NoiseCalibrate_5000MChannels_ActionButton");
            double[] fiveG = (double[])run.DriverValue(Signal, 10502272);
            // The 5 GHz list has three runs with 20 MHz steps: indices 0–7 (5180 to 5320), 8–19
            // (5500 to 5720) and 20–24 (5745 to 5825). That gives 8 + 12 + 5 = 25 channels.
            Assert.Equal(new[] { 5180e6, 5320e6, 5500e6, 5720e6, 5745e6, 5825e6 }, new[] { fiveG[0], fiveG[7], fiveG[8], fiveG[19], fiveG[20], fiveG[24] });
            Assert.Equal(25, fiveG.Length);

            // A second press on the same host replaces the shared array instead of appending to
            // it.
            run.Host.Press("OFDMModAcc_NoiseCalibrate_6000MChannels_ActionButton");
            double[] sixG = (double[])run.DriverValue(Signal, 10502272);
            // For 6 GHz, (7115 − 5955) / 20 = 58 steps, which gives 59 channels.
            Assert.Equal(59, sixG.Length);
            Assert.Equal(5955e6, sixG[0]);
            Assert.Equal(7115e6, sixG[58]);
        }

        [Fact]
        public void MultiPointCalibrationAndAutoLevelReachTheDriver()
        {
            // Presses run in argument order, so the session records the noise calibration before
            // auto level. The shared LO setting is passed into the calibration call.
            var run = new TestRun("OFDMModAcc_NoiseCompensation_Enabled=True", "OFDMModAcc_NoiseCalibrate_SharedLOConnection=True",
                "--press", "OFDMModAcc_NoiseCalibrate_ActionButton", "--press", "OFDMModAcc_AutoLevel_ActionButton");

            Assert.Equal(new[] { "OFDMModAccNoiseCalibrate(sharedLOConnection: True)", "OFDMModAccAutoLevel()" }, run.Host.Session.Calls);
        }

        [Fact]
        public void AReadableReferenceWaveformIsHandedToTheDriverAndAnUnreadableOneSendsNothing()
        {
            // The "#" line is not counted as a sample. A pair may be separated by a space or by a
            // comma, which gives 2 samples.
            string waveform = TestRun.File("# I Q", "1 0", "0.5, -0.5");
            var run = new TestRun("OFDMModAcc_EVMReferenceDataSymbolMode=1", "--waveform", waveform,
                "--press", "OFDMModAcc_EVMReferenceDataSymbols_LoadReferenceWaveform_ActionButton");
            Assert.Equal(new[] { "OFDMModAccConfigureReferenceWaveform(WLANSignal::0, 2 samples)" }, run.Host.Session.Calls);

            // A line with three numbers makes this file unreadable, and the session then records
            // no call at all.
            var unreadable = new TestRun("OFDMModAcc_EVMReferenceDataSymbolMode=1", "--waveform", TestRun.File("1 0 7"),
                "--press", "OFDMModAcc_EVMReferenceDataSymbols_LoadReferenceWaveform_ActionButton",
                "OFDMModAcc_ReferenceWaveform_FilePath=/no/such/file");
            Assert.Empty(unreadable.Host.Session.Calls);
        }

        [Fact]
        public void SettingsPanelStatesFollowTheirCheckers()
        {
            // Vector averaging shows the time alignment switch. The acquisition length is shown
            // but not editable.
            var run = new TestRun("OFDMModAcc_Averaging_Type=Vector", "OFDMModAcc_IQImpairments_IQImpairmentsPerSubcarrierEnabled=True");
            Assert.Contains("Time Alignment Enabled [OFDMModAcc_VectorAveraging_TimeAlignmentEnabled] = True (visible, enabled)", run.Output);
            Assert.Contains("Acquisition Length [OFDMModAcc_AcquisitionLength] = 0.001 (visible, disabled)", run.Output);
            // The shared LO setting stays hidden in this run, where noise compensation is not
            // turned on.
            Assert.Contains("Shared LO Connection [OFDMModAcc_NoiseCalibrate_SharedLOConnection] = False (hidden, enabled)", run.Output);

            // Under Standard=1 the noise compensation switch is hidden even with the OFDM
            // measurement enabled.
            var dsss = new TestRun("Standard=1", "OFDMModAcc_MeasurementEnabled=True");
            Assert.Contains("Enabled [OFDMModAcc_NoiseCompensation_Enabled] = False (hidden, enabled)", dsss.Output);
        }
    }
}
