// Stand-in for the instrument driver's session: a device that keeps the values written to it and
// what it "measured" (results and trace data loaded by the host stand-in). It analyses no signal.
using System.Collections.Generic;

namespace NationalInstruments.RFmx.InstrMX
{
    public enum RFmxInstrMXPersonalities
    {
        Wlan
    }
}

namespace NationalInstruments.RFmx.InstrMX.Fx45
{
    public class RFmxInstrMX
    {
        private readonly Dictionary<(string selector, int identifier), object> _attributeValues = new Dictionary<(string, int), object>();
        private readonly Dictionary<(string trace, string selector), float[][]> _measuredTraces = new Dictionary<(string, string), float[][]>();

        /// <summary>Actions the session was asked to perform, in order.</summary>
        public List<string> Calls { get; } = new List<string>();

        public void SetAttribute(string selectorString, int identifier, object value)
        {
            _attributeValues[(selectorString, identifier)] = value;
        }

        public bool TryGetAttribute(string selectorString, int identifier, out object value)
        {
            return _attributeValues.TryGetValue((selectorString, identifier), out value);
        }

        /// <summary>Keeps the plots of a trace as if the instrument had measured them.</summary>
        public void SetMeasuredTrace(string trace, string selectorString, float[][] plots)
        {
            _measuredTraces[(trace, selectorString)] = plots;
        }

        public bool TryGetMeasuredTrace(string trace, string selectorString, out float[][] plots)
        {
            return _measuredTraces.TryGetValue((trace, selectorString), out plots);
        }
    }
}
