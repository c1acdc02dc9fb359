/*
 * Builds the static description of the WLAN power ramp measurement: its configurable attributes,
 * its read-only results and its rise and fall waveform traces. Each attribute gets a numeric
 * identifier and a selector dictionary keyed by "WLANSignal", with "WLANResult" added for results
 * and traces. Results and traces are linked back to the configuration through tag strings rather
 * than object references. The trace availability lookup searches the supplied mode attributes by
 * tag, so those attributes must already include the measurement-enabled and all-traces-enabled
 * attributes built here.
 */
using NationalInstruments.InstrumentFramework.RFmx.Plugin.Internal;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using Strings = NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.PowerRamp.Internal
{
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Every configuration attribute is placed under this folder; the results class keeps its
        /// own copy of the same folder name.
        /// </summary>
        private const string MeasurementFolder = "Power Ramp";

        /// <summary>
        /// Builds a new list on each call, with entries in insertion order and the enable attribute
        /// first.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // Takes its identifier and display name from Measurement, so this attribute and the
            // one the factory reports as the enable attribute are the same.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateSignal, PowerRamp.Internal.Measurement.MeasurementEnabledAttributeIdentifier, 10493974, new Dictionary<string, int> { { "WLANSignal", 0 } },
                true, false, PowerRamp.Internal.Measurement.MeasurementName, AttributeTag.PowerRamp_MeasurementEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            // Defaults to 0.001 s (1 ms). The lower bound of double.Epsilon rejects zero and
            // negative lengths but accepts any positive value.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateSignal, 10493964, new Dictionary<string, int> { { "WLANSignal", 0 } },
                true, false, "Acquisition Length", AttributeTag.PowerRamp_AcquisitionLength.ToString(), MeasurementFolder, new DefaultStateChecker(), 0.001, new DefaultMetricUnitsChecker(Units.Seconds),
                new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity), new SecondsFormatter(), true));
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateSignal, 10493972, new Dictionary<string, int> { { "WLANSignal", 0 } },
                true, false, "Averaging Enabled", AttributeTag.PowerRamp_Averaging_Enabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true));
            // Defaults to 10 averages. The range of 1 to int.MaxValue rejects zero and negative
            // counts.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateSignal, 10493973, new Dictionary<string, int> { { "WLANSignal", 0 } },
                true, false, "Averaging Count", AttributeTag.PowerRamp_Averaging_Count.ToString(), MeasurementFolder, new DefaultStateChecker(), 10L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1L, int.MaxValue), true));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateSignal, 10493974, new Dictionary<string, int> { { "WLANSignal", 0 } },
                true, false, "All Traces Enabled", AttributeTag.PowerRamp_AllTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));
            // Defaults to a single analysis thread and accepts values from 1 to 10.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateSignal, 10493975, new Dictionary<string, int> { { "WLANSignal", 0 } },
                true, false, "Number of Analysis Threads", AttributeTag.PowerRamp_NumberofAnalysisThreads.ToString(), MeasurementFolder, new DefaultStateChecker(), 1L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1L, 10L), true));

            return attributes;
        }
    }

    /// <summary>
    /// Declares the read-only result attributes, which become available only once the measurement
    /// is enabled.
    /// </summary>
    internal sealed class MeasurementResults
    {
        private static readonly string _measurementFolder = "Power Ramp";
        /// <summary>
        /// Stores the tag as a string because MeasurementResultStateChecker finds the enable
        /// attribute by tag.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.PowerRamp_MeasurementEnabled.ToString();

        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // Defaults to NaN so that a result that has not been fetched reads as not-a-number
            // instead of a real zero. The range is unbounded because the value is measured, not
            // set.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.UpdateSignal, 10493976, new Dictionary<string, int> { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                true, true, "Rise Time Mean", AttributeTag.PowerRamp_Results_RiseTimeMean.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Seconds),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.UpdateSignal, 10493977, new Dictionary<string, int> { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                true, true, "Fall Time Mean", AttributeTag.PowerRamp_Results_FallTimeMean.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Seconds),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));

            return attributes;
        }
    }

    /// <summary>
    /// Declares the rise and fall waveform traces and the attributes that decide when each trace
    /// can be shown.
    /// </summary>
    internal sealed class MeasurementTraces
    {
        private static readonly string _measurementTraceEnabledTag = AttributeTag.PowerRamp_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.PowerRamp_MeasurementEnabled.ToString();
        /// <summary>
        /// One units checker is shared by both traces, since both traces plot percentages.
        /// </summary>
        private static readonly DefaultMetricUnitsChecker _percentUnitsChecker = new DefaultMetricUnitsChecker(Units.Percentage);

        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            List<ITrace> traces = new List<ITrace>();

            // The four legend labels give the order of the plots in the trace: raw, processed,
            // threshold and power reference.
            traces.Add(TraceFactory.CreatePowerRampTrace(
                CreateWaveformTraceAttribute(Strings.PowerRampRiseTracelabel, AttributeTag.PowerRamp_Rise_Trace.ToString(), StaticModeOperations.FetchPowerRampRiseTrace, _percentUnitsChecker, new string[] { Strings.PowerRampRawPlotLabel, Strings.PowerRampProcessedPlotLabel, Strings.PowerRampThresholdPlotLabel, Strings.PowerRampPowerReferencePlotLabel }),
                CreateAttributesDeterminingTraceAvailability(modeAttributes), Strings.PowerRampRiseTracelabel, ConfigurationLexicon.PowerRampRiseTrace));

            // Mirrors the rise trace, differing only in label, tag, fetch delegate and lexicon
            // entry.
            traces.Add(TraceFactory.CreatePowerRampTrace(
                CreateWaveformTraceAttribute(Strings.PowerRampFallTracelabel, AttributeTag.PowerRamp_Fall_Trace.ToString(), StaticModeOperations.FetchPowerRampFallTrace, _percentUnitsChecker, new string[] { Strings.PowerRampRawPlotLabel, Strings.PowerRampProcessedPlotLabel, Strings.PowerRampThresholdPlotLabel, Strings.PowerRampPowerReferencePlotLabel }),
                CreateAttributesDeterminingTraceAvailability(modeAttributes), Strings.PowerRampFallTracelabel, ConfigurationLexicon.PowerRampFallTrace));

            return traces;
        }

        /// <summary>
        /// Creates a waveform array attribute with identifier 0 and an empty folder. Its state
        /// checker needs both the enable tag and the all-traces tag, and the selector strings are
        /// built from the same single-element selector dictionary.
        /// </summary>
        private static IDriverAttribute CreateWaveformTraceAttribute(string label, string traceTag, AttributeFactory.FetchWaveformArrayDelegate fetchWaveformArrayDelegate, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
        {
            return AttributeFactory.CreateFloatWaveformArrayAttribute(AttributeAccess.ReadOnly, UpdateBehavior.UpdateSignal, 0, new Dictionary<string, int> { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                true, label, traceTag, string.Empty, new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag), new SingleElementSelectorStringsBuilder(new Dictionary<string, int> { { "WLANSignal", 0 }, { "WLANResult", 0 } }),
                fetchWaveformArrayDelegate, unitsChecker, plotLegendLabels);
        }

        /// <summary>
        /// Finds the enable attribute and the all-traces attribute among the mode attributes by
        /// tag. A new list is returned on every call, so each trace gets its own list.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>() { AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag), AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag) };
        }
    }
}
