using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Example;
using NationalInstruments.InstrumentFramework.RFmx.Wlan;
using Xunit;

namespace Tests
{
    public class ModeTests
    {
        [Fact]
        public void TheHostFindsTheWlanModeAndItsMeasurements()
        {
            var output = new StringWriter();
            WlanHost host = Program.Run(new string[0], output);

            Assert.Contains("OFDM Modulation Accuracy", host.Mode.GetSupportedMeasurements());
            Assert.Equal(10502144, host.Mode.MeasurementEnabledAttributeIdentifiersByName["OFDM Modulation Accuracy"]);
        }
    }
}
