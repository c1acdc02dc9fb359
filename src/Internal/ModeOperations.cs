/*
 * Wraps a driver session in a WLAN wrapper and exposes the mode's calls on it: noise calibration,
 * auto level, reference waveform setup, a computed list of 20 MHz noise-calibration channels, and
 * a set of trace fetches. SetSession must run before any other call, since the wrapper field stays
 * null until then. Every operation except the channel-list computation goes through that wrapper.
 * Each fetch forwards its selector, timeout and output argument unchanged and returns the
 * wrapper's int result. The fetches differ only in the trace tag and the output shape: one analog
 * waveform, an array of them, constellations, point waveforms or a spectrum.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX.Fx45;
using NationalInstruments.RFmx.WlanMX.Fx45;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Internal
{
    /// <summary>
    /// Carries out the WLAN mode operations on the driver session the host hands over. Every fetch
    /// returns the driver's status rather than throwing, and names the trace by its attribute tag.
    /// </summary>
    internal sealed class ModeOperations : IModeOperationsInternal
    {
        /// <summary>
        /// Bandwidth reported for every noise-calibration channel, matching the 20 MHz grid in the
        /// band table.
        /// </summary>
        private const double ChannelBandwidth = 20e6;

        /// <summary>
        /// The 20 MHz channels of each band as (first channel, last channel, channel step, start
        /// frequency); a channel's centre lies 5 MHz times its number above the start frequency.
        /// </summary>
        private static readonly Dictionary<WLANBand, (int first, int last, int step, double startFrequency)[]> _channelsByBand = new Dictionary<WLANBand, (int, int, int, double)[]>
        {
            { WLANBand._2400MHz, new[] { (1, 13, 1, 2407e6) } },
            { WLANBand._5000MHz, new[] { (36, 64, 4, 5000e6), (100, 144, 4, 5000e6), (149, 165, 4, 5000e6) } },
            { WLANBand._6000MHz, new[] { (1, 233, 4, 5950e6) } },
        };

        /// <summary>
        /// Replaced on each SetSession call, so operations use whichever session was set last.
        /// </summary>
        private RFmxWlanMX _wlan;

        /// <summary>
        /// Keeps the attribute info given by the caller and exposes it read-only through the
        /// property below.
        /// </summary>
        public ModeOperations(RFmxEnumAttributeInfo limitedConfigurationChangeAttributeInfo)
        {
            LimitedConfigurationChangeAttributeInfo = limitedConfigurationChangeAttributeInfo;
        }

        /// <summary>
        /// Read-only, set once in the constructor.
        /// </summary>
        public RFmxEnumAttributeInfo LimitedConfigurationChangeAttributeInfo { get; }

        /// <summary>
        /// Builds a new WLAN wrapper over the given instrument session; any earlier wrapper is
        /// dropped, not reused.
        /// </summary>
        public void SetSession(RFmxInstrMX session)
        {
            _wlan = new RFmxWlanMX(session);
        }

        /// <summary>
        /// These calls pass straight to the wrapper with no checks or state changes of their own.
        /// </summary>
        public void OFDMModAccNoiseCalibrate(bool sharedLOConnection) => _wlan.OFDMModAccNoiseCalibrate(sharedLOConnection);

        public void PerformOFDMModAccAutoLevel() => _wlan.OFDMModAccAutoLevel();

        public void ConfigureReferenceWaveformForOFDMModAcc(string selectorString, ComplexWaveform<ComplexSingle> referenceWaveform) => _wlan.OFDMModAccConfigureReferenceWaveform(selectorString, referenceWaveform);

        /// <summary>
        /// Expands each (first, last, step, start) range into (last - first) / step + 1 channels
        /// whose centre is start + 5 MHz × channel. The 2.4 GHz band gives 13 centres from 2412 to
        /// 2472 MHz. The 5 GHz band gives 8 + 12 + 5 = 25 centres from 5180 MHz through 5825 MHz.
        /// The 6 GHz band gives 59 centres from 5955 to 7115 MHz. A band missing from the table
        /// throws KeyNotFoundException, and both incoming arrays are overwritten, not read.
        /// </summary>
        public void GetOFDMModAccNoiseCalibrateChannelList(WLANBand wlanBand, ref double[] centerFrequencyArray, ref double[] channelBandwidthArray)
        {
            // Integer division drops any remainder, so a range whose span is not a multiple of its
            // step stops at the last channel the step reaches. Ranges are concatenated in table
            // order, so centres stay ascending within a band.
            centerFrequencyArray = _channelsByBand[wlanBand]
                .SelectMany(range => Enumerable.Range(0, (range.last - range.first) / range.step + 1).Select(index => range.startFrequency + 5e6 * (range.first + index * range.step)))
                .ToArray();
            // One 20 MHz entry per centre frequency, so both arrays always have the same length.
            channelBandwidthArray = Enumerable.Repeat(ChannelBandwidth, centerFrequencyArray.Length).ToArray();
        }

        /// <summary>
        /// Constellation fetches take an array of selectors and hand back a sequence of complex
        /// waveforms through the out argument.
        /// </summary>
        public int FetchDSSSModAccConstellationTrace(string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> dsssModAccConstellationArray)
            => _wlan.FetchConstellations(AttributeTag.DSSSModAcc_Trace_ConstellationTrace.ToString(), selectorStrings, timeout, out dsssModAccConstellationArray);

        /// <summary>
        /// Single-waveform fetches pass the caller's waveform by ref, so the wrapper may fill or
        /// replace the object the caller supplied.
        /// </summary>
        public int FetchDSSSModAccEVMPerChipMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> evmPerChipTrace)
            => _wlan.FetchWaveform(AttributeTag.DSSSModAcc_Trace_EVMPerChipMeanTrace.ToString(), selectorString, timeout, ref evmPerChipTrace);

        /// <summary>
        /// The chain-level EVM fetches here and the user-stream ones further down differ only in
        /// the tag they pass to the wrapper.
        /// </summary>
        public int FetchOFDMModAccChainDataRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_ChainDataRmsEvmPerSymbolMeanTrace.ToString(), selectorString, timeout, ref analogWaveform);

        public int FetchOFDMModAccChainPilotRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_ChainPilotRmsEvmPerSymbolMeanTrace.ToString(), selectorString, timeout, ref analogWaveform);

        public int FetchOFDMModAccChainRmsEvmPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_ChainRmsEvmPerSubcarrierMeanTrace.ToString(), selectorString, timeout, ref analogWaveform);

        public int FetchOFDMModAccChainRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_ChainRmsEvmPerSymbolMeanTrace.ToString(), selectorString, timeout, ref analogWaveform);

        public int FetchOFDMModAccGroupDelayMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_GroupDelayMeanTrace.ToString(), selectorString, timeout, ref analogWaveform);

        /// <summary>
        /// Symbol EVMs per subcarrier are fetched under the EVM spectrum tag and subcarrier EVMs
        /// per symbol under the EVM time tag. Both return point waveforms through out.
        /// </summary>
        public int FetchOFDMModAccSymbolEvmsPerSubcarrierTrace(string selectorString, double timeout, out IEnumerable<PointWaveform> pointWaveforms)
            => _wlan.FetchPointWaveforms(AttributeTag.OFDMModAcc_Trace_EVMSpectrumTrace.ToString(), selectorString, timeout, out pointWaveforms);

        public int FetchOFDMModAccSubcarrierEvmsPerSymbolTrace(string selectorString, double timeout, out IEnumerable<PointWaveform> pointWaveforms)
            => _wlan.FetchPointWaveforms(AttributeTag.OFDMModAcc_Trace_EVMTimeTrace.ToString(), selectorString, timeout, out pointWaveforms);

        /// <summary>
        /// Channel frequency response magnitude and phase are separate fetches, one tag each, with
        /// the same ref waveform shape.
        /// </summary>
        public int FetchOFDMModAccChannelFrequencyResponseMeanMagnitudeTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_ChannelFrequencyResponseMeanMagnitudeTrace.ToString(), selectorString, timeout, ref analogWaveform);

        public int FetchOFDMModAccChannelFrequencyResponseMeanPhaseTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_ChannelFrequencyResponseMeanPhaseTrace.ToString(), selectorString, timeout, ref analogWaveform);

        public int FetchOFDMModAccCommonPilotErrorMagnitudeTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_CommonPilotErrorMagnitudeTrace.ToString(), selectorString, timeout, ref analogWaveform);

        public int FetchOFDMModAccCommonPilotErrorPhaseTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_CommonPilotErrorPhaseTrace.ToString(), selectorString, timeout, ref analogWaveform);

        public int FetchOFDMModAccIQGainImbalancePerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_IQGainImbalancePerSubcarrierMeanTrace.ToString(), selectorString, timeout, ref analogWaveform);

        public int FetchOFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_IQQuadratureErrorPerSubcarrierMeanTrace.ToString(), selectorString, timeout, ref analogWaveform);

        public int FetchOFDMModAccPreambleFrequencyErrorTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_PreambleFrequencyErrorTrace.ToString(), selectorString, timeout, ref analogWaveform);

        /// <summary>
        /// Multi-selector fetches return an array of analog waveforms through out rather than
        /// filling one by ref.
        /// </summary>
        public int FetchOFDMModAccSpectralFlatnessMeanTrace(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms)
            => _wlan.FetchWaveforms(AttributeTag.OFDMModAcc_Trace_SpectralFlatnessMeanTrace.ToString(), selectorStrings, timeout, out analogWaveforms);

        public int FetchOFDMModAccUnusedToneErrorMeanTrace(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms)
            => _wlan.FetchWaveforms(AttributeTag.OFDMModAcc_Trace_UnusedToneErrorMeanTrace.ToString(), selectorStrings, timeout, out analogWaveforms);

        /// <summary>
        /// Two constellation fetches share the same call shape, and only the tag separates the
        /// overall constellation from the user constellation.
        /// </summary>
        public int FetchOFDMModAccConstellationTrace(string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> ofdmModAccConstellationArray)
            => _wlan.FetchConstellations(AttributeTag.OFDMModAcc_Trace_ConstellationTrace.ToString(), selectorStrings, timeout, out ofdmModAccConstellationArray);

        public int FetchOFDMModAccUserConstellationTrace(string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> ofdmModAccConstellationArray)
            => _wlan.FetchConstellations(AttributeTag.OFDMModAcc_Trace_UserConstellationTrace.ToString(), selectorStrings, timeout, out ofdmModAccConstellationArray);

        public int FetchOFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_UserStreamDataRmsEvmPerSymbolMeanTrace.ToString(), selectorString, timeout, ref analogWaveform);

        public int FetchOFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_UserStreamPilotRmsEvmPerSymbolMeanTrace.ToString(), selectorString, timeout, ref analogWaveform);

        public int FetchOFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_UserStreamRmsEvmPerSubcarrierMeanTrace.ToString(), selectorString, timeout, ref analogWaveform);

        public int FetchOFDMModAccUserStreamRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.OFDMModAcc_Trace_UserStreamRmsEvmPerSymbolMeanTrace.ToString(), selectorString, timeout, ref analogWaveform);

        /// <summary>
        /// Phase noise PSD is the only fetch returning a single point waveform by ref.
        /// </summary>
        public int FetchOFDMModAccPhaseNoisePSDMeanTrace(string selectorString, double timeout, ref PointWaveform pointWaveform)
            => _wlan.FetchPointWaveform(AttributeTag.OFDMModAcc_Trace_PhaseNoisePSDMeanTrace.ToString(), selectorString, timeout, ref pointWaveform);

        /// <summary>
        /// Power ramp rise and fall each take an array of selectors and return a waveform array per
        /// call, under separate tags.
        /// </summary>
        public int FetchPowerRampRiseTrace(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] powerRampRiseTrace)
            => _wlan.FetchWaveforms(AttributeTag.PowerRamp_Rise_Trace.ToString(), selectorStrings, timeout, out powerRampRiseTrace);

        public int FetchPowerRampFallTrace(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] powerRampFallTrace)
            => _wlan.FetchWaveforms(AttributeTag.PowerRamp_Fall_Trace.ToString(), selectorStrings, timeout, out powerRampFallTrace);

        /// <summary>
        /// Both spectrum emission mask fetches fill a float spectrum by ref: the composite mask
        /// under its tag and the measured spectrum under the spectrum tag.
        /// </summary>
        public int FetchSemCompositeMaskTrace(string selectorString, double timeout, ref Spectrum<float> compositeMaskTrace)
            => _wlan.FetchSpectrum(AttributeTag.SEM_Trace_CompositeMask.ToString(), selectorString, timeout, ref compositeMaskTrace);

        public int FetchSemSpectrum(string selectorString, double timeout, ref Spectrum<float> semTrace)
            => _wlan.FetchSpectrum(AttributeTag.SEM_Trace_Spectrum.ToString(), selectorString, timeout, ref semTrace);

        /// <summary>
        /// The transmit power trace uses the same single analog waveform shape as the OFDM fetches
        /// above.
        /// </summary>
        public int FetchTxPAnalogWaveform(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
            => _wlan.FetchWaveform(AttributeTag.TxP_Trace_PowerTrace.ToString(), selectorString, timeout, ref analogWaveform);
    }
}
