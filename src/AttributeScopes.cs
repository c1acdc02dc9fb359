namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    /// <summary>
    /// Selector keys of the WLAN signal and its results.
    /// </summary>
    internal static class AttributeScopes
    {
        public const string WlanSignal = "WLANSignal";
        public const string WlanResult = "WLANResult";
        public const string WlanUserResult = "WLANUserResult";
        public const string OFDMModAccGate = "OFDMModAccGate";
        public const string OFDMModAccGateResult = "OFDMModAccGateResult";
        public const string OFDMModAccStreamResult = "OFDMModAccStreamResult";
    }
}
