/*
 * Describes the DSSS modulation-accuracy settings panel in two tiers. The basic tier is built
 * straight from rows of tags. The advanced tier is built lazily from an unlabelled group, named
 * groups and a Power group whose gate settings come from a repeated collection. Tag arrays and
 * group dictionaries are static and shared across instances, and the builders passed in turn tag
 * names into view-model attributes using the caller's attribute dictionaries. The advanced tier's
 * group order is fixed by the call sequence inside the creator delegate.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;
using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.MeasurementSettingsPanel;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.DSSSModAcc.Internal
{
    /// <summary>
    /// Holds no instance state, and both exported methods depend only on their arguments and the
    /// static tag tables.
    /// </summary>
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        #region Private Types and Data

        /// <summary>
        /// Literal label passed to the builder for the Power group. The other group labels are the
        /// keys of the two group dictionaries.
        /// </summary>
        private const string PowerGroupLabel = "Power";

        #region Attribute Tags

        /// <summary>
        /// Each inner array is one row of the basic panel.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags = new AttributeTag[][]
        {
            new AttributeTag[]
            {
                AttributeTag.DSSSModAcc_MaximumMeasurementLength,
            },
            new AttributeTag[]
            {
                AttributeTag.DSSSModAcc_EqualizationEnabled,
            },
            new []
            {
                AttributeTag.DSSSModAcc_PulseShapingFilterType,
                AttributeTag.DSSSModAcc_PulseShapingFilterParameter,
            }
        };

        /// <summary>
        /// The acquisition length is built together with its auto switch; it is editable only
        /// while the switch is off.
        /// </summary>
        private static readonly List<(string enabledTag, string indexTag)> _tier2TagsWithAutoSwitch = new List<(string enabledTag, string indexTag)>
        {
            ( AttributeTag.DSSSModAcc_AutoAcquisitionLength.ToString(),
              AttributeTag.DSSSModAcc_AcquisitionLength.ToString() ),
        };

        /// <summary>
        /// Plain settings placed in the unlabelled first group after the acquisition-length pair.
        /// The list repeats the basic tier's four settings and adds measurement offset and burst
        /// start detection.
        /// </summary>
        private static readonly List<string> _tier2Tags = new List<string>
        {
            AttributeTag.DSSSModAcc_MeasurementOffset.ToString(),
            AttributeTag.DSSSModAcc_MaximumMeasurementLength.ToString(),
            AttributeTag.DSSSModAcc_EqualizationEnabled.ToString(),
            AttributeTag.DSSSModAcc_PulseShapingFilterType.ToString(),
            AttributeTag.DSSSModAcc_PulseShapingFilterParameter.ToString(),
            AttributeTag.DSSSModAcc_BurstStartDetectionEnabled.ToString(),
        };

        private static readonly AttributeTag[] _tier2AveragingTags = new AttributeTag[]
        {
            AttributeTag.DSSSModAcc_Averaging_Enabled,
            AttributeTag.DSSSModAcc_Averaging_Count,
        };

        private static readonly AttributeTag[] _tier2CorrectionTags = new AttributeTag[]
        {
            AttributeTag.DSSSModAcc_FrequencyErrorCorrectionEnabled,
            AttributeTag.DSSSModAcc_ChipClockErrorCorrectionEnabled,
            AttributeTag.DSSSModAcc_IQOriginOffsetCorrectionEnabled,
        };

        /// <summary>
        /// Advanced group, placed last. It includes the all-traces switch that trace availability
        /// in MeasurementTraces also depends on.
        /// </summary>
        private static readonly AttributeTag[] _tier2AdvancedTags = new AttributeTag[]
        {
            AttributeTag.DSSSModAcc_EVMUnit,
            AttributeTag.DSSSModAcc_SpectrumInverted,
            AttributeTag.DSSSModAcc_DataDecodingEnabled,
            AttributeTag.DSSSModAcc_NumberofAnalysisThreads,
            AttributeTag.DSSSModAcc_AllTracesEnabled,
        };

        /// <summary>
        /// Shown for the gate picked by the gate index: the count, the index and that gate's
        /// start and stop times.
        /// </summary>
        private static readonly string[] _powerMeasurementConfigTags = new string[]
        {
            AttributeTag.DSSSModAcc_Power_NumberofCustomGates.ToString(),
            AttributeTag.DSSSModAcc_Power_GateIndex.ToString(),
            AttributeTag.DSSSModAcc_Power_CustomGateStartTime.ToString(),
            AttributeTag.DSSSModAcc_Power_CustomGateStopTime.ToString(),
        };

        /// <summary>
        /// Groups shown before the Power group, in the order written here.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2GroupAttributesDictionaryBeforePowerMeasurement = new Dictionary<string, IList<string>>
        {
            {"Averaging", _tier2AveragingTags.Select(x => x.ToString()).ToList()},
            {"Corrections", _tier2CorrectionTags.Select(x => x.ToString()).ToList()},
        };

        /// <summary>
        /// Kept apart from the dictionary above so that the Power group can be inserted between the
        /// two.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2GroupAttributesDictionaryAfterPowerMeasurement = new Dictionary<string, IList<string>>
        {
            {"Advanced", _tier2AdvancedTags.Select(x => x.ToString()).ToList()},
        };
        #endregion

        #endregion

        #region Exported Methods

        /// <summary>
        /// Converts each row of tags to names while keeping the row structure, so the builder gets
        /// three rows: maximum length, equalization, then both pulse-shaping settings in one row.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary);
        }

        /// <summary>
        /// The advanced panel is built inside a delegate, so no view models are created until the
        /// list item calls it.
        /// </summary>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Captures the builder and both dictionaries, and nothing is built until the list item
            // runs the delegate. Each run builds fresh lists, so lookups reflect the dictionaries'
            // contents at that time.
            ViewModelAttributeListCreatorDelegate tier2ViewModelCreator = () =>
            {
                List<IViewModelAttribute> tierTwoViewModelAttributes = new List<IViewModelAttribute>();

                // The auto-switch pair and the plain settings are gathered first so they land in a
                // single group with an empty label, ahead of every named group.
                List<IViewModelAttribute> autoAttributes = new List<IViewModelAttribute>();
                autoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2TagsWithAutoSwitch));
                autoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2Tags, attributeDictionary));
                tierTwoViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(string.Empty, autoAttributes));

                // Averaging and Corrections follow the unlabelled group.
                tierTwoViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2GroupAttributesDictionaryBeforePowerMeasurement));

                // Power is added here so it sits after Corrections and before Advanced.
                tierTwoViewModelAttributes.AddRange(CreateTier2PowerMeasurementGroup(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary));

                tierTwoViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2GroupAttributesDictionaryAfterPowerMeasurement));

                return tierTwoViewModelAttributes;
            };

            // A single list item carries the creator delegate. It is titled with the localized
            // DSSS ModAcc string and identified by the measurement name.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.DSSSModAcc, Measurement.MeasurementName, tier2ViewModelCreator),
            };
        }
        #endregion

        #region Others

        /// <summary>
        /// Builds the Power group from the power measurement switch first, then the gate settings
        /// read from the repeated collection keyed by the gate index tag. Both parts are wrapped
        /// under the Power label.
        /// </summary>
        private IEnumerable<IViewModelAttribute> CreateTier2PowerMeasurementGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            List<IViewModelAttribute> tierTwoAttributes = new List<IViewModelAttribute>();
            // The switch is looked up in the plain attribute dictionary, not in the collection
            // dictionary used for the gate settings.
            tierTwoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(EnumerableHelper.ToEnumerable(AttributeTag.DSSSModAcc_Power_MeasurementEnabled.ToString()), attributeDictionary));
            // The gate index selects one entry of the repeated collection; the start and stop
            // times are shown for that gate.
            tierTwoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.DSSSModAcc_Power_GateIndex.ToString(), attributeCollectionDictionary, _powerMeasurementConfigTags));

            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(PowerGroupLabel, tierTwoAttributes);
        }
        #endregion
    }
}
