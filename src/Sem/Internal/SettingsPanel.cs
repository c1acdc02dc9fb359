/*
 * Builds the basic and advanced settings panels of the spectral emission mask measurement from
 * static tag tables. The basic panel is built at once from rows of tags. The advanced panel is
 * built inside a delegate handed to a single list item, so its view models are created only when
 * that delegate runs. Its content comes in a fixed order: an unlabelled group of auto composites
 * and general settings, then the Averaging and Advanced groups, then an Offsets group drawn from
 * the offset collection. The tables are static and shared by every instance, and each method
 * passes tag strings with the given dictionaries to the builder it receives.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.MeasurementSettingsPanel;

    /// <summary>
    /// Keeps no instance state, so what each method returns depends only on the builder and the
    /// dictionaries passed to it.
    /// </summary>
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// Heading of the last group of the advanced panel; the general group at the top uses
        /// string.Empty and so shows no heading.
        /// </summary>
        private const string OffsetsGroupLabel = "Offsets";

        /// <summary>
        /// Each inner array is one row of the basic panel.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags = new AttributeTag[][]
        {
            new AttributeTag[]
            {
                AttributeTag.SEM_MaskType,
            },
            new[]
            {
                AttributeTag.SEM_Span_Auto,
                AttributeTag.SEM_Span_Span,
            },
            new[]
            {
                AttributeTag.SEM_SweepTime_Auto,
                AttributeTag.SEM_SweepTime_Interval,
            },
        };

        /// <summary>
        /// Each pair couples an "auto" switch tag with the value tag it controls, built as one
        /// composite control.
        /// </summary>
        private static readonly List<(string enabledTag, string indexTag)> _tier2TagsWithAutoSwitch = new List<(string enabledTag, string indexTag)>
        {
            ( AttributeTag.SEM_Span_Auto.ToString(),
              AttributeTag.SEM_Span_Span.ToString() ),
            ( AttributeTag.SEM_SweepTime_Auto.ToString(),
              AttributeTag.SEM_SweepTime_Interval.ToString() ),
        };

        /// <summary>
        /// These go with the auto composites into the unlabelled group at the top of the advanced
        /// panel.
        /// </summary>
        private static readonly List<string> _tier2Tags = new List<string>
        {
            AttributeTag.SEM_MaskType.ToString(),
            AttributeTag.SEM_Carrier_IntegrationBandwidth.ToString(),
            AttributeTag.SEM_AmplitudeCorrectionType.ToString(),
        };

        /// <summary>
        /// Static initializers run in the order they are written, and the group dictionary below
        /// reads this array and the next one, so both must stay declared above it or the dictionary
        /// would read null.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingTags = new AttributeTag[]
        {
            AttributeTag.SEM_Averaging_Enabled,
            AttributeTag.SEM_Averaging_Count,
            AttributeTag.SEM_Averaging_Type,
        };

        /// <summary>
        /// Only these two tags make up the "Advanced" group.
        /// </summary>
        private static readonly AttributeTag[] _tier2AdvancedTags = new AttributeTag[]
        {
            AttributeTag.SEM_AllTracesEnabled,
            AttributeTag.SEM_NumberofAnalysisThreads,
        };

        /// <summary>
        /// The count and index of the offset collection, then the limits of each offset.
        /// </summary>
        private static readonly string[] _offsetTags = new string[]
        {
            AttributeTag.SEM_Offset_NumberofOffsets.ToString(),
            AttributeTag.SEM_Offset_OffsetIndex.ToString(),
            AttributeTag.SEM_Offset_StartFrequency.ToString(),
            AttributeTag.SEM_Offset_StopFrequency.ToString(),
            AttributeTag.SEM_Offset_Sideband.ToString(),
            AttributeTag.SEM_Offset_RelativeLimit_Start.ToString(),
            AttributeTag.SEM_Offset_RelativeLimit_Stop.ToString(),
        };

        /// <summary>
        /// Group headings come from the dictionary keys, in the order written here.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2GroupAttributesDictionary = new Dictionary<string, IList<string>>
        {
            {"Averaging", _tier2AveragingTags.Select(x => x.ToString()).ToList()},
            {"Advanced", _tier2AdvancedTags.Select(x => x.ToString()).ToList()},
        };

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Each row of enum tags becomes a sequence of tag strings and the rows are kept, so
            // the builder receives three rows of one, two and two tags.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary);
        }

        /// <summary>
        /// The advanced panel: the general group, the named groups, then the offsets.
        /// </summary>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The lambda captures the builder and both dictionaries, and each call builds a new
            // list from them.
            ViewModelAttributeListCreatorDelegate tier2ViewModelCreator = () =>
            {
                List<IViewModelAttribute> tierTwoViewModelAttributes = new List<IViewModelAttribute>();

                // Collects the composites and the plain tags so that they share one group.
                List<IViewModelAttribute> autoAttributes = new List<IViewModelAttribute>();
                // Span and sweep time appear in the advanced panel only through these pairs, and
                // their composites come before the plain tags.
                autoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2TagsWithAutoSwitch));
                autoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2Tags, attributeDictionary));
                // The empty label gives the top group no heading.
                tierTwoViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(string.Empty, autoAttributes));

                // Produces the Averaging group and then the Advanced group, with headings taken
                // from the dictionary keys.
                tierTwoViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2GroupAttributesDictionary));

                // The offset index selects one offset of the collection; its limits are shown for
                // that offset.
                List<IViewModelAttribute> offsetAttributes = tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.SEM_Offset_OffsetIndex.ToString(), attributeCollectionDictionary, _offsetTags).ToList();
                // The offsets are added last, so they appear below the named groups.
                tierTwoViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(OffsetsGroupLabel, offsetAttributes));

                return tierTwoViewModelAttributes;
            };

            // The whole advanced panel is one list item, labelled with the SEM resource string and
            // the measurement name, and its contents come from the delegate above.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.SEM, Measurement.MeasurementName, tier2ViewModelCreator),
            };
        }
    }
}
