using NationalInstruments.ComponentModel;
using NationalInstruments.Controls;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Internal;
using NationalInstruments.RFmx.InstrMX.Fx45;
using System;
using System.Collections.Generic;
using System.Linq;
using RFmxWlanMX = NationalInstruments.RFmx.WlanMX.Fx45.RFmxWlanMX;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    /// <summary>
    /// Configures the path of a WAVEFORM file to be used as a reference waveform for all measurments of the Wlan signal type.
    /// </summary>
    public class OFDMModAccFilePathAttribute : StringAttribute
    {
        /// <summary>
        /// Filled by the read in Configure and passed to the delegate; it persists after the call,
        /// so a failed read can leave the last loaded waveform in place.
        /// </summary>
        private ComplexWaveform<ComplexSingle> _referenceWaveform;
        private readonly ConfigureReferenceWaveformDelegate _configureReferenceWaveformDelegate;

        /// <summary>
        /// Represents the reference to the function that configures the reference waveform.
        /// </summary>
        /// <param name="driverOperations">Represents the driver operations.</param>
        /// <param name="selectorString">Specifies the selector string.</param>
        /// <param name="referencewaveform">Specifies the reference waveform.</param>
        public delegate void ConfigureReferenceWaveformDelegate(IDriverOperations driverOperations, string selectorString, ComplexWaveform<ComplexSingle> referencewaveform);

        /// <summary>
        /// Constructor of the file path attribute.
        /// </summary>
        /// <param name="controllerModeAccess">Access mode from a controller’s perspective: read-only, write-only, or read-write.</param>
        /// <param name="label">Unique string used to identify the attribute when displaying it in the user interface.</param>
        /// <param name="tag">Unique identifier for the attribute.</param>
        /// <param name="grouping">Attribute group to which this attribute belongs.</param>
        /// <param name="stateChecker">The state checker to check whether the instrument is in a particular state where this attribute can update its host or the instrument.</param>
        /// <param name="configureLoadReferenceWaveformDelegate">Reference to the function that configures the reference waveform.</param>
        /// <param name="availableInMonitorMode">Indicates whether the file path attribute needs to be available when the monitor mode is set in the rfmx.wlan-personality-config XML file.</param>
        /// <PropertyGroup Name="RFmxWlan.Wlan_Properties_Misc" />
        public OFDMModAccFilePathAttribute(AttributeAccess controllerModeAccess, string label,
                                           string tag,
                                           string grouping,
                                           IStateChecker stateChecker,
                                           ConfigureReferenceWaveformDelegate configureLoadReferenceWaveformDelegate,
                                           bool availableInMonitorMode = true)
            : base(
                controllerModeAccess,
                UpdateBehavior.None,
                0,
                new DefaultSelectorStringBuilder(new Dictionary<string, int>()
                { { "WLANSignal", 0 } }),
                false,
                false,
                label,
                tag,
                grouping,
                stateChecker,
                string.Empty,
                availableInMonitorMode)
        {
            // The delegate does the driver work, so one attribute class can serve any measurement
            // that accepts a reference waveform.
            _configureReferenceWaveformDelegate = configureLoadReferenceWaveformDelegate;
            // The attribute starts clean, so the empty default path is not treated as a pending
            // change.
            MarkClean();
        }

        /// <summary>
        /// Configures the attribute on the device.
        /// </summary>
        /// <param name="driverOperations">Device on which to configure this attribute.</param>
        /// <param name="channelParameter">Instrument channel.</param>
        public override void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            // A result of -1 means the file could not be read; then nothing is sent to the driver
            // and no notification is shown.
            if (NIRfsgPlaybackAccessor.ReadWaveformFromFileComplex(CurrentValue, ref _referenceWaveform, driverOperations) != -1)
            {
                // The selector is built only after a successful read, so no driver call is made
                // for a bad path.
                string selectorString = SelectorStringBuilder.GetSelectorString(driverOperations, SelectorStringUtility.ConfigureActions);
                _configureReferenceWaveformDelegate(driverOperations, selectorString, _referenceWaveform);
                // The notification comes after the delegate has run, so the message only appears
                // once the waveform has been handed to the driver.
                NIRfsgPlaybackAccessor.DisplayWaveformFilePathMessageNotification(CurrentValue, driverOperations);
            }
        }
    }
}
