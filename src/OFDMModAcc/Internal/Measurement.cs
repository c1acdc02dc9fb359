/*
 * Adds an OFDM modulation accuracy measurement to the WLAN measurement framework by overriding the
 * BaseMeasurement hooks. Each Create* override builds its set of attributes, results, collections
 * or traces from a static factory and keeps the pieces this class needs later: the enabled
 * attribute, the primary result, the user-indexed result collection and the first two traces.
 * UpdateResultsAvailability uses those cached pieces. It queries the PPDU type and the number of
 * users from the driver, then the collection counts, and then checks the state of every result,
 * collection and trace. CreateResults and CreateResultCollections must therefore run before
 * UpdateResultsAvailability, because the fields it loops over stay null until then.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    /// <summary>
    /// OFDM modulation accuracy measurement for the WLAN panel.
    /// </summary>
    internal sealed class Measurement : BaseMeasurement
    {
        #region Fields

        /// <summary>
        /// Settings panel for the WLAN OFDMModAcc measurement.
        /// </summary>
        private readonly IMeasurementSettingsPanel _settingsPanel;

        #region Strongly typed attributes

        // Main attributes
        private IDriverAttribute _measurementEnabledAttribute;

        // Result attributes
        private IDriverAttribute _ppduTypeResultAttribute;
        /// <summary>
        /// Filled on the first call to QueryNumberOfUsersResult and reused after that, the same way
        /// as _ppduTypeResultAttribute.
        /// </summary>
        private IDriverAttribute _numberOfUsersResultAttribute;

        #endregion Strongly typed attributes

        #region Tags

        // Main attributes
        private readonly string _measurementEnabledTag = AttributeTag.OFDMModAcc_MeasurementEnabled.ToString();

        // Result attributes
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>() { AttributeTag.OFDMModAcc_Results_CompositeRMSEVMMean.ToString() };
        /// <summary>
        /// These tags are looked up in the mode attributes passed to UpdateResultsAvailability, not
        /// in this measurement's own result set.
        /// </summary>
        private readonly string _ppduTypeResultAttributeTag = AttributeTag.OFDMModAcc_Results_PPDUInfo_PPDUType.ToString();
        private readonly string _numberOfUsersResultAttributeTag = AttributeTag.OFDMModAcc_Results_PPDUInfo_NumberofUsers.ToString();

        // Results collection with result based temporary count attributes.
        private readonly IEnumerable<string> _resultBasedCheckStateCollectionIndexTags = new List<string>() { AttributeTag.OFDMModAcc_Results_UserIndex.ToString() };

        #endregion Tags

        #region Attribute collections

        // Results collection with result based temporary count attributes.
        private IEnumerable<IRepeatedAttributesCollection> _resultBasedCheckStateCollections;

        /// <summary>
        /// Attributes which are required for data capture.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new AttributeTag[]
        {
            AttributeTag.OFDMModAcc_MaximumMeasurementLength,
            AttributeTag.OFDMModAcc_FrequencyErrorEstimationMethod,
            AttributeTag.OFDMModAcc_AmplitudeTrackingEnabled,
            AttributeTag.OFDMModAcc_PhaseTrackingEnabled,
            AttributeTag.OFDMModAcc_SymbolClockErrorCorrectionEnabled
        };

        #endregion Attribute collections

        /// <summary>
        /// Holds the first two traces from CreateTraces; null until that method runs.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;
        /// <summary>
        /// Resolved from _primaryResultsTags in CreateResults, in the same order as the tags.
        /// </summary>
        private IEnumerable<IDriverAttribute> _primaryResultsAttributes;
        /// <summary>
        /// The full result set from CreateResults; UpdateResultsAvailability checks the state of
        /// each entry.
        /// </summary>
        private IEnumerable<IDriverAttribute> _results;

        #endregion Fields

        #region Constructors

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes,
                           IMarkerCollection modeMarkerCollection,
                           AttributeCreationInfo attributeCreationInfo) : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            // Created once per instance and returned by the SettingsPanel override for the
            // lifetime of the measurement.
            _settingsPanel = new SettingsPanel();
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Measurement name.
        /// </summary>
        public static string MeasurementName => Resources.Strings.OFDMModulationAccuracy;
        /// <summary>
        /// Static, so the identifier of the enabled attribute can be read without creating a
        /// measurement.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 10502144;
        #endregion Properties

        #region BaseMeasurement overrides

        public override string Name => MeasurementName;

        public override string ShortName => Resources.Strings.OFDMModAcc;

        public override bool SupportsCompositeMeasurement => true;

        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => _primaryResultsAttributes;

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            // The enabled attribute is taken from this freshly created set, so the
            // MeasurementEnabledAttribute override returns null until this method has run.
            IEnumerable<IDriverAttribute> measurementAttributes = MeasurementAttributes.CreateMeasurementAttributes();

            // store strongly typed attributes
            _measurementEnabledAttribute = measurementAttributes.GetAttributeFromTag(_measurementEnabledTag);

            return measurementAttributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Each AttributeTag is turned into its name with ToString, the same form used by the
            // tag fields above. Select is lazy, so the conversion runs again each time the caller
            // enumerates the result.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            _results = MeasurementResults.CreateMeasurementResults();

            // ToArray performs the tag lookups once, here, rather than on every later enumeration
            // of PrimaryResultsAttributes.
            _primaryResultsAttributes = _primaryResultsTags.Select(resultsTag => _results.GetAttributeFromTag(resultsTag)).ToArray();

            return _results;
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            var resultsCollections = MeasurementResultsCollections.CreateResultsCollections();

            // One collection is resolved for each index tag, which here is only the user index.
            // ToArray fixes the lookup result so that UpdateResultsAvailability can loop over it
            // repeatedly.
            _resultBasedCheckStateCollections = _resultBasedCheckStateCollectionIndexTags.Select(indexTag => resultsCollections.GetRepeatedAttributesCollectionFromIndexTag(indexTag)).ToArray();

            return resultsCollections;
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);

            // The first two traces, in the factory's order, are shown by default. Take is lazy, so
            // if the factory returns fewer than two traces, only those are shown.
            _defaultVisibleTraces = traces.Take(2);

            return traces;
        }

        /// <summary>
        /// Updates the availability of the results.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="deviceCapabilities">Device capabilities.</param>
        /// <param name="modeAttributes">Attributes of the mode.</param>
        /// <param name="collectionManager">Repeated attributes collection manager of the mode.</param>
        protected override void UpdateResultsAvailability(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager)
        {
            // The PPDU type and user count are read from the driver before any state check, so the
            // checks below, which receive the same modeAttributes, work against freshly queried
            // values.
            QueryPPDUResult(driverOperations, modeAttributes);
            QueryNumberOfUsersResult(driverOperations, modeAttributes);

            foreach (var attributeCollection in _resultBasedCheckStateCollections)
            {
                // Counts are queried before the collection state checks further down, so those
                // checks use the current number of entries.
                attributeCollection.QueryCountAttributes(driverOperations, collectionManager);
            }

            foreach (var result in _results)
            {
                result.CheckState(modeAttributes, deviceCapabilities);
            }

            foreach (var attributeCollection in _resultBasedCheckStateCollections)
            {
                attributeCollection.CheckState(modeAttributes, collectionManager, deviceCapabilities);
            }

            foreach (var trace in Traces)
            {
                trace.CheckState(modeAttributes, collectionManager, deviceCapabilities);
            }
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }

        #endregion BaseMeasurement overrides

        #region Result attributes handling

        private void QueryPPDUResult(IDriverOperations driverOperations, IEnumerable<IDriverAttribute> modeAttributes)
        {
            // The ?? operator does the tag lookup only on the first call. Later calls reuse the
            // cached attribute even when a different modeAttributes sequence is passed.
            _ppduTypeResultAttribute = _ppduTypeResultAttribute ?? modeAttributes.GetAttributeFromTag(_ppduTypeResultAttributeTag);
            _ppduTypeResultAttribute.Query(driverOperations, null);
        }

        private void QueryNumberOfUsersResult(IDriverOperations driverOperations, IEnumerable<IDriverAttribute> modeAttributes)
        {
            // Same lazy lookup as the PPDU type; the attribute found on the first call is kept for
            // all later queries.
            _numberOfUsersResultAttribute = _numberOfUsersResultAttribute ?? modeAttributes.GetAttributeFromTag(_numberOfUsersResultAttributeTag);
            _numberOfUsersResultAttribute.Query(driverOperations, null);
        }

        #endregion Result attributes handling
    }
}
