namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    using RFmx.RFSigAn;

    /// <summary>
    /// Lets the SEM span be edited only while Auto Span is off.
    /// </summary>
    public class SEMSpanAttributeStateChecker : AutoAttributeStateChecker
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SEMSpanAttributeStateChecker"/> class.
        /// </summary>
        public SEMSpanAttributeStateChecker()
            : base(AttributeTag.SEM_Span_Auto.ToString(), false)
        {
        }
    }
}
