namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    using System.Collections.Generic;

    /// <summary>
    /// Determines the visibility state for all OFDM attributes.
    /// </summary>
    public class OFDMAttributesVisibilityStateChecker : StandardBasedVisibilityStateChecker
    {
        /// <summary>
        /// Only these standards show OFDM attributes; any standard not listed here, including one
        /// added to the enum later, hides them.
        /// </summary>
        private static readonly List<StandardEnum> _standardAttributeValuesDeterminingVisibility = new List<StandardEnum>() { StandardEnum.WLAN80211ag, StandardEnum.WLAN80211j, StandardEnum.WLAN80211p, StandardEnum.WLAN80211n, StandardEnum.WLAN80211ac, StandardEnum.WLAN80211ax, StandardEnum.WLAN80211be };

        /// <summary>
        /// Initializes a new instance of the <see cref="OFDMAttributesVisibilityStateChecker"/> class.
        /// </summary>
        public OFDMAttributesVisibilityStateChecker()
            : base(_standardAttributeValuesDeterminingVisibility)
        {
        }
    }
}
