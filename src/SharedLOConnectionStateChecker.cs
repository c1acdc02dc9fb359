namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    using RFmx.RFSigAn;

    /// <summary>
    /// Shows the Shared LO Connection setting of the noise calibration while noise compensation is
    /// enabled.
    /// </summary>
    public class SharedLOConnectionStateChecker : AutoAttributeBasedVisibilityStateChecker
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SharedLOConnectionStateChecker"/> class.
        /// </summary>
        public SharedLOConnectionStateChecker()
            : base(AttributeTag.OFDMModAcc_NoiseCompensation_Enabled.ToString(), true)
        {
        }
    }
}
