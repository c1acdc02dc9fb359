/*
 * Declares a second, identical subclass, which adds no members and defers entirely to
 * BaseMeasurementResultsFormatter.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.TxP.Internal {
    internal class MeasurementResultsFormatter : BaseMeasurementResultsFormatter {
        /// <summary>
        /// Only the base class's parameterless constructor runs here.
        /// </summary>
        public MeasurementResultsFormatter() {
        }
    }
}
