namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    /// <summary>
    /// Shows the EVM noise compensation and noise calibration settings, which apply to the OFDM
    /// standards only.
    /// </summary>
    public class EvmNoiseCompensationStateChecker : OFDMAttributesVisibilityStateChecker
    {
    }
}
