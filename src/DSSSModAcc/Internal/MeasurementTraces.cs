/*
 * Creates the two DSSS modulation-accuracy traces, a constellation and a mean EVM-per-chip
 * waveform. Each trace is wired to a fetch delegate, a state checker and the pair of mode
 * attributes that gate its availability. Both traces share one static selector map for signal 0
 * and result 0. Both depend on the same two tags, which are looked up by name in the caller's mode
 * attributes.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.DSSSModAcc.Internal
{
    /// <summary>
    /// Builds the DSSS ModAcc traces: the constellation and the mean EVM per chip. Both are read
    /// under signal 0 and result 0 and are available while the measurement and its all-traces
    /// switch are on.
    /// </summary>
    internal static class MeasurementTraces
    {
        /// <summary>
        /// Enum names cached as strings. The same two names feed both the state checker and the
        /// availability lookup, so those two stay in step.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.DSSSModAcc_MeasurementEnabled.ToString();
        private static readonly string _measurementTraceEnabledTag = AttributeTag.DSSSModAcc_AllTracesEnabled.ToString();
        /// <summary>
        /// Shared by both traces and by the selector builder, so changing either index moves every
        /// fetch to another signal or result.
        /// </summary>
        private static readonly Dictionary<string, int> _selectorString = new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } };

        /// <summary>
        /// Returns a new list holding the constellation trace first and the EVM-per-chip trace
        /// second, and callers see them in this order.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            List<ITrace> modAccTraces = new List<ITrace>();

            // The constellation is a complex-single array attribute whose fetch takes an array of
            // selector strings, which the single-element builder produces from the shared selector
            // map.
            modAccTraces.Add(TraceFactory.CreateConstellationTrace(
                AttributeFactory.CreateComplexSingleArrayAttribute(
                    AttributeAccess.Read,
                    UpdateBehavior.IgnoreWhenCommitted,
                    0,
                    _selectorString,
                    true,
                    Strings.ConstellationTraceLabel,
                    AttributeTag.DSSSModAcc_Trace_ConstellationTrace.ToString(),
                    string.Empty,
                    MeasurementTraceStateChecker(),
                    new SingleElementSelectorStringsBuilder(_selectorString),
                    new AttributeFactory.FetchComplexTraceArrayDelegate(StaticModeOperations.FetchDSSSModAccConstellationTrace),
                    new DefaultMetricUnitsChecker(Units.None),
                    new string[] { Strings.ConstellationTraceLabel }),
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                Strings.ConstellationTraceLabel,
                ConfigurationLexicon.DSSSModAccConstellationTrace));

            // The EVM per chip follows the EVM Unit setting, like the EVM results.
            modAccTraces.Add(TraceFactory.CreateModAccTrace(
                AttributeFactory.CreateFloatWaveformAttribute(
                    AttributeAccess.Read,
                    UpdateBehavior.IgnoreWhenCommitted,
                    0,
                    _selectorString,
                    true,
                    Strings.DSSSModAccEVMPerChipMeanTraceLabel,
                    AttributeTag.DSSSModAcc_Trace_EVMPerChipMeanTrace.ToString(),
                    string.Empty,
                    MeasurementTraceStateChecker(),
                    new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchDSSSModAccEVMPerChipMeanTrace),
                    new EVMUnitsChecker(AttributeTag.DSSSModAcc_EVMUnit.ToString()),
                    Units.Second,
                    double.NaN),
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                Strings.ChipIndex,
                Strings.DSSSModAccEVMPerChipMeanTraceLabel,
                ConfigurationLexicon.DSSSModAccEVMPerChipTrace,
                AxisType.Category,
                PlotType.Line));

            return modAccTraces;
        }

        /// <summary>
        /// Each trace is available only while measurement enabled and all traces enabled are on.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // Looks each tag up in modeAttributes on every call, so each trace gets its own
            // two-element list: measurement enabled, then all traces enabled.
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag),
            };
        }

        /// <summary>
        /// Returns a new checker on each call, so the constellation and EVM attributes do not share
        /// a checker instance.
        /// </summary>
        private static IStateChecker MeasurementTraceStateChecker()
        {
            return new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag);
        }
    }
}
