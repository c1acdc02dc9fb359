namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    using System.Collections.Generic;

    /// <summary>
    /// Shows a setting of one frequency band only for the standards that operate in that band.
    /// </summary>
    public class WLANBandStateChecker : StandardBasedVisibilityStateChecker
    {
        private static readonly Dictionary<WLANBand, List<StandardEnum>> _standardsByBand = new Dictionary<WLANBand, List<StandardEnum>>
        {
            { WLANBand._2400MHz, new List<StandardEnum> { StandardEnum.WLAN80211ag, StandardEnum.WLAN80211b, StandardEnum.WLAN80211n, StandardEnum.WLAN80211ax, StandardEnum.WLAN80211be } },
            { WLANBand._5000MHz, new List<StandardEnum> { StandardEnum.WLAN80211ag, StandardEnum.WLAN80211j, StandardEnum.WLAN80211p, StandardEnum.WLAN80211n, StandardEnum.WLAN80211ac, StandardEnum.WLAN80211ax, StandardEnum.WLAN80211be } },
            { WLANBand._6000MHz, new List<StandardEnum> { StandardEnum.WLAN80211ax, StandardEnum.WLAN80211be } },
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="WLANBandStateChecker"/> class.
        /// </summary>
        /// <param name="wlanBand">The band the setting belongs to.</param>
        public WLANBandStateChecker(WLANBand wlanBand)
            : base(_standardsByBand[wlanBand])
        {
        }
    }
}
