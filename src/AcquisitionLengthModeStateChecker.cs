namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    using RFmx.RFSigAn;

    /// <summary>
    /// Lets the acquisition length be edited only while its automatic mode is off.
    /// </summary>
    public class AcquisitionLengthModeStateChecker : AutoAttributeStateChecker
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AcquisitionLengthModeStateChecker"/> class.
        /// </summary>
        /// <param name="autoAcquisitionLengthTag">Tag of the Acquisition Length Mode attribute, true when automatic.</param>
        public AcquisitionLengthModeStateChecker(string autoAcquisitionLengthTag)
            : base(autoAcquisitionLengthTag, false)
        {
        }
    }
}
