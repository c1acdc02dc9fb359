using System.Collections.Generic;
using System.Linq;

using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    /// <summary>
    /// Represents the Measurement Mode attribute.
    /// </summary>
    public class OFDMModAccMeasurementModeAttribute : EnumAttribute<long>
    {
        /// <summary>
        /// Default mode, also the value restored by CheckForConfigure; it must stay a key of
        /// BaseSupportedEnumValuePairs.
        /// </summary>
        private const long Measure = 0L;

        private static readonly Dictionary<string, int> BaseSelectorString = new Dictionary<string, int>
        {
            { "WLANSignal", 0 }
        };

        private static readonly Dictionary<long, string> BaseSupportedEnumValuePairs = new Dictionary<long, string>
        {
            { Measure, "Measure" },
            { 1L, "Calibrate Noise Floor" },
            { 2L, "Calibrate Noise Floor if Needed" }
        };

        /// <summary>
        /// Initializes an instance of <see cref="OFDMModAccMeasurementModeAttribute"/>.
        /// </summary>
        public OFDMModAccMeasurementModeAttribute()
            : base(
                attributeAccessBehavior: AttributeUtility.GetAttributeAccessBehavior(AttributeAccess.Unsupported, AttributeAccess.StateChecked),
                updateBehavior: UpdateBehavior.AffectsBehaviorOnly,
                standardId: 10502246,
                selectorString: new DefaultSelectorStringBuilder(BaseSelectorString),
                repeatedCapability: true,
                applicableToMultiCarrierSignal: false,
                displayName: "Measurement Mode",
                tag: AttributeTag.OFDMModAcc_MeasurementMode.ToString(),
                description: string.Empty,
                stateChecker: new DefaultStateChecker(),
                enumValues: ConvertEnumStringPairsToInformationPairs(BaseSupportedEnumValuePairs),
                Measure,
                true,
                false)
        {
            // The default starts as the current value, so the new instance counts as unchanged
            // until a user or mapping sets it.
            MarkClean();
        }

        /// <summary>
        /// Resets the attribute to Measure when it was not changed in the current configuration.
        /// </summary>
        /// <param name="attributes">Specifies the collection of attributes.</param>
        /// <param name="changedAttributes">Specifies the collection of attributes which are either configured through the public API or through direct mapping.</param>
        /// <param name="deviceCapabilities">Specifies the device capabilities.</param>
        /// <param name="driverOperations">Specifies an interface for user to interact with driver.</param>
        public override void CheckForConfigure(IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities, IDriverOperations driverOperations)
        {
            // A value set in an earlier configuration is not kept: unless this attribute is among
            // the changed ones, it falls back to Measure, so a calibration mode applies only to
            // the configuration that asked for it.
            if (changedAttributes.FirstOrDefault(HasSameTag) == null && CurrentValue != Measure)
            {
                // The driver is written only when the value differs from Measure, so an unchanged
                // attribute already at Measure causes no driver call.
                CurrentValue = Measure;
                Configure(driverOperations, null);
            }
        }

        private bool HasSameTag(IDriverAttribute attribute)
        {
            // Attributes are matched by tag rather than by reference, so a different instance
            // carrying the same tag still counts as a change to this one.
            return attribute.Tag.Equals(Tag);
        }
    }
}
