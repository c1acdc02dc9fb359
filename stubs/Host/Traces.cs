// Stand-in for the host program's traces: a trace keeps its waveform attribute (or the collection
// that holds one per group) and the attributes that must be on for it to be available.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public enum AxisType
    {
        Category,
        Range
    }

    public enum PlotType
    {
        Line
    }

    public interface IAxisValueFormatter
    {
    }

    public interface IYAxisInformation
    {
    }

    public static class AxisValueFormatterFactory
    {
        private sealed class GeneralValueFormatter : IAxisValueFormatter
        {
        }

        public static IAxisValueFormatter CreateGeneralValueFormatter(string format) => new GeneralValueFormatter();
    }

    public static class AxisInformationFactory
    {
        private sealed class YAxisInformation : IYAxisInformation
        {
        }

        public static IYAxisInformation CreateYAxisInformation(string label, AxisType axisType, Units units, IAxisValueFormatter formatter, double minimum, double maximum) => new YAxisInformation();
    }

    public static class TraceFactory
    {
        public static ITrace CreateConstellationTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availability, string label, string key) => new Trace(label, key, new[] { attribute }, null, availability);

        public static ITrace CreateConstellationTrace(IRepeatedAttributesCollection collection, IEnumerable<IDriverAttribute> availability, string label, string key) => new Trace(label, key, new IDriverAttribute[0], collection, availability);

        public static ITrace CreateModAccTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availability, string xAxisLabel, string label, string key, AxisType axisType, PlotType plotType) => new Trace(label, key, new[] { attribute }, null, availability);

        public static ITrace CreateModAccTrace(IRepeatedAttributesCollection collection, IEnumerable<IDriverAttribute> availability, string xAxisLabel, string label, string key, AxisType axisType, PlotType plotType) => new Trace(label, key, new IDriverAttribute[0], collection, availability);

        public static ITrace CreateModAccTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availability, string xAxisLabel, string label, string key, AxisType axisType, IYAxisInformation yAxisInformation, PlotType plotType) => new Trace(label, key, new[] { attribute }, null, availability);

        public static ITrace CreateSpectralFlatnessMeanTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availability, string label, string key) => new Trace(label, key, new[] { attribute }, null, availability);

        public static ITrace CreateUnusedToneErrorMeanTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availability, string label, string key) => new Trace(label, key, new[] { attribute }, null, availability);

        public static ITrace CreatePhaseNoisePSDTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availability, string label, string key) => new Trace(label, key, new[] { attribute }, null, availability);

        public static ITrace CreateModAccFrequencyTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availability, string label, string key) => new Trace(label, key, new[] { attribute }, null, availability);

        public static ITrace CreatePowerRampTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availability, string label, string key) => new Trace(label, key, new[] { attribute }, null, availability);

        public static ITrace CreateEVMPointWaveformsTrace(IDriverAttribute attribute, string xAxisLabel, string label, string key) => new Trace(label, key, new[] { attribute }, null, new IDriverAttribute[0]);

        /// <summary>Spectra drawn together, such as a measured spectrum and its mask.</summary>
        public static ITrace CreateSpectrumTrace(IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> availability, string label, string key) => new Trace(label, key, attributes, null, availability);

        public static ITrace CreatePowerVersusTimeTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availability, string label, string key) => new Trace(label, key, new[] { attribute }, null, availability);

        private sealed class Trace : ITrace
        {
            private readonly IDriverAttribute[] _attributes;
            private readonly IDriverAttribute[] _availability;

            public Trace(string label, string key, IEnumerable<IDriverAttribute> attributes, IRepeatedAttributesCollection collection, IEnumerable<IDriverAttribute> availability)
            {
                Label = label;
                ConfigurationKey = key;
                _attributes = attributes.ToArray();
                Collection = collection;
                _availability = availability.ToArray();
            }

            public string Label { get; }

            public string ConfigurationKey { get; }

            public bool Available { get; private set; }

            public IRepeatedAttributesCollection Collection { get; }

            public IEnumerable<IDriverAttribute> TraceAttributes =>
                _attributes.Concat(Collection == null ? Enumerable.Empty<IDriverAttribute>() : new[] { Collection }.GetGroupAttributes().Select(pair => pair.attribute).OfType<ITraceAttribute>());

            public void CheckState(IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager, IDeviceCapabilities deviceCapabilities)
            {
                foreach (IDriverAttribute attribute in _attributes)
                {
                    attribute.CheckState(modeAttributes, deviceCapabilities);
                }
                Collection?.CheckState(modeAttributes, collectionManager, deviceCapabilities);
                Available = _availability.All(attribute => ((IBooleanAttribute)attribute).CurrentValue) && TraceAttributes.Any(attribute => attribute.Visible);
            }
        }
    }
}
