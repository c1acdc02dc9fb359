/*
 * Checks how the WLAN host discovers its mode and measurements through MEF composition, and how
 * the selected standard decides which OFDM user settings appear in the printed panel. The first
 * test adds a measurement factory exported for another mode to the program's own assembly and
 * expects that factory to be left out. The second test reads only the text printed by TestRun.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Example;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.Wlan;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace Tests
{
    public class ModeTests
    {
        /// <summary>
        /// Exported under the mode name "Lte" instead of the WLAN mode. The test checks only that
        /// this factory is absent from the supported list, so it creates no measurement.
        /// </summary>
        [ExportMeasurementFactory("Other Mode Measurement", "Lte")]
        public sealed class OtherModeMeasurementFactory : IMeasurementFactory
        {
            public string MeasurementName => "Other Mode Measurement";

            public int MeasurementEnabledAttributeIdentifier => 1;

            public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo) => null;
        }

        [Fact]
        public void TheHostFindsTheWlanModeWithTheMeasurementsExportedForItOnly()
        {
            // AggregateCatalog merges the program's assembly with the single extra type, so
            // composition sees both sets of exports.
            var catalog = new AggregateCatalog(new AssemblyCatalog(typeof(ModeFactory).Assembly), new TypeCatalog(typeof(OtherModeMeasurementFactory)));
            // Reading Mode from a host built on this catalog is what performs the composition.
            IModeFactory mode = new WlanHost(catalog).Mode;

            // The names are compared after sorting. The leading space in " Power Ramp" is part of
            // the registered name and places it first.
            Assert.Equal(new[] { " Power Ramp", "DSSS Modulation Accuracy", "OFDM Modulation Accuracy", "Spectral Emission Mask", "Transmit Power" }, mode.GetSupportedMeasurements().OrderBy(name => name));
            // Each identifier is looked up by measurement name in the mode's map and compared as
            // an exact value.
            Assert.Equal(10502144, mode.MeasurementEnabledAttributeIdentifiersByName["OFDM Modulation Accuracy"]);
            Assert.Equal(10498058, mode.MeasurementEnabledAttributeIdentifiersByName["DSSS Modulation Accuracy"]);
            Assert.Equal(10506240, mode.MeasurementEnabledAttributeIdentifiersByName["Spectral Emission Mask"]);
            Assert.Equal(10489856, mode.MeasurementEnabledAttributeIdentifiersByName["Transmit Power"]);
            Assert.Equal(10493952, mode.MeasurementEnabledAttributeIdentifiersByName[" Power Ramp"]);
        }

        [Fact]
        public void TheStandardDecidesWhichUserSettingsShow()
        {
            // Under Standard=6 the user settings are visible and editable, with their defaults of
            // one user, MCS 0, RU size 26 and offset 0.
            string ax = new TestRun("Standard=6").Output;
            Assert.Contains("<WLAN>", ax);
            Assert.Contains("<OFDM>", ax);
            Assert.Contains("<User>", ax);
            Assert.Contains("Number of Users [OFDM_Advanced_NumberofUsers] = 1 (visible, enabled)", ax);
            Assert.Contains("MCS Index [OFDM_Advanced_MCSIndex] = 0 (visible, enabled)", ax);
            Assert.Contains("RU Size [OFDM_Advanced_RUSize] = 26 (visible, enabled)", ax);
            Assert.Contains("RU Offset/MRU Index [OFDM_Advanced_RUOffset] = 0 (visible, enabled)", ax);

            // Two users under Standard=5 add a "User Index 1" group. The RU size and offset stay
            // editable but are hidden.
            string ac = new TestRun("Standard=5", "OFDM_Advanced_NumberofUsers=2").Output;
            Assert.Contains("<User Index 1>", ac);
            Assert.Contains("MCS Index [OFDM_Advanced_MCSIndex] = 0 (visible, enabled)", ac);
            Assert.Contains("RU Size [OFDM_Advanced_RUSize] = 26 (hidden, enabled)", ac);
            Assert.Contains("RU Offset/MRU Index [OFDM_Advanced_RUOffset] = 0 (hidden, enabled)", ac);

            // Standard=4 hides even the user count and the MCS index.
            string n = new TestRun("Standard=4").Output;
            Assert.Contains("Number of Users [OFDM_Advanced_NumberofUsers] = 1 (hidden, enabled)", n);
            Assert.Contains("MCS Index [OFDM_Advanced_MCSIndex] = 0 (hidden, enabled)", n);
        }
    }
}
