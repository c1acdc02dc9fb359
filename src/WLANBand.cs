namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    /// <summary>
    /// The frequency bands whose channels noise calibration can load.
    /// </summary>
    public enum WLANBand
    {
        _2400MHz,
        _5000MHz,
        _6000MHz
    }
}
