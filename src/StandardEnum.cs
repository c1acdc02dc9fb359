namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    /// <summary>
    /// The WLAN standards, valued as the Standard attribute holds them.
    /// </summary>
    public enum StandardEnum
    {
        WLAN80211ag = 0,
        WLAN80211b = 1,
        WLAN80211j = 2,
        WLAN80211p = 3,
        WLAN80211n = 4,
        WLAN80211ac = 5,
        WLAN80211ax = 6,
        WLAN80211be = 7
    }
}
