namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.TxP
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Defines a factory that creates <see cref="Measurement" /> objects.
    /// </summary>
    [NationalInstruments.InstrumentFramework.RFmx.Mode.ExportMeasurementFactory("Transmit Power", "Wlan")]
    public sealed class MeasurementFactory : NationalInstruments.InstrumentFramework.RFmx.Mode.IMeasurementFactory
    {
        /// <summary>
        /// Gets the name of the measurement.
        /// </summary>
        /// <value>A String.</value>
        public string MeasurementName
        {
            // Both properties read static members of the internal Measurement, so the factory
            // never holds per-instance state of its own.
            get
            {
                return global::NationalInstruments.InstrumentFramework.RFmx.Wlan.TxP.Internal.Measurement.MeasurementName;
            }
        }

        /// <summary>
        /// Gets the Measurement Enabled attribute identifier.
        /// </summary>
        /// <value>An Int32.</value>
        public int MeasurementEnabledAttributeIdentifier
        {
            // The returned identifier comes straight from the internal type and is not cached or
            // changed here.
            get
            {
                return global::NationalInstruments.InstrumentFramework.RFmx.Wlan.TxP.Internal.Measurement.MeasurementEnabledAttributeIdentifier;
            }
        }

        /// <summary>
        /// Creates a new Transmit Power <see cref="NationalInstruments.InstrumentFramework.RFSigAn.IMeasurement" />.
        /// </summary>
        /// <param name="modeAttributes">The mode attributes.</param>
        /// <param name="modeMarkerCollection">The mode markers.</param>
        /// <param name="attributeCreationInfo">The attribute creation info.</param>
        /// <returns>A new Transmit Power <see cref="NationalInstruments.InstrumentFramework.RFSigAn.IMeasurement" />.</returns>
        public NationalInstruments.InstrumentFramework.RFSigAn.IMeasurement CreateMeasurement(IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> modeAttributes, NationalInstruments.InstrumentFramework.RFSigAn.IMarkerCollection modeMarkerCollection, NationalInstruments.InstrumentFramework.RFSigAn.AttributeCreationInfo attributeCreationInfo)
        {
            // Every call constructs a new measurement, passing its three arguments through
            // unchecked, so null handling is left to the constructor.
            return new global::NationalInstruments.InstrumentFramework.RFmx.Wlan.TxP.Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
