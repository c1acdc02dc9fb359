using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc
{
    /// <summary>
    /// Factory for creating OFDM modulation accuracy measurements.
    /// </summary>
    [ExportMeasurementFactory("OFDMModAcc", "Wlan")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <summary>
        /// Gets the measurement name.
        /// </summary>
        /// <value> The measurement name. </value>
        public string MeasurementName => Measurement.MeasurementName;

        /// <summary>
        /// Gets the enable attribute value identifier.
        /// </summary>
        /// <value> The enable attribute value identifier. </value>
        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        /// <summary>
        /// Creates a measurement from a list of drivername attributes and modemarkercollection.
        /// </summary>
        /// <param name="modeAttributes"> Enumerable containing driver attributes of all the measurements of the WLAN mode. </param>
        /// <param name="modeMarkerCollection"> Marker collection of the WLAN mode. </param>
        /// <param name="attributeCreationInfo"> Information about external attributes. </param>
        /// <returns> The measurement. </returns>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // Each call builds a new measurement from the mode's shared attributes and marker
            // collection. The attribute creation info passes through unchanged, so any external
            // attributes it describes are added by the measurement itself.
            return new OFDMModAcc.Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
