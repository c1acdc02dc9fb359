// Stand-in for the WLAN personality of the instrument driver: fetches return the data the session
// keeps for the selector (status 0), or NoMeasurementStatus when nothing was measured; the
// calibration, auto-level and reference-waveform calls are recorded on the session.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX.Fx45;

namespace NationalInstruments.RFmx.WlanMX.Fx45
{
    public class RFmxWlanMX
    {
        public const int NoMeasurementStatus = -200;

        private readonly RFmxInstrMX _instrument;

        public RFmxWlanMX(RFmxInstrMX instrument)
        {
            _instrument = instrument;
        }

        /// <summary>
        /// The timeout is ignored here and in every other fetch in this class: data the session
        /// holds comes back at once, while the driver waits up to the timeout for the measurement
        /// to finish.
        /// </summary>
        public int FetchWaveform(string trace, string selectorString, double timeout, ref AnalogWaveform<float> waveform)
        {
            if (!_instrument.TryGetMeasuredTrace(trace, selectorString, out float[][] plots))
            {
                return NoMeasurementStatus;
            }
            waveform = new AnalogWaveform<float>(plots[0]);
            return 0;
        }

        /// <summary>Every plot measured for each selector, one waveform a plot.</summary>
        public int FetchWaveforms(string trace, string[] selectorStrings, double timeout, out AnalogWaveform<float>[] waveforms)
        {
            int status = FetchPlots(trace, selectorStrings, out List<float[]> plots);
            waveforms = plots.Select(plot => new AnalogWaveform<float>(plot)).ToArray();
            return status;
        }

        /// <summary>Each plot holds real and imaginary parts in turn.</summary>
        public int FetchConstellations(string trace, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> constellations)
        {
            int status = FetchPlots(trace, selectorStrings, out List<float[]> plots);
            constellations = plots.Select(plot => new GenericWaveform<ComplexSingle>(Pairs(plot).Select(pair => new ComplexSingle(pair.first, pair.second)).ToArray())).ToList();
            return status;
        }

        /// <summary>Each plot holds x and y values in turn.</summary>
        public int FetchPointWaveforms(string trace, string selectorString, double timeout, out IEnumerable<PointWaveform> waveforms)
        {
            int status = FetchPlots(trace, new[] { selectorString }, out List<float[]> plots);
            waveforms = plots.Select(ToPointWaveform).ToList();
            return status;
        }

        public int FetchPointWaveform(string trace, string selectorString, double timeout, ref PointWaveform waveform)
        {
            if (!_instrument.TryGetMeasuredTrace(trace, selectorString, out float[][] plots))
            {
                return NoMeasurementStatus;
            }
            waveform = ToPointWaveform(plots[0]);
            return 0;
        }

        public int FetchSpectrum(string trace, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            if (!_instrument.TryGetMeasuredTrace(trace, selectorString, out float[][] plots))
            {
                return NoMeasurementStatus;
            }
            spectrum = new Spectrum<float>(plots[0]);
            return 0;
        }

        /// <summary>
        /// Only records the call on the session, unlike the driver, which runs the noise
        /// calibration on the instrument.
        /// </summary>
        public void OFDMModAccNoiseCalibrate(bool sharedLOConnection)
        {
            _instrument.Calls.Add($"OFDMModAccNoiseCalibrate(sharedLOConnection: {sharedLOConnection})");
        }

        /// <summary>
        /// Only records the call, unlike the driver's auto-level, which measures the input signal
        /// and sets the reference level.
        /// </summary>
        public void OFDMModAccAutoLevel()
        {
            _instrument.Calls.Add("OFDMModAccAutoLevel()");
        }

        public void OFDMModAccConfigureReferenceWaveform(string selectorString, ComplexWaveform<ComplexSingle> referenceWaveform)
        {
            _instrument.Calls.Add($"OFDMModAccConfigureReferenceWaveform({selectorString}, {referenceWaveform.Samples.Length} samples)");
        }

        private int FetchPlots(string trace, string[] selectorStrings, out List<float[]> plots)
        {
            plots = new List<float[]>();
            foreach (string selectorString in selectorStrings)
            {
                if (!_instrument.TryGetMeasuredTrace(trace, selectorString, out float[][] measured))
                {
                    return NoMeasurementStatus;
                }
                plots.AddRange(measured);
            }
            return 0;
        }

        private static IEnumerable<(float first, float second)> Pairs(float[] values)
        {
            for (int i = 0; i + 1 < values.Length; i += 2)
            {
                yield return (values[i], values[i + 1]);
            }
        }

        private static PointWaveform ToPointWaveform(float[] plot)
        {
            var points = Pairs(plot).ToList();
            return new PointWaveform(points.Select(p => (double)p.first).ToArray(), points.Select(p => (double)p.second).ToArray());
        }
    }
}

namespace NationalInstruments.RFmx.WlanMX.Attributes
{
    // The plug-in imports this namespace; the driver's attribute tables are not needed here.
    internal static class NamespacePlaceholder
    {
    }
}
