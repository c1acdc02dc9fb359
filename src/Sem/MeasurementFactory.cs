using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem
{
    /// <summary>
    /// Factory for creating spectral emission mask measurements.
    /// </summary>
    [ExportMeasurementFactory("SEM", "Wlan")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <summary>
        /// Gets the measurement name.
        /// </summary>
        /// <value> The measurement name. </value>
        public string MeasurementName => Internal.Measurement.MeasurementName;

        /// <summary>
        /// Gets the enable attribute value identifier.
        /// </summary>
        /// <value> The enable attribute value identifier. </value>
        public int MeasurementEnabledAttributeIdentifier => Internal.Measurement.MeasurementEnabledAttributeIdentifier;

        /// <summary>
        /// Creates a measurement from the attributes and marker collection of the WLAN mode.
        /// </summary>
        /// <param name="modeAttributes"> Enumerable containing driver attributes of all the measurements of the WLAN mode. </param>
        /// <param name="modeMarkerCollection"> Marker collection of the WLAN mode. </param>
        /// <param name="attributeCreationInfo"> Information about external attributes. </param>
        /// <returns> The measurement. </returns>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
