namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.TxP.Internal
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Transmit power measurement for the WLAN panel. Attribute, result and trace fields are filled
    /// by the Create methods, so the matching properties return null until those methods have run.
    /// </summary>
    internal sealed class Measurement : BaseMeasurement
    {
        private readonly string _measurementEnabledTag = AttributeTag.TxP_MeasurementEnabled.ToString();

        /// <summary>
        /// Only the average power mean is listed as a primary result.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>() { AttributeTag.TxP_Results_AveragePowerMean.ToString() };

        private readonly IMeasurementSettingsPanel _settingsPanel;

        /// <summary>
        /// Set by CreateAttributes from the attribute list it builds, so
        /// MeasurementEnabledAttribute is null before that call.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;

        /// <summary>
        /// Every trace the measurement creates is shown by default, because CreateTraces stores the
        /// full list here.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;

        private IEnumerable<IDriverAttribute> _primaryResultsAttributes;

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        /// <summary>
        /// The factory is exported with this same name, so the two must stay equal.
        /// </summary>
        public static string MeasurementName => "Transmit Power";

        /// <summary>
        /// The first identifier of the TxP block. It has to match the driver's identifier
        /// of TxP_MeasurementEnabled.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 10489856;

        public override string Name => MeasurementName;

        public override string ShortName => "TxP";

        public override bool SupportsCompositeMeasurement => true;

        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => _primaryResultsAttributes;

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // Looked up by tag rather than by identifier, so the tag passed when the enabled
            // attribute is created must stay the same as _measurementEnabledTag.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);
            return attributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            var results = MeasurementResults.CreateMeasurementResults();
            // ToArray takes the lookup once, so later reads of PrimaryResultsAttributes keep
            // pointing at the attributes from this particular results list.
            _primaryResultsAttributes = _primaryResultsTags.Select(resultsTag => AttributeUtility.GetAttributeFromTag(results, resultsTag)).ToArray();
            return results;
        }

        /// <summary>
        /// Transmit power has no repeated settings.
        /// </summary>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        /// <summary>
        /// Transmit power has no repeated results.
        /// </summary>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // The same instance is returned and kept, so callers and DefaultVisibleTraces share
            // one collection.
            _defaultVisibleTraces = traces;
            return traces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            return base.CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }

        /// <summary>
        /// Only the maximum measurement interval decides how long a capture is.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new AttributeTag[]
        {
            AttributeTag.TxP_MaximumMeasurementInterval
        };
    }
}
