namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    /// <summary>
    /// The PPDU types, valued as the PPDU Type attribute and result hold them.
    /// </summary>
    public enum PPDUTypeEnum
    {
        NonHT = 0,
        Mixed = 1,
        Greenfield = 2,
        SU = 3,
        MU = 4,
        ExtendedRangeSU = 5,
        Triggerbased = 6
    }
}
