/*
 * Power ramp settings panel. Tier one shows the acquisition length as a single row with a single
 * column. Tier two has one list item named after the measurement. That item's view models are
 * built by a delegate from three tag groups, and the acquisition length appears again in one of
 * them.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Linq;
using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.MeasurementSettingsPanel;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.PowerRamp.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// Rows of columns: one row holding one column.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags = new AttributeTag[][]
        {
            new AttributeTag[]
            {
                AttributeTag.PowerRamp_AcquisitionLength,
            }
        };

        /// <summary>
        /// Maps a group label to the tags in that group. Averaging holds the enable switch and the
        /// count, and Advanced holds the all-traces switch and the analysis thread count.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2GroupAttributesDictionary = new Dictionary<string, IList<string>>
        {
            { string.Empty, new List<string> { AttributeTag.PowerRamp_AcquisitionLength.ToString() } },
            { "Averaging", new List<string> { AttributeTag.PowerRamp_Averaging_Enabled.ToString(), AttributeTag.PowerRamp_Averaging_Count.ToString() } },
            { "Advanced", new List<string> { AttributeTag.PowerRamp_AllTracesEnabled.ToString(), AttributeTag.PowerRamp_NumberofAnalysisThreads.ToString() } },
        };

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Each row is converted to string tags while the row and column shape is kept.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary);
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The view models are built only when the delegate is invoked. Because it captures the
            // builder and the attribute dictionary, both must still be valid at that time.
            ViewModelAttributeListCreatorDelegate tier2ViewModelCreator = () => tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2GroupAttributesDictionary).ToList();

            // The measurement name is used for both name arguments of the single list item.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Measurement.MeasurementName, Measurement.MeasurementName, tier2ViewModelCreator),
            };
        }
    }
}
