/*
 * Defines the power ramp measurement for the base measurement framework. CreateAttributes and
 * CreateResults build their lists from MeasurementAttributes and MeasurementResults. From those
 * lists they cache the enabled attribute and the rise-time-mean primary result, so
 * MeasurementEnabledAttribute and PrimaryResultsAttributes stay null until those calls have run.
 * CreateTraces caches every trace it builds as default visible. There are no repeated setting or
 * result collections. The acquisition length is the only tag reported for data capture
 * configuration.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.PowerRamp.Internal
{
    /// <summary>
    /// Power ramp measurement: rise and fall times and traces of the burst. It has no repeated
    /// settings or results.
    /// </summary>
    internal sealed class Measurement : BaseMeasurement
    {
        private readonly IMeasurementSettingsPanel _settingsPanel;
        /// <summary>
        /// Set by CreateAttributes; null before that call.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;
        /// <summary>
        /// Set by CreateTraces; null before that call.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;
        /// <summary>
        /// Set by CreateResults; null before that call.
        /// </summary>
        private IEnumerable<IDriverAttribute> _primaryResultsAttributes;
        private readonly string _measurementEnabledTag = AttributeTag.PowerRamp_MeasurementEnabled.ToString();
        /// <summary>
        /// Holds a single tag, so PrimaryResultsAttributes yields one attribute, the rise time
        /// mean.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>() { AttributeTag.PowerRamp_Results_RiseTimeMean.ToString() };

        /// <summary>
        /// Returned as strings by GetDataCaptureConfigurationAttributesTag.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new AttributeTag[]
        {
            AttributeTag.PowerRamp_AcquisitionLength
        };

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            // One settings panel is created per measurement instance and is returned by
            // SettingsPanel.
            _settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName => Strings.PowerRamp;

        /// <summary>
        /// The driver identifier of the enabled attribute, which the measurement factory exposes.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 10493952;

        public override string Name => MeasurementName;

        public override string ShortName => MeasurementName;

        public override bool SupportsCompositeMeasurement => true;

        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => _primaryResultsAttributes;

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // The enabled attribute is found by tag in the list just built, so it is the same
            // instance that is returned to the caller.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);
            return attributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            IEnumerable<IDriverAttribute> results = MeasurementResults.CreateMeasurementResults();
            // ToArray runs the tag lookups once here, so later reads of PrimaryResultsAttributes
            // do not search the results again.
            _primaryResultsAttributes = _primaryResultsTags.Select(resultsTag => AttributeUtility.GetAttributeFromTag(results, resultsTag)).ToArray();
            return results;
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            // Returns an empty list rather than null, so callers can enumerate it without checks.
            return new List<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return new List<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Both the rise and the fall trace are shown by default.
            _defaultVisibleTraces = traces;
            return traces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // Uses the framework's default table groupings, with row order decided by this
            // measurement's results formatter.
            return base.CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
