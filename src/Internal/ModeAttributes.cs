using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Internal
{
    /// <summary>
    /// Builds the attributes of the WLAN signal that every measurement reads: the standard, the
    /// OFDM channel bandwidth and the OFDM PPDU settings.
    /// </summary>
    internal static class ModeAttributes
    {
        private const string ModeFolder = "Wlan";

        /// <summary>
        /// Channel bandwidths in hertz, as the phase rotation results compare them.
        /// </summary>
        private static readonly Dictionary<double, string> _channelBandwidthEnumValuePairs = new Dictionary<double, string>
        {
            { 20e6, "20 MHz" },
            { 40e6, "40 MHz" },
            { 80e6, "80 MHz" },
            { 160e6, "160 MHz" },
            { 320e6, "320 MHz" }
        };

        /// <summary>
        /// Keys are the values of PPDUTypeEnum.
        /// </summary>
        private static readonly Dictionary<long, string> _ppduTypeEnumValuePairs = new Dictionary<long, string>
        {
            { (long)PPDUTypeEnum.NonHT, "Non-HT" },
            { (long)PPDUTypeEnum.Mixed, "Mixed" },
            { (long)PPDUTypeEnum.Greenfield, "Greenfield" },
            { (long)PPDUTypeEnum.SU, "SU" },
            { (long)PPDUTypeEnum.MU, "MU" },
            { (long)PPDUTypeEnum.ExtendedRangeSU, "Extended Range SU" },
            { (long)PPDUTypeEnum.Triggerbased, "Trigger-based" }
        };

        /// <summary>
        /// The standard and the channel bandwidth set the ranges that the other attributes and the
        /// data capture depend on.
        /// </summary>
        private static readonly AttributeTag[] _signalDefiningTags = new AttributeTag[]
        {
            AttributeTag.Standard,
            AttributeTag.OFDM_ChannelBandwidth
        };

        public static IEnumerable<IDriverAttribute> CreateModeAttributes(AttributeCreationInfo attributeCreationInfo)
        {
            return new List<IDriverAttribute>
            {
                new StandardAttribute(),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 10485762, new Dictionary<string, int> { { "WLANSignal", 0 } }, true, false, "Channel Bandwidth", AttributeTag.OFDM_ChannelBandwidth.ToString(), ModeFolder, new OFDMAttributesVisibilityStateChecker(), _channelBandwidthEnumValuePairs, 20e6, true, false),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 10485788, new Dictionary<string, int> { { "WLANSignal", 0 } }, true, false, "Auto PPDU Type Detection Enabled", AttributeTag.OFDM_Advanced_AutoPPDUTypeDetectionEnabled.ToString(), ModeFolder, new OFDMAttributesVisibilityStateChecker(), true, true),
                // The PPDU type is chosen by the user only while automatic detection is off.
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 10485789, new Dictionary<string, int> { { "WLANSignal", 0 } }, true, false, "PPDU Type", AttributeTag.OFDM_Advanced_PPDUType.ToString(), ModeFolder, new CompositeStateChecker(new OFDMAttributesVisibilityStateChecker(), new AutoAttributeStateChecker(AttributeTag.OFDM_Advanced_AutoPPDUTypeDetectionEnabled.ToString(), false)), _ppduTypeEnumValuePairs, (long)PPDUTypeEnum.NonHT, true, false),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 10485790, new Dictionary<string, int> { { "WLANSignal", 0 } }, true, false, "Phase Rotation Auto Detection Enabled", AttributeTag.OFDM_Advanced_PhaseRotation_AutoDetectionEnabled.ToString(), ModeFolder, new StandardBasedVisibilityStateChecker(new List<StandardEnum> { StandardEnum.WLAN80211be }), true, true)
            };
        }

        /// <summary>
        /// The signal-defining attributes are written before any other, so the driver's defaults
        /// of the rest follow them.
        /// </summary>
        public static IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(IDictionary<string, IDriverAttribute> modeAttributesByTag)
        {
            return _signalDefiningTags.Select(tag => modeAttributesByTag[tag.ToString()]).ToList();
        }

        /// <summary>
        /// After an error the standard is read back first, since every other attribute's state
        /// depends on it.
        /// </summary>
        public static IEnumerable<IDriverAttribute> GetAttributesThatNeedToBeQueriedInErroredState(IDictionary<string, IDriverAttribute> modeAttributesByTag, IEnumerable<IDriverAttribute> attributes)
        {
            return new List<IDriverAttribute> { modeAttributesByTag[AttributeTag.Standard.ToString()] };
        }

        public static IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return _signalDefiningTags.Select(tag => tag.ToString());
        }
    }
}
