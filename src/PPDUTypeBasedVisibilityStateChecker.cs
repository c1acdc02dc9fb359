namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    using System.Collections.Generic;
    using RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Determines the visibility based on the PPDU type.
    /// </summary>
    public class PPDUTypeBasedVisibilityStateChecker : BaseEnabledStateChecker
    {
        private readonly string _ppduTypeAttributeTag;

        /// <summary>
        /// An empty list makes every PPDU type a mismatch: hidden by default, or always visible
        /// when the match means hidden.
        /// </summary>
        private readonly List<PPDUTypeEnum> _ppduTypeAttributeValuesDeterminingVisibility;
        private readonly Visibility _visibilityWhenValueMatches;
        /// <summary>
        /// This cache is shared by CheckState and GetAttributesCausingVisibilityChange, so
        /// whichever runs first resolves it.
        /// </summary>
        private IEnumAttribute<long> _ppduTypeAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="PPDUTypeBasedVisibilityStateChecker"/> class.
        /// </summary>
        /// <param name="ppduTypeAttributeTag">PPDU type attribute tag.</param>
        /// <param name="ppduTypeAttributeValuesDeterminingVisibility">List of values of the PPDU type attribute determining the visibility of the attribute.</param>
        /// <param name="visibilityWhenValueMatches">Visibility when the PPDU type matches.</param>
        public PPDUTypeBasedVisibilityStateChecker(string ppduTypeAttributeTag, List<PPDUTypeEnum> ppduTypeAttributeValuesDeterminingVisibility, Visibility visibilityWhenValueMatches = Visibility.Visible)
        {
            _ppduTypeAttributeTag = ppduTypeAttributeTag;
            _ppduTypeAttributeValuesDeterminingVisibility = ppduTypeAttributeValuesDeterminingVisibility;
            _visibilityWhenValueMatches = visibilityWhenValueMatches;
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
            // The base state goes first; the PPDU type can only hide an attribute the base leaves
            // visible, never reveal one.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                _ppduTypeAttribute = _ppduTypeAttribute ?? (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _ppduTypeAttributeTag);
                // The long value is cast to the enum, so a value outside the enum compares as a
                // mismatch.
                visible = _ppduTypeAttributeValuesDeterminingVisibility.Contains((PPDUTypeEnum)_ppduTypeAttribute.CurrentValue);

                // Hidden inverts the match, so listed PPDU types hide the attribute and all others
                // show it.
                if (_visibilityWhenValueMatches == Visibility.Hidden)
                {
                    visible = !visible;
                }
            }
        }

        /// <inheritdoc />
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            _ppduTypeAttribute = _ppduTypeAttribute ?? (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _ppduTypeAttributeTag);

            // Only the PPDU type attribute drives this checker's visibility, so it is the single
            // dependency reported.
            return new List<IDriverAttribute>() { _ppduTypeAttribute };
        }
    }
}
