/*
 * Describes the spectral emission mask measurement to the framework through BaseMeasurement
 * overrides. It hands the creation of attributes, results, repeated collections and traces to the
 * static factory classes in this namespace. CreateAttributes, CreateResults and CreateTraces each
 * cache a value that MeasurementEnabledAttribute, PrimaryResultsAttributes and
 * DefaultVisibleTraces then return, so those properties are null until the matching method has
 * run. The settings panel is built once in the constructor and kept for the life of the instance.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Tag used to find the enable attribute in the list from CreateAttributes; it must match
        /// the tag string MeasurementAttributes gives that attribute, or the lookup finds nothing.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        /// <summary>
        /// Only the measurement status result is promoted as primary; CreateResults looks up each
        /// tag here in the results list, so every tag must exist there.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>() { AttributeTag.SEM_Results_MeasurementStatus.ToString() };

        private readonly IMeasurementSettingsPanel _settingsPanel;

        private IDriverAttribute _measurementEnabledAttribute;

        private IEnumerable<ITrace> _defaultVisibleTraces;

        private IEnumerable<IDriverAttribute> _primaryResultsAttributes;

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName => Strings.SpectralEmissionMask;

        /// <summary>
        /// MeasurementAttributes passes this value as the enable attribute's identifier, which
        /// keeps the two classes in step.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 10506240;

        public override string Name => MeasurementName;

        public override string ShortName => Strings.SEM;

        public override bool SupportsCompositeMeasurement => true;

        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => _primaryResultsAttributes;

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // Caches the enable attribute for the MeasurementEnabledAttribute property, which
            // returns null before this call.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);
            return attributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Turns the four span and sweep-time tags into strings; these are the settings
            // reported as part of data capture configuration.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            var results = MeasurementResults.CreateMeasurementResults();
            // ToArray runs the tag lookups once, against this results list, instead of again each
            // time PrimaryResultsAttributes is enumerated.
            _primaryResultsAttributes = _primaryResultsTags.Select(resultsTag => AttributeUtility.GetAttributeFromTag(results, resultsTag)).ToArray();
            return results;
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Every created trace is visible by default: the same sequence is both cached and
            // returned.
            _defaultVisibleTraces = traces;
            return traces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            return base.CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }

        /// <summary>
        /// As a static field it is set up before any instance method can use it.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new AttributeTag[]
        {
            AttributeTag.SEM_Span_Auto,
            AttributeTag.SEM_Span_Span,
            AttributeTag.SEM_SweepTime_Auto,
            AttributeTag.SEM_SweepTime_Interval
        };
    }
}
