/*
 * Makes the per-subcarrier I/Q impairment setting visible only when the base enabled-state check
 * reports visible and the per-subcarrier enabled attribute is currently true. Enabled is left as
 * the base computed it. The attribute is found by tag once and cached in a field shared by both
 * methods.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
  public class IQImpairmentsPerSubCarrierStateChecker : BaseEnabledStateChecker
  {
    private BooleanEnumAttribute _iqImpairmentsPerSubcarrierEnabledAttribute;
    private readonly string _iqImpairmentsPerSubcarrierEnabledAttributeTag = AttributeTag.OFDMModAcc_IQImpairments_IQImpairmentsPerSubcarrierEnabled.ToString();

    #region BaseEnabledStateChecker

    public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
    {
      base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
      // The attribute is looked up only when the base result is visible, so a hidden base result
      // never reads it.
      if (visible)
      {
        _iqImpairmentsPerSubcarrierEnabledAttribute = _iqImpairmentsPerSubcarrierEnabledAttribute ?? (BooleanEnumAttribute)AttributeUtility.GetAttributeFromTag(attributes, _iqImpairmentsPerSubcarrierEnabledAttributeTag);
        visible = _iqImpairmentsPerSubcarrierEnabledAttribute.CurrentValue;
      }
    }

    public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
    {
      _iqImpairmentsPerSubcarrierEnabledAttribute = _iqImpairmentsPerSubcarrierEnabledAttribute ?? (BooleanEnumAttribute)AttributeUtility.GetAttributeFromTag(attributes, _iqImpairmentsPerSubcarrierEnabledAttributeTag);
      // Only this one attribute is reported, not any attribute that the base check depends on.
      return new List<IDriverAttribute> { _iqImpairmentsPerSubcarrierEnabledAttribute };
    }

    #endregion
  }
}
