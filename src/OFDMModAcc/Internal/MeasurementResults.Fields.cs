/*
 * Part of an internal partial class: an empty parameterless constructor plus two shared static
 * strings, a folder name and a measurement-enabled tag text.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    internal sealed partial class MeasurementResults
    {
        public MeasurementResults()
        {

        }

        private static readonly string _measurementFolder = "OFDMModAcc";
        /// <summary>
        /// As a static readonly field, this is computed once when the type initializes and shared
        /// by every instance.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.OFDMModAcc_MeasurementEnabled.ToString();
    }
}
