/*
 * Decides whether a configure step is needed: it returns true only when the OFDM ModAcc
 * optimize-dynamic-range-for-EVM setting is currently enabled and that same setting is among the
 * attributes just changed. The setting's attribute object is found by tag once and then cached.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Provides a method to configure an attribute value based on OFDM optimize dynamic range for EVM margin enabled.
    /// </summary>
    public class OFDMModAccOptimizeDynamicRangeForEVMMarginStateChecker : BaseEnabledStateChecker
    {
        private readonly string _optimizeDynamicRangeForEVMEnabledTag = AttributeTag.OFDMModAcc_OptimizeDynamicRangeForEVM_Enabled.ToString();
        private BooleanEnumAttribute _optimizeDynamicRangeForEVMEnabledAttribute;

        /// <inheritdoc />
        public override bool CheckForConfigure(IDriverAttribute currentAttribute, IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities)
        {
            // The tag lookup runs only on the first call, and later calls reuse the cached
            // attribute even if a different attributes collection is passed.
            _optimizeDynamicRangeForEVMEnabledAttribute = _optimizeDynamicRangeForEVMEnabledAttribute ?? (BooleanEnumAttribute)AttributeUtility.GetAttributeFromTag(attributes, _optimizeDynamicRangeForEVMEnabledTag);

            // For example, if the setting is enabled but only some other attribute changed,
            // FirstOrDefault finds no match and returns null, so the result is false.
            return _optimizeDynamicRangeForEVMEnabledAttribute.CurrentValue && changedAttributes.FirstOrDefault(attribute => attribute.Tag.Equals(_optimizeDynamicRangeForEVMEnabledTag)) != null;
        }
    }
}
