/*
 * Declares a formatter subclass that adds no members, so BaseMeasurementResultsFormatter supplies
 * all behavior.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.PowerRamp.Internal {
    internal class MeasurementResultsFormatter : BaseMeasurementResultsFormatter {
        /// <summary>
        /// Only the base class's parameterless constructor runs here.
        /// </summary>
        public MeasurementResultsFormatter() {
        }
    }
}
