/*
 * Builds a single SEM spectrum trace from two spectrum attributes: the measured spectrum and the
 * composite mask. Each attribute fetches its data through its own StaticModeOperations delegate.
 * Both attributes and the trace's availability depend on the SEM enabled and all-traces enabled
 * attributes, which are looked up by tag in the mode attributes. Both attributes share one
 * selector and dBm units.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Builds the SEM trace: the measured spectrum and the composite mask, drawn together.
    /// </summary>
    internal static class MeasurementTraces
    {
        /// <summary>
        /// Label of the measured spectrum. The mask's label comes from the resource strings.
        /// </summary>
        private const string SpectrumLabel = "Spectrum";

        /// <summary>
        /// Watched both by each attribute's state checker and by the trace's availability.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        /// <summary>
        /// The second gate for the trace: it must be on as well as the measurement.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.SEM_AllTracesEnabled.ToString();

        /// <summary>
        /// One dictionary instance, WLANSignal 0 and WLANResult 0, is shared by both spectrum
        /// attributes.
        /// </summary>
        private static readonly Dictionary<string, int> _selectorString = new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } };

        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection modeMarkerCollection)
        {
            // The trace tags must stay SEM_Trace_Spectrum and SEM_Trace_CompositeMask: the mode
            // operations name the driver's traces by them.
            var attributes = new List<IDriverAttribute>()
            {
                CreateSpectrumAttribute(
                    SpectrumLabel,
                    AttributeTag.SEM_Trace_Spectrum.ToString(),
                    new AttributeFactory.FetchSpectrumDelegate(StaticModeOperations.FetchSemSpectrum)),
                CreateSpectrumAttribute(
                    Strings.SEMCompositeMask,
                    AttributeTag.SEM_Trace_CompositeMask.ToString(),
                    new AttributeFactory.FetchSpectrumDelegate(StaticModeOperations.FetchSemCompositeMaskTrace)),
            };

            // Both attributes are placed in a single trace, so the spectrum and the mask are drawn
            // on the same plot under the SEM trace name.
            return new List<ITrace>()
            {
                TraceFactory.CreateSpectrumTrace(attributes, CreateAttributesDeterminingTraceAvailability(modeAttributes), Measurement.MeasurementName, ConfigurationLexicon.SEMTrace),
            };
        }

        /// <summary>
        /// The trace is available while the measurement and its all-traces switch are both on.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // Returns the mode's own attribute instances found by tag, so availability follows the
            // live settings.
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag),
            };
        }

        private static IDriverAttribute CreateSpectrumAttribute(string label, string traceTag, AttributeFactory.FetchSpectrumDelegate fetchSpectrum)
        {
            // Read access, ignored when committed, identifier 0 and an empty folder. Both the
            // spectrum and the mask use dBm units.
            return AttributeFactory.CreateSpectrumAttribute(
                AttributeAccess.Read,
                UpdateBehavior.IgnoreWhenCommitted,
                0,
                _selectorString,
                true,
                label,
                traceTag,
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                fetchSpectrum,
                new DefaultMetricUnitsChecker(Units.Dbm));
        }
    }
}
