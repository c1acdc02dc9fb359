/*
 * Declares which OFDM modulation accuracy settings a two-tier settings panel shows and in what
 * order. Tier one is a fixed grid of tag rows turned into view model attributes in a single
 * builder call. Tier two is assembled inside a delegate handed to the list item factory, so it
 * runs only when that delegate is invoked. It produces an untitled group of general settings, the
 * titled groups from the first dictionary, a multi-point noise calibration group with a list-mode
 * table, a power group backed by a repeated-attribute collection, and finally the titled groups
 * from the second dictionary. All tag lists are static and are resolved against the attribute
 * dictionary the builder passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.WlanMX.Attributes;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;
using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.MeasurementSettingsPanel;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        #region Private Types and Data

        /// <summary>
        /// Titles for the two groups built by the helper methods; every other titled group takes
        /// its title from a dictionary key.
        /// </summary>
        private const string MultiPointNoiseCalGroupLabel = "Multi-Point Noise Calibration";
        private const string PowerGroupLabel = "Power";

        #region Attribute Tags

        /// <summary>
        /// The outer array is passed as rows and each inner array as that row's columns, so the
        /// first row pairs maximum measurement length with the auto-level button. Some of these
        /// tags also appear in tier two.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags = new AttributeTag[][]
        {
            new []
            {
                AttributeTag.OFDMModAcc_MaximumMeasurementLength,
                AttributeTag.OFDMModAcc_AutoLevel_ActionButton,
            },
            new AttributeTag[]
            {
                AttributeTag.OFDMModAcc_FrequencyErrorEstimationMethod,
            },
            new []
            {
                AttributeTag.OFDMModAcc_AmplitudeTrackingEnabled,
                AttributeTag.OFDMModAcc_PhaseTrackingEnabled,
            },
            new AttributeTag[]
            {
                AttributeTag.OFDMModAcc_SymbolClockErrorCorrectionEnabled,
            }
        };

        /// <summary>
        /// Each pair gives an enabled tag and the index tag it goes with, and the pair is passed
        /// together to CreateAutoCompositeViewModelAttributes. The result heads the untitled
        /// tier-two group, ahead of the plain tags below.
        /// </summary>
        private static readonly List<(string enabledTag, string indexTag)> _tier2TagsWithAutoSwitch = new List<(string enabledTag, string indexTag)>
        {
            ( AttributeTag.OFDMModAcc_AutoAcquisitionLength.ToString(),
              AttributeTag.OFDMModAcc_AcquisitionLength.ToString() ),
        };

        /// <summary>
        /// Plain tags for the untitled tier-two group, added after the auto pair in this order.
        /// </summary>
        private static readonly List<string> _tier2Tags = new List<string>
        {
            AttributeTag.OFDMModAcc_MeasurementOffset.ToString(),
            AttributeTag.OFDMModAcc_MaximumMeasurementLength.ToString(),
            AttributeTag.OFDMModAcc_FrequencyErrorEstimationMethod.ToString(),
            AttributeTag.OFDMModAcc_CommonClockSourceEnabled.ToString(),
            AttributeTag.OFDMModAcc_AmplitudeTrackingEnabled.ToString(),
            AttributeTag.OFDMModAcc_PhaseTrackingEnabled.ToString(),
            AttributeTag.OFDMModAcc_SymbolClockErrorCorrectionEnabled.ToString(),
            AttributeTag.OFDMModAcc_UnusedToneErrorMaskReference.ToString(),
        };

        private static readonly AttributeTag[] _tier2ChannelEstimationTags = new AttributeTag[]
        {
            AttributeTag.OFDMModAcc_ChannelEstimation_Type,
            AttributeTag.OFDMModAcc_ChannelEstimation_InterpolationType,
            AttributeTag.OFDMModAcc_ChannelEstimation_SmoothingLength,
            AttributeTag.OFDMModAcc_ChannelEstimation_RelativeDelaySpread,
            AttributeTag.OFDMModAcc_ChannelEstimation_LLTFEnabled,
        };

        private static readonly AttributeTag[] _tier2AveragingTags = new AttributeTag[]
        {
            AttributeTag.OFDMModAcc_Averaging_Enabled,
            AttributeTag.OFDMModAcc_Averaging_Count,
            AttributeTag.OFDMModAcc_Averaging_Type,
            AttributeTag.OFDMModAcc_VectorAveraging_TimeAlignmentEnabled,
            AttributeTag.OFDMModAcc_VectorAveraging_PhaseAlignmentEnabled,
        };

        private static readonly AttributeTag[] _tier2EVMReferenceDataSymbolsTags = new AttributeTag[]
        {
            AttributeTag.OFDMModAcc_EVMReferenceDataSymbolMode,
            AttributeTag.OFDMModAcc_EVMReferenceDataSymbols_LoadReferenceWaveform_ActionButton
        };

        private static readonly AttributeTag[] _tier2AdvancedTags = new AttributeTag[]
        {
            AttributeTag.OFDMModAcc_EVMUnit,
            AttributeTag.OFDMModAcc_BurstStartDetectionEnabled,
            AttributeTag.OFDMModAcc_SpectrumInverted,
            AttributeTag.OFDMModAcc_DataDecodingEnabled,
            AttributeTag.OFDMModAcc_AllTracesEnabled,
        };

        /// <summary>
        /// Members of the power gate collection keyed by Power_GateIndex; the gate index tag is
        /// both the collection key and one of the listed members.
        /// </summary>
        private static readonly string[] _powerMeasurementConfigTags = new string[]
        {
            AttributeTag.OFDMModAcc_Power_NumberofCustomGates.ToString(),
            AttributeTag.OFDMModAcc_Power_GateIndex.ToString(),
            AttributeTag.OFDMModAcc_Power_CustomGateStartTime.ToString(),
            AttributeTag.OFDMModAcc_Power_CustomGateStopTime.ToString(),
        };

        private static readonly AttributeTag[] _tier2IQImpairmentsConfigTags = new AttributeTag[]
        {
            AttributeTag.OFDMModAcc_IQImpairments_EstimationEnabled,
            AttributeTag.OFDMModAcc_IQImpairments_Model,
            AttributeTag.OFDMModAcc_IQImpairments_IQImpairmentsPerSubcarrierEnabled,
            AttributeTag.OFDMModAcc_IQImpairments_IQGainImbalanceCorrectionEnabled,
            AttributeTag.OFDMModAcc_IQImpairments_IQQuadratureErrorCorrectionEnabled,
            AttributeTag.OFDMModAcc_IQImpairments_IQTimingSkewCorrectionEnabled,
        };

        private static readonly AttributeTag[] _tier2OptimizeDynamicRangeForEVMConfigTags = new AttributeTag[]
        {
            AttributeTag.OFDMModAcc_OptimizeDynamicRangeForEVM_Enabled,
            AttributeTag.OFDMModAcc_OptimizeDynamicRangeForEVM_Margin,
        };

        private static readonly AttributeTag[] _tier2NoiseCompensationConfigTags = new AttributeTag[]
        {
            AttributeTag.OFDMModAcc_NoiseCompensation_Enabled,
            AttributeTag.OFDMModAcc_NoiseCompensation_ReferenceLevelCoercionLimit,
        };

        private static readonly AttributeTag[] _tier2SinglePointNoiseCalibrationTags = new AttributeTag[]
        {
            AttributeTag.OFDMModAcc_Calibrate_ActionButton,
        };

        /// <summary>
        /// Multi-point noise calibration is split into three lists so the list-mode table built
        /// from the array tags sits between the shared LO setting and the calibrate buttons and
        /// reference level range.
        /// </summary>
        private static readonly AttributeTag[] _tier2MultiPointNoiseCalibrationTagsBeforeArrayAttributes = new AttributeTag[]
        {
            AttributeTag.OFDMModAcc_NoiseCalibrate_SharedLOConnection,
        };

        /// <summary>
        /// Kept as strings because they go to the list-mode column factory rather than the
        /// tag-based builder, and each tag gives one table column.
        /// </summary>
        private static readonly string[] _tier2MultiPointNoiseCalibrationArrayAttributeTags = new string[]
        {
            AttributeTag.OFDMModAcc_NoiseCompensation_CenterFrequencyArray.ToString(),
            AttributeTag.OFDMModAcc_NoiseCompensation_ChannelBandwidthArray.ToString(),
        };

        private static readonly AttributeTag[] _tier2AutoLevelForEvmTags = new AttributeTag[]
        {
            AttributeTag.OFDMModAcc_AllowOverflow,
            AttributeTag.OFDMModAcc_AutoLevel_ActionButton,
        };

        private static readonly AttributeTag[] _tier2MultiPointNoiseCalibrationTagsAfterArrayAttributes = new AttributeTag[]
        {
            AttributeTag.OFDMModAcc_NoiseCalibrate_2400MChannels_ActionButton,
            AttributeTag.OFDMModAcc_NoiseCalibrate_5000MChannels_ActionButton,
            AttributeTag.OFDMModAcc_NoiseCalibrate_6000MChannels_ActionButton,
            AttributeTag.OFDMModAcc_NoiseCompensation_ReferenceLevelMinimum,
            AttributeTag.OFDMModAcc_NoiseCompensation_ReferenceLevelMaximum,
            AttributeTag.OFDMModAcc_NoiseCompensation_ReferenceLevelStepSize,
            AttributeTag.OFDMModAcc_NoiseCalibrate_ActionButton,
        };

        /// <summary>
        /// Keys are group titles and values are tag strings, converted once when the type
        /// initializes. The auto-level title comes from a shared resource string instead of a
        /// literal, unlike the other keys.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2GroupAttributesDictionaryBeforeMultiPointNoiseCalibration = new Dictionary<string, IList<string>>
        {
            {"Averaging", _tier2AveragingTags.Select(x => x.ToString()).ToList()},
            {"Channel Estimation", _tier2ChannelEstimationTags.Select(x => x.ToString()).ToList()},
            {NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.AutoLevelForEvm, _tier2AutoLevelForEvmTags.Select(x => x.ToString()).ToList()},
            {"IQ Impairments", _tier2IQImpairmentsConfigTags.Select(x => x.ToString()).ToList()},
            {"Noise Compensation", _tier2NoiseCompensationConfigTags.Select(x => x.ToString()).ToList()},
            {"Single-Point Noise Calibration", _tier2SinglePointNoiseCalibrationTags.Select(x => x.ToString()).ToList()},
        };

        /// <summary>
        /// Built after the power group, so these three groups, the one holding the Load Reference
        /// Waveform button included, end the tier-two list.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2GroupAttributesDictionaryAfterPowerMeasurement = new Dictionary<string, IList<string>>
        {
            {"EVM Reference Data Symbols",_tier2EVMReferenceDataSymbolsTags.Select(x => x.ToString()).ToList() },
            {"Advanced", _tier2AdvancedTags.Select(x => x.ToString()).ToList()},
            {"Optimize Dynamic Range for EVM", _tier2OptimizeDynamicRangeForEVMConfigTags.Select(x => x.ToString()).ToList() },
        };
        #endregion

        #endregion

        #region Exported Methods

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Converts the nested enum arrays to nested strings row by row, keeping the row layout
            // for the builder.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary);
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The tier-two content is built inside this delegate instead of right away, and a new
            // list is built on each call.
            ViewModelAttributeListCreatorDelegate tier2ViewModelCreator = () =>
            {
                List<IViewModelAttribute> tierTwoViewModelAttributes = new List<IViewModelAttribute>();

                // Runs before any view model attribute is created, so the button's strategy has
                // its prerequisites when the last group is built. The dictionary indexer throws if
                // the button tag is missing, while the as-casts make the call do nothing if the
                // attribute or its strategy has another type.
                InitializeReferenceWaveformCustomVisualStrategy(tierTwoSettingsPanelBuilder, attributeDictionary);

                List<IViewModelAttribute> autoAttributes = new List<IViewModelAttribute>();
                autoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2TagsWithAutoSwitch));
                autoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2Tags, attributeDictionary));
                // An empty title makes this the untitled group at the top of tier two.
                tierTwoViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(string.Empty, autoAttributes));

                tierTwoViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2GroupAttributesDictionaryBeforeMultiPointNoiseCalibration));

                // Group order matters: the earlier dictionary groups come first, then multi-point
                // noise calibration, then power, then the later dictionary groups.
                tierTwoViewModelAttributes.AddRange(CreateTier2MultiPointNoiseCalibrationGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                tierTwoViewModelAttributes.AddRange(CreateTier2PowerMeasurementGroup(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary));

                tierTwoViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2GroupAttributesDictionaryAfterPowerMeasurement));

                return tierTwoViewModelAttributes;
            };

            // Tier two holds a single list item labelled with the short name and the full
            // measurement name; its content comes from the delegate.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.OFDMModAcc, Measurement.MeasurementName, tier2ViewModelCreator),
            };
        }
        #endregion

        #region Others

        private IEnumerable<IViewModelAttribute> CreateTier2MultiPointNoiseCalibrationGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            List<IViewModelAttribute> tierTwoAttributes = new List<IViewModelAttribute>();
            // The shared LO setting is placed above the table.
            tierTwoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2MultiPointNoiseCalibrationTagsBeforeArrayAttributes.Select(x => x.ToString()), attributeDictionary));

            // One column per array tag, both read from the same attribute dictionary as the other
            // settings.
            IList<ListModeControlColumnParameters> columns = ListModeControlColumnParametersFactory.CreateListModeControlColumnParameters(_tier2MultiPointNoiseCalibrationArrayAttributeTags, attributeDictionary);
            tierTwoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateListModeControlViewModelAttributes(columns));

            // Calibrate buttons and reference level minimum, maximum and step size are placed
            // below the table.
            tierTwoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2MultiPointNoiseCalibrationTagsAfterArrayAttributes.Select(x => x.ToString()), attributeDictionary));

            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(MultiPointNoiseCalGroupLabel, tierTwoAttributes);
        }

        private IEnumerable<IViewModelAttribute> CreateTier2PowerMeasurementGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            List<IViewModelAttribute> tierTwoAttributes = new List<IViewModelAttribute>();
            // The power enabled flag is a single plain attribute, wrapped as a one-item sequence
            // so the tag-based builder can take it, and it is placed above the gate settings.
            tierTwoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(EnumerableHelper.ToEnumerable(AttributeTag.OFDMModAcc_Power_MeasurementEnabled.ToString()), attributeDictionary));
            // Gate settings come from the collection keyed by the gate index tag, so they follow
            // the gate chosen in that collection and not a single fixed attribute.
            tierTwoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.OFDMModAcc_Power_GateIndex.ToString(), attributeCollectionDictionary, _powerMeasurementConfigTags));

            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(PowerGroupLabel, tierTwoAttributes);
        }

        /// <summary>
        /// Gives the Load Reference Waveform button's visual strategy the attribute dictionary and settings panel builder.
        /// </summary>
        private void InitializeReferenceWaveformCustomVisualStrategy(ISettingsPanelBuilder settingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            ((attributeDictionary[AttributeTag.OFDMModAcc_EVMReferenceDataSymbols_LoadReferenceWaveform_ActionButton.ToString()] as ActionAttribute)?.CustomVisualStrategy as ReferenceWaveformCustomVisualStrategy)?.SetPreRequisites(attributeDictionary, settingsPanelBuilder);
        }
        #endregion
    }
}
