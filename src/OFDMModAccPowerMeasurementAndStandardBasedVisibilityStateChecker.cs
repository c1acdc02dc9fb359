namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    using System.Collections.Generic;
    using RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Determines the visibility of attribute based on whether the OFDM ModAcc power measurement is enabled and whether the attribute is applicable to the standard currently configured.
    /// </summary>
    public class OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker : BaseEnabledStateChecker
    {
        private readonly IStateChecker _standardBasedStateChecker;
        private readonly IStateChecker _powerMeasurementStateChecker;

        /// <summary>
        /// Initializes a new instance of the <see cref="OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker"/> class.
        /// </summary>
        /// <param name="standardAttributeValuesDeterminingVisibility">List of values of the standard attribute determining the visibility of the attribute.</param>
        public OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker(List<StandardEnum> standardAttributeValuesDeterminingVisibility)
        {
            // Both inner checkers are built per instance so each keeps its own cached attribute.
            _standardBasedStateChecker = new StandardBasedVisibilityStateChecker(standardAttributeValuesDeterminingVisibility);

            // The power measurement attribute must be true for the attribute to be visible.
            _powerMeasurementStateChecker = new AutoAttributeBasedVisibilityStateChecker(AttributeTag.OFDMModAcc_Power_MeasurementEnabled.ToString(), true);
        }

        /// <inheritdoc/>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // The power measurement check runs first and its enabled result is overwritten only
            // when visible.
            _powerMeasurementStateChecker.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            // When power measurement hides the attribute, the standard is never read and enabled
            // stays as the power checker set it.
            if (visible)
            {
                _standardBasedStateChecker.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            }
        }

        /// <inheritdoc />
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            var attributesCausingVisibilityChange = new List<IDriverAttribute>();

            // Both source attributes are reported, so a change to either one re-evaluates
            // visibility even though the standard is consulted only when power measurement is on.
            attributesCausingVisibilityChange.AddRange(_powerMeasurementStateChecker.GetAttributesCausingVisibilityChange(attributes));

            attributesCausingVisibilityChange.AddRange(_standardBasedStateChecker.GetAttributesCausingVisibilityChange(attributes));

            return attributesCausingVisibilityChange;
        }
    }
}
