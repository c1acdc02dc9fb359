/*
 * Builds the mode settings panel's view models in three labelled groups, added in this order:
 * signal, OFDM and user. The signal group's tags come from the selected port and de-embedding
 * attribute infos given to the constructor, plus the standard tag. The OFDM group's tags come from
 * a fixed list. The user group is built from the repeated-attribute collection rather than the
 * flat attribute dictionary. The builder turns the tags into view models and wraps each list in a
 * group, and the three groups are joined into one list.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Internal
{
    /// <summary>
    /// The mode's settings panel: the signal group with the port and de-embedding settings, the
    /// OFDM group, and the user configuration for one user index at a time.
    /// </summary>
    internal sealed class ModeSettingsPanel : IModeSettingsPanel
    {
        /// <summary>
        /// The OFDM group's tags, in the order they are passed to the builder. They are converted
        /// to strings on each call, because the builder takes string tags.
        /// </summary>
        private static readonly AttributeTag[] _ofdmTags = new AttributeTag[]
        {
            AttributeTag.OFDM_ChannelBandwidth,
            AttributeTag.OFDM_Advanced_AutoPPDUTypeDetectionEnabled,
            AttributeTag.OFDM_Advanced_PPDUType,
            AttributeTag.OFDM_Advanced_PhaseRotation_AutoDetectionEnabled,
        };

        /// <summary>
        /// Kept as strings because the collection-based builder call takes string tags. The user
        /// index tag appears here and is also used as the collection key when the user group is
        /// built.
        /// </summary>
        private static readonly string[] _userTags = new string[]
        {
            AttributeTag.OFDM_Advanced_NumberofUsers.ToString(),
            AttributeTag.OFDM_Advanced_UserIndex.ToString(),
            AttributeTag.OFDM_Advanced_MCSIndex.ToString(),
            AttributeTag.OFDM_Advanced_RUSize.ToString(),
            AttributeTag.OFDM_Advanced_RUOffset.ToString(),
        };

        /// <summary>
        /// These two infos supply the port and de-embedding tags, which are not taken from fixed
        /// AttributeTag values in this class.
        /// </summary>
        private readonly RFmxAttributeInfo _selectedPortAttributeInfo;
        private readonly RFmxAttributeInfo _deembeddingFilePathAttributeInfo;

        public ModeSettingsPanel(RFmxAttributeInfo selectedPortAttributeInfo, RFmxAttributeInfo deembeddingFilePathAttributeInfo)
        {
            _selectedPortAttributeInfo = selectedPortAttributeInfo;
            _deembeddingFilePathAttributeInfo = deembeddingFilePathAttributeInfo;
        }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributes(ITierTwoSettingsPanelBuilder settingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The signal group goes first, then OFDM, then user, so the panel shows them in that
            // order.
            List<IViewModelAttribute> viewModelAttributes = new List<IViewModelAttribute>();

            List<string> wlanTags = new List<string> { _selectedPortAttributeInfo.Tag, AttributeTag.Standard.ToString(), _deembeddingFilePathAttributeInfo.Tag };
            viewModelAttributes.AddRange(settingsPanelBuilder.CreateGroupWithAttributes(Strings.WlanLabel, settingsPanelBuilder.CreateViewModelAttributesFromTags(wlanTags, attributeDictionary).ToList()));
            viewModelAttributes.AddRange(settingsPanelBuilder.CreateGroupWithAttributes(Strings.OFDMLabel, settingsPanelBuilder.CreateViewModelAttributesFromTags(_ofdmTags.Select(x => x.ToString()), attributeDictionary).ToList()));
            // The user attributes are looked up in the collection dictionary under the user index
            // tag, so they follow whichever user index is selected rather than coming from the
            // flat attribute dictionary.
            viewModelAttributes.AddRange(settingsPanelBuilder.CreateGroupWithAttributes(Strings.UserLabel, settingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.OFDM_Advanced_UserIndex.ToString(), attributeCollectionDictionary, _userTags).ToList()));

            return viewModelAttributes;
        }
    }
}
