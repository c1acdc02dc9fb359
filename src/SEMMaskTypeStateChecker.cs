namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    using System.Collections.Generic;
    using System.Linq;
    using RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Determines the visibility state of the custom limit attributes.
    /// </summary>
    public class SEMMaskTypeStateChecker : BaseEnabledStateChecker
    {
        /// <summary>
        /// The SEM mask type drives enablement, not visibility; visibility comes unchanged from the
        /// base.
        /// </summary>
        private static readonly string _maskTypeTag = AttributeTag.SEM_MaskType.ToString();
        /// <summary>
        /// Only this mask type value enables the custom limit attributes; every other value
        /// disables them.
        /// </summary>
        private const long CustomMaskType = 1;
        private EnumAttribute<long> _maskTypeAttribute;

        /// <summary>
        /// Determines the state (State - Visible, Enabled) of the attribute.
        /// </summary>
        /// <param name="attributes">All driver attributes.</param>
        /// <param name="deviceCapabilities">Device capabilities.</param>
        /// <param name="visible">Indicates if attribute should be Visible or Hidden.</param>
        /// <param name="enabled">Indicates if attribute should be Enabled or Disabled.</param>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            // A base-disabled attribute stays disabled whatever the mask type is.
            if (enabled)
            {
                _maskTypeAttribute = _maskTypeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _maskTypeTag);

                enabled = _maskTypeAttribute.CurrentValue == CustomMaskType;
            }
        }

        /// <inheritdoc />
        public override bool CheckForConfigure(IDriverAttribute currentAttribute, IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities)
        {
            // The state is recomputed here so the configure decision matches what CheckState would
            // show.
            CheckState(attributes, deviceCapabilities, out _, out bool enabled);

            if (enabled)
            {
                // Reconfigure only when the mask type itself changed and now enables the
                // attribute; other changes return false.
                return changedAttributes.FirstOrDefault(attribute => attribute.Tag.Equals(_maskTypeTag)) != null;
            }

            return false;
        }
    }
}
