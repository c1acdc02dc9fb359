/*
 * An exported measurement factory registered as "Power Ramp" for "Wlan". It forwards the name and
 * the enabled-attribute identifier from the internal Measurement class and creates a measurement
 * on request.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.PowerRamp
{
    /// <summary>
    /// Factory for creating power ramp measurements.
    /// </summary>
    [ExportMeasurementFactory("Power Ramp", "Wlan")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        public string MeasurementName => Internal.Measurement.MeasurementName;

        public int MeasurementEnabledAttributeIdentifier => Internal.Measurement.MeasurementEnabledAttributeIdentifier;

        /// <summary>
        /// Each call builds a new Measurement; nothing is cached between calls.
        /// </summary>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
