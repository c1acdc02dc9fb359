/*
 * Registers a WLAN DSSS modulation accuracy measurement and builds it on request; the factory
 * reports the internal Measurement's static name and enabled-attribute identifier and passes its
 * three arguments straight to the Measurement constructor. Measurement gets its attributes,
 * results, collections and traces from static helper classes. It caches the enabled attribute, the
 * primary result attributes and the trace list, and each cache stays null until CreateAttributes,
 * CreateResults and CreateTraces have run. So MeasurementEnabledAttribute,
 * PrimaryResultsAttributes and DefaultVisibleTraces depend on those create calls happening first,
 * and each repeat call replaces the cached value with the newest instances.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.WlanMX.Attributes;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.DSSSModAcc
{
    /// <summary>
    /// Stateless factory found through the export attribute; it defers to the internal
    /// Measurement's static members, so the name and identifier it reports always match those of
    /// the measurements it creates.
    /// </summary>
    [ExportMeasurementFactory("DSSS Modulation Accuracy", "Wlan")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        public string MeasurementName
        {
            get
            {
                return Internal.Measurement.MeasurementName;
            }
        }

        public int MeasurementEnabledAttributeIdentifier
        {
            get
            {
                return Internal.Measurement.MeasurementEnabledAttributeIdentifier;
            }
        }

        public IMeasurement CreateMeasurement(
            IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
        {
            // Each call constructs a new Measurement; nothing is cached or shared between
            // instances made here.
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.DSSSModAcc.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        #region Private Types and Data

        /// <summary>
        /// Created once in the constructor and returned unchanged by SettingsPanel for the life of
        /// the measurement.
        /// </summary>
        private readonly IMeasurementSettingsPanel _settingsPanel;
        /// <summary>
        /// Null until CreateAttributes runs; it then points into that call's attribute list.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;
        /// <summary>
        /// Null until CreateTraces runs; it then holds every trace that call produced.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;
        /// <summary>
        /// Null until CreateResults runs.
        /// </summary>
        private IEnumerable<IDriverAttribute> _primaryResultsAttributes;
        private readonly string _measurementEnabledTag = AttributeTag.DSSSModAcc_MeasurementEnabled.ToString();
        /// <summary>
        /// Holds a single tag, so after CreateResults the primary results array has exactly one
        /// entry, the mean RMS EVM result.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new System.Collections.Generic.List<string>() { AttributeTag.DSSSModAcc_Results_RMSEVMMean.ToString() };

        /// <summary>
        /// Shared by all instances; GetDataCaptureConfigurationAttributesTag returns these tags as
        /// strings.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new AttributeTag[]
        {
            AttributeTag.DSSSModAcc_MaximumMeasurementLength,
            AttributeTag.DSSSModAcc_PulseShapingFilterType,
            AttributeTag.DSSSModAcc_PulseShapingFilterParameter
        };

        #endregion
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        #region Exported Members

        public static string MeasurementName { get { return Strings.DSSSModulationAccuracy; } }

        /// <summary>
        /// Fixed identifier, also reported by the factory so both stay in step.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier { get { return 10498058; } }

        public override string Name { get { return MeasurementName; } }

        public override string ShortName { get { return Strings.DSSSModAcc; } }

        public override bool SupportsCompositeMeasurement { get { return true; } }

        public override IDriverAttribute MeasurementEnabledAttribute { get { return _measurementEnabledAttribute; } }

        public override IMeasurementSettingsPanel SettingsPanel { get { return _settingsPanel; } }

        public override IEnumerable<ITrace> DefaultVisibleTraces { get { return _defaultVisibleTraces; } }

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get { return _primaryResultsAttributes; } }

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // The enabled attribute is looked up in the list just created, so it is the same
            // instance the caller receives and not a separate copy.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);
            return attributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Select is deferred, so the enum-to-string conversion runs again each time the result
            // is enumerated.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            IEnumerable<IDriverAttribute> results = MeasurementResults.CreateMeasurementResults();
            // ToArray runs the tag lookups once, now, against this results list, instead of again
            // each time PrimaryResultsAttributes is enumerated.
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
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Every created trace is also reported as visible by default; no subset is chosen.
            _defaultVisibleTraces = traces;
            return traces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // The base class builds the default result tables, and this formatter controls how
            // values appear in them.
            return base.CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }

        #endregion
    }
}
