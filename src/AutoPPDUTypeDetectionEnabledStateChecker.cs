/*
 * Decides whether the automatic PPDU type detection setting is shown and enabled by chaining two
 * checkers. The standard-based checker runs first. Only when it reports visible and automatic
 * detection is currently off does the PPDU-type checker run, and its output then replaces both
 * results. The detection attribute is looked up by tag on first use and cached in a field that
 * both public methods fill, so either method may be called first. Change notifications list the
 * detection attribute itself plus whatever each inner checker depends on.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
  public class AutoPPDUTypeDetectionEnabledStateChecker : BaseEnabledStateChecker
  {
    private static readonly string _autoPPDUTypeDetectionEnabledAttributeTag = AttributeTag.OFDM_Advanced_AutoPPDUTypeDetectionEnabled.ToString();
    private IBooleanAttribute _autoPPDUTypeDetectionEnabledAttribute;
    private static readonly string _ppduTypeAttributeTag = AttributeTag.OFDM_Advanced_PPDUType.ToString();

    #region BaseEnabledStateChecker

    public AutoPPDUTypeDetectionEnabledStateChecker(List<StandardEnum> standardsDeterminingVisibility, List<PPDUTypeEnum> ppduTypesDeterminingVisibility)
    {
      _standardBasedVisibilityStateChecker = new StandardBasedVisibilityStateChecker(standardsDeterminingVisibility);
      // The PPDU type checker reports Hidden when the PPDU type is in the given list.
      _ppduTypeBasedVisibilityStateChecker = new PPDUTypeBasedVisibilityStateChecker(_ppduTypeAttributeTag, ppduTypesDeterminingVisibility, Visibility.Hidden);

    }

    #endregion

    #region BaseAttributeVisibilityStateChecker

    readonly IStateChecker _standardBasedVisibilityStateChecker;
    readonly IStateChecker _ppduTypeBasedVisibilityStateChecker;

    public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
    {
      // The ?? keeps the first successful lookup; a lookup that returned null is repeated on the
      // next call. An attribute under this tag that is not an IBooleanAttribute fails the cast
      // with InvalidCastException.
      _autoPPDUTypeDetectionEnabledAttribute = _autoPPDUTypeDetectionEnabledAttribute ?? (IBooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _autoPPDUTypeDetectionEnabledAttributeTag);
      _standardBasedVisibilityStateChecker.CheckState(attributes, deviceCapabilities, out visible, out enabled);
      // With automatic detection on, the standard checker's result stands. For example, standard
      // visible with detection off sends the decision to the PPDU-type checker, whose output
      // overwrites both visible and enabled.
      if (visible && !_autoPPDUTypeDetectionEnabledAttribute.CurrentValue)
      {
        _ppduTypeBasedVisibilityStateChecker.CheckState(attributes, deviceCapabilities, out visible, out enabled);
      }
    }

    public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
    {
      _autoPPDUTypeDetectionEnabledAttribute = _autoPPDUTypeDetectionEnabledAttribute ?? (IBooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _autoPPDUTypeDetectionEnabledAttributeTag);
      // The detection attribute comes first; duplicates across the three sources are not removed.
      List<IDriverAttribute> attributesCausingVisibilityChange = new System.Collections.Generic.List<IDriverAttribute> { (IDriverAttribute)_autoPPDUTypeDetectionEnabledAttribute };
      attributesCausingVisibilityChange.AddRange(this._standardBasedVisibilityStateChecker.GetAttributesCausingVisibilityChange(attributes));
      attributesCausingVisibilityChange.AddRange(this._ppduTypeBasedVisibilityStateChecker.GetAttributesCausingVisibilityChange(attributes));
      return attributesCausingVisibilityChange;
    }

    #endregion
  }
}
