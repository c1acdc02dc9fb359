namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    using System.Collections.Generic;
    using RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Determines the visibility based on the standard.
    /// </summary>
    public class StandardBasedVisibilityStateChecker : BaseEnabledStateChecker
    {
        private readonly string _standardAttributeTag;
        private readonly List<StandardEnum> _standardAttributeValuesDeterminingVisibility;
        private IEnumAttribute<long> _standardAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="StandardBasedVisibilityStateChecker"/> class.
        /// </summary>
        /// <param name="standardAttributeValuesDeterminingVisibility">List of values of the standard attribute determining the visibility of the attribute.</param>
        public StandardBasedVisibilityStateChecker(List<StandardEnum> standardAttributeValuesDeterminingVisibility)
        {
            // The tag is fixed to the standard attribute, so subclasses choose only which
            // standards are shown.
            _standardAttributeTag = AttributeTag.Standard.ToString();
            _standardAttributeValuesDeterminingVisibility = standardAttributeValuesDeterminingVisibility;
        }

        /// <summary>
        /// Determines the state of the attribute.
        /// </summary>
        /// <param name="attributes">Attributes.</param>
        /// <param name="deviceCapabilities">Device capabilities.</param>
        /// <param name="visible">Indicates the visibility state of the attribute.</param>
        /// <param name="enabled">Indicates the enabled state of the attribute.</param>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            // The standard is consulted only when the base leaves the attribute visible; it can
            // hide it but never show a hidden one.
            if (visible)
            {
                // The standard attribute is looked up once and cached for the life of this
                // checker.
                _standardAttribute = _standardAttribute ?? (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _standardAttributeTag);
                // The stored long is cast to StandardEnum, so a value not in the list hides the
                // attribute.
                visible = _standardAttributeValuesDeterminingVisibility.Contains((StandardEnum)_standardAttribute.CurrentValue);
            }
        }

        /// <inheritdoc />
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            _standardAttribute = _standardAttribute ?? (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _standardAttributeTag);

            // A standard change is the only trigger this checker reports for re-evaluating
            // visibility.
            return new List<IDriverAttribute>() { _standardAttribute };
        }
    }
}
