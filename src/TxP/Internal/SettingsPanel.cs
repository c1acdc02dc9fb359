namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.TxP.Internal
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.MeasurementSettingsPanel;

    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// Each inner array is one row of the basic panel, and its tags are laid out together on
        /// that row.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags = new AttributeTag[][]
        {
            new AttributeTag[]
            {
                AttributeTag.TxP_MaximumMeasurementInterval,
            },
            new []
            {
                AttributeTag.TxP_Averaging_Enabled,
                AttributeTag.TxP_Averaging_Count,
            }
        };

        /// <summary>
        /// These attributes form one unlabelled group at the top of the advanced panel.
        /// </summary>
        private static readonly List<string> _tier2Tags = new List<string>
        {
            AttributeTag.TxP_MaximumMeasurementInterval.ToString(),
            AttributeTag.TxP_BurstDetectionEnabled.ToString(),
        };

        private static readonly AttributeTag[] _tier2AveragingTags = new AttributeTag[]
        {
            AttributeTag.TxP_Averaging_Enabled,
            AttributeTag.TxP_Averaging_Count,
        };

        private static readonly AttributeTag[] _tier2AdvancedTags = new AttributeTag[]
        {
            AttributeTag.TxP_AllTracesEnabled,
        };

        /// <summary>
        /// Group headings come from the dictionary keys, and the groups are shown in the order the
        /// entries are written here.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2GroupAttributesDictionary = new Dictionary<string, IList<string>>
        {
            {"Averaging", _tier2AveragingTags.Select(x => x.ToString()).ToList()},
            {"Advanced", _tier2AdvancedTags.Select(x => x.ToString()).ToList()},
        };

        /// <summary>
        /// Each tag row becomes one row of the basic panel, in the order of _tier1Tags.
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
            ViewModelAttributeListCreatorDelegate tier2ViewModelCreator = () =>
            {
                List<IViewModelAttribute> tierTwoViewModelAttributes = new List<IViewModelAttribute>();

                // A group label of string.Empty shows no heading.
                tierTwoViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(string.Empty, tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2Tags, attributeDictionary).ToList()));
                tierTwoViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2GroupAttributesDictionary));

                return tierTwoViewModelAttributes;
            };

            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem("TxP", Measurement.MeasurementName, tier2ViewModelCreator),
            };
        }
    }
}
