/*
 * Declares an internal contract for a WLAN measurement mode. It adds calibration, auto-leveling,
 * reference-waveform setup and trace-fetching calls on top of IModeOperations, so an implementer
 * must supply all of these as well as every inherited member. Each fetch call takes one selector
 * string or an array of them, plus a timeout, and returns an int. It hands its trace back through
 * a ref or out parameter. The shown code does not fix what the returned int means.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Internal
{
    /// <summary>
    /// Being internal, only code in this assembly can see or implement it, and callers holding a
    /// plain IModeOperations reference must cast to reach these members.
    /// </summary>
    internal interface IModeOperationsInternal : IModeOperations
    {
        /// <summary>
        /// Returns void, unlike the fetch calls, so this signature gives no channel for reporting a
        /// calibration result except through exceptions or later state.
        /// </summary>
        void OFDMModAccNoiseCalibrate(bool sharedLOConnection);
        void PerformOFDMModAccAutoLevel();
        /// <summary>
        /// Takes a single selector and a single-precision complex waveform, so one reference is
        /// configured per call.
        /// </summary>
        void ConfigureReferenceWaveformForOFDMModAcc(string selectorString, ComplexWaveform<ComplexSingle> referenceWaveform);
        /// <summary>
        /// Both arrays are passed by ref, so the implementation may fill, resize or replace the
        /// caller's arrays for the given band.
        /// </summary>
        void GetOFDMModAccNoiseCalibrateChannelList(WLANBand wlanBand, ref double[] centerFrequencyArray, ref double[] channelBandwidthArray);
        /// <summary>
        /// The out enumerable means the caller supplies no storage; how many waveforms come back
        /// for a given number of selectors is left to the implementation.
        /// </summary>
        int FetchDSSSModAccConstellationTrace(string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> dsssModAccConstellationArray);
        /// <summary>
        /// The ref waveform lets the implementation write into, or swap out, the object the caller
        /// passed, which permits reusing one waveform across repeated fetches.
        /// </summary>
        int FetchDSSSModAccEVMPerChipMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> evmPerChipTrace);
        int FetchOFDMModAccChainDataRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchOFDMModAccChainPilotRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchOFDMModAccChainRmsEvmPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchOFDMModAccChainRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchOFDMModAccGroupDelayMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        /// <summary>
        /// Point-waveform traces come back as an out enumerable rather than a ref parameter, so the
        /// caller cannot offer existing objects for reuse here.
        /// </summary>
        int FetchOFDMModAccSymbolEvmsPerSubcarrierTrace(string selectorString, double timeout, out IEnumerable<PointWaveform> pointWaveforms);
        int FetchOFDMModAccSubcarrierEvmsPerSymbolTrace(string selectorString, double timeout, out IEnumerable<PointWaveform> pointWaveforms);
        int FetchOFDMModAccChannelFrequencyResponseMeanMagnitudeTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchOFDMModAccChannelFrequencyResponseMeanPhaseTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchOFDMModAccCommonPilotErrorMagnitudeTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchOFDMModAccCommonPilotErrorPhaseTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchOFDMModAccIQGainImbalancePerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchOFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchOFDMModAccPreambleFrequencyErrorTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        /// <summary>
        /// Array selectors pair with out arrays of waveforms, which the implementation allocates.
        /// </summary>
        int FetchOFDMModAccSpectralFlatnessMeanTrace(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms);
        int FetchOFDMModAccUnusedToneErrorMeanTrace(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms);
        int FetchOFDMModAccConstellationTrace(string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> ofdmModAccConstellationArray);
        int FetchOFDMModAccUserConstellationTrace(string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> ofdmModAccConstellationArray);
        int FetchOFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchOFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchOFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchOFDMModAccUserStreamRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        /// <summary>
        /// Unlike the other OFDM traces, this one uses a single ref PointWaveform instead of an
        /// AnalogWaveform.
        /// </summary>
        int FetchOFDMModAccPhaseNoisePSDMeanTrace(string selectorString, double timeout, ref PointWaveform pointWaveform);
        int FetchPowerRampRiseTrace(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] powerRampRiseTrace);
        int FetchPowerRampFallTrace(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] powerRampFallTrace);
        /// <summary>
        /// The SEM traces use Spectrum&lt;float&gt; rather than AnalogWaveform, so callers handle a
        /// different waveform type here.
        /// </summary>
        int FetchSemCompositeMaskTrace(string selectorString, double timeout, ref Spectrum<float> compositeMaskTrace);
        int FetchSemSpectrum(string selectorString, double timeout, ref Spectrum<float> semTrace);
        int FetchTxPAnalogWaveform(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
    }
}
