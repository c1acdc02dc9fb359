namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.TxP.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Builds the power-versus-time trace of the transmit power measurement.
    /// </summary>
    internal static class MeasurementTraces
    {
        private const string PowerTraceLabel = "Power vs Time";

        private static readonly string _measurementTraceEnabledTag = AttributeTag.TxP_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.TxP_MeasurementEnabled.ToString();

        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            var traces = new List<ITrace>();

            traces.Add(TraceFactory.CreatePowerVersusTimeTrace(CreatePowerTraceAttribute(), CreateAttributesDeterminingTraceAvailability(modeAttributes), PowerTraceLabel, ConfigurationLexicon.TXPTrace));

            return traces;
        }

        /// <summary>
        /// The identifier 0 and the empty folder keep this attribute out of the numbered settings.
        /// Its tag is the name ModeOperations gives the driver's trace, so it must not change.
        /// </summary>
        private static IDriverAttribute CreatePowerTraceAttribute()
        {
            // The state checker needs both the measurement and all traces to be enabled before the
            // trace is available.
            return AttributeFactory.CreateFloatWaveformAttribute(AttributeAccessBehavior.ReadOnly, UpdateBehavior.IgnoreWhenCommitted, 0, new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                true, PowerTraceLabel, AttributeTag.TxP_Trace_PowerTrace.ToString(), string.Empty, new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                StaticModeOperations.FetchTxPAnalogWaveform, new DefaultMetricUnitsChecker(Units.DecibelMilliwatts), Units.Second, double.NaN);
        }

        /// <summary>
        /// modeAttributes must already contain the TxP enabled attribute and the all-traces
        /// attribute; the trace is available only while both are on.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>() { AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag), AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag) };
        }
    }
}
