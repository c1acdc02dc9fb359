/*
 * A boolean attribute that works like a one-shot command. Configuring it while it is true asks the
 * mode operations for this band's noise-calibration channel list. The returned center frequencies
 * and bandwidths are written into the two shared array attributes, those arrays are configured,
 * and the flag goes back to false. Configuring it while it is false only marks it clean. The
 * arrays' current values are passed in and are replaced by whatever the call returns.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Internal;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    /// <summary>
    /// Set by a band's Load Channels button. When configured while set, it loads that band's
    /// channels into the shared center frequency and channel bandwidth arrays of the noise
    /// calibration, and clears itself.
    /// </summary>
    internal sealed class OFDMModAccNoiseCalibrateChannelAttribute : BooleanAttribute
    {
        private readonly WLANBand _wlanBand;
        private readonly DoubleArrayAttribute _centerFrequencyArrayAttribute;
        private readonly DoubleArrayAttribute _channelBandwidthArrayAttribute;

        public OFDMModAccNoiseCalibrateChannelAttribute(WLANBand wlanBand, string label, string tag, IStateChecker stateChecker,
            DoubleArrayAttribute centerFrequencyArrayAttribute, DoubleArrayAttribute channelBandwidthArrayAttribute)
            : base(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 0, new Dictionary<string, int> { { "WLANSignal", 0 } }, label, tag, "OFDMModAcc", stateChecker, false)
        {
            _wlanBand = wlanBand;
            _centerFrequencyArrayAttribute = centerFrequencyArrayAttribute;
            _channelBandwidthArrayAttribute = channelBandwidthArrayAttribute;
        }

        public override void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            if (CurrentValue)
            {
                double[] centerFrequencies = _centerFrequencyArrayAttribute.CurrentValue;
                double[] channelBandwidths = _channelBandwidthArrayAttribute.CurrentValue;
                ((IModeOperationsInternal)driverOperations.ModeOperations).GetOFDMModAccNoiseCalibrateChannelList(_wlanBand, ref centerFrequencies, ref channelBandwidths);
                _centerFrequencyArrayAttribute.CurrentValue = centerFrequencies;
                _channelBandwidthArrayAttribute.CurrentValue = channelBandwidths;
                // The arrays are configured only after both values are set, so the driver receives
                // a matching frequency and bandwidth list.
                _centerFrequencyArrayAttribute.Configure(driverOperations);
                _channelBandwidthArrayAttribute.Configure(driverOperations);
                // Clearing the flag makes later Configure calls do nothing until the Load Channels
                // button sets it again.
                CurrentValue = false;
            }
            // Runs on both paths, so an unset flag is still marked clean.
            MarkClean();
        }
    }
}
