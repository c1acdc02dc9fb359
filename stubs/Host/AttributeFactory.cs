// Stand-in for the host program's attribute factory and its trace (waveform) attributes: the
// factory returns the plain attribute classes; a waveform attribute fetches through the delegate
// the plug-in gives it.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static class AttributeFactory
    {
        public delegate int FetchAnalogWaveformDelegate(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> waveform);

        public delegate int FetchWaveformArrayDelegate(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out AnalogWaveform<float>[] waveforms);

        public delegate int FetchComplexTraceArrayDelegate(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> waveforms);

        public delegate int FetchPointArrayDelegate(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<PointWaveform> waveforms);

        public delegate int FetchPointTraceDelegate(IDriverOperations driverOperations, string selectorString, double timeout, ref PointWaveform waveform);

        public delegate int FetchSpectrumDelegate(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum);

        public static IDriverAttribute CreateMeasurementEnabledAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int measurementEnabledAttributeIdentifier, int identifier,
            IDictionary<string, int> selector, bool repeatedCapability, bool applicableToMultiCarrierSignal, string displayName, string tag, string grouping, IStateChecker stateChecker, bool defaultValue)
        {
            return new MeasurementEnabledAttribute(access, updateBehavior, measurementEnabledAttributeIdentifier, selector, displayName, tag, grouping, stateChecker, defaultValue);
        }

        public static IDriverAttribute CreateBooleanEnumAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, bool applicableToMultiCarrierSignal, string displayName, string tag, string grouping, IStateChecker stateChecker, bool defaultValue, bool isReadWhileRunning)
        {
            return new BooleanEnumAttribute(access, updateBehavior, identifier, selector, displayName, tag, grouping, stateChecker, defaultValue);
        }

        public static IRFmxAttribute CreateBooleanAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, bool applicableToMultiCarrierSignal, string displayName, string tag, string grouping, IStateChecker stateChecker, bool defaultValue, bool isReadWhileRunning)
        {
            return new BooleanAttribute(access, updateBehavior, identifier, selector, displayName, tag, grouping, stateChecker, defaultValue);
        }

        public static IDriverAttribute CreateDoubleAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, bool applicableToMultiCarrierSignal, string displayName, string tag, string grouping, IStateChecker stateChecker, double defaultValue,
            IUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker, INumericValueFormatter formatter, bool isReadWhileRunning)
        {
            return new DoubleAttribute(access, updateBehavior, identifier, selector, displayName, tag, grouping, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        public static IDriverAttribute CreateDoubleAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, bool applicableToMultiCarrierSignal, string displayName, string tag, string grouping, IStateChecker stateChecker, double defaultValue,
            IUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker, int digits, DoubleFormattingMode formattingMode, bool isReadWhileRunning)
        {
            return new DoubleAttribute(access, updateBehavior, identifier, selector, displayName, tag, grouping, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        public static IDriverAttribute CreateIntegerAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, bool applicableToMultiCarrierSignal, string displayName, string tag, string grouping, IStateChecker stateChecker, long defaultValue,
            IUnitsChecker unitsChecker, DefaultIntegerRangeChecker rangeChecker, bool isReadWhileRunning)
        {
            return new IntegerAttribute(access, updateBehavior, identifier, selector, displayName, tag, grouping, stateChecker, defaultValue, unitsChecker, rangeChecker.Coerce);
        }

        public static IRFmxAttribute CreateIntegerCoercibleAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, bool applicableToMultiCarrierSignal, string displayName, string tag, string grouping, IStateChecker stateChecker, long defaultValue,
            IUnitsChecker unitsChecker, Range range, bool isReadWhileRunning)
        {
            return new IntegerAttribute(access, updateBehavior, identifier, selector, displayName, tag, grouping, stateChecker, defaultValue, unitsChecker, range.Coerce);
        }

        public static IDriverAttribute CreateEnumAttribute<T>(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, bool applicableToMultiCarrierSignal, string displayName, string tag, string grouping, IStateChecker stateChecker,
            IDictionary<T, string> enumValues, T defaultValue, bool isReadWhileRunning, bool isReadOnly)
        {
            return EnumAttribute<T>.Create(access, updateBehavior, identifier, selector, displayName, tag, grouping, stateChecker, enumValues, defaultValue);
        }

        public static IRFmxAttribute CreateDoubleArrayAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, bool applicableToMultiCarrierSignal, string displayName, string tag, string grouping, IStateChecker stateChecker, double[] defaultValue,
            double elementDefaultValue, DoubleArrayCoerceIntoRangeStrategy coerceStrategy, IUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker,
            INumericValueFormatter formatter, bool isReadWhileRunning)
        {
            return new DoubleArrayAttribute(access, updateBehavior, identifier, selector, displayName, tag, grouping, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        public static IDriverAttribute CreateDriverActionAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, string displayName, string tag, string grouping,
            IStateChecker stateChecker, Action<IDriverOperations> action, string progressMessage, string errorTitle = null, string additionalErrorMessage = null, string actionName = null)
        {
            return new DriverActionAttribute(access, displayName, tag, grouping, stateChecker, action, progressMessage);
        }

        public static IDriverAttribute CreateActionAttribute(AttributeAccessBehavior access, ActionBehavior actionBehavior, string displayName, string tag, string grouping,
            IStateChecker stateChecker, Action action, ICustomVisualStrategy customVisualStrategy = null)
        {
            return new ActionAttribute(access, displayName, tag, grouping, stateChecker, action, customVisualStrategy);
        }

        public static IDriverAttribute CreateFloatWaveformAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, string label, string tag, string grouping, IStateChecker stateChecker, FetchAnalogWaveformDelegate fetch, IUnitsChecker unitsChecker,
            Units xUnits, double xIncrement)
        {
            return new TraceAttribute<AnalogWaveform<float>>(access, selector, label, tag, grouping, stateChecker, unitsChecker, null,
                (IDriverOperations driverOperations, string[] selectorStrings, double timeout, out AnalogWaveform<float> waveform) =>
                {
                    waveform = null;
                    return fetch(driverOperations, selectorStrings[0], timeout, ref waveform);
                });
        }

        public static IDriverAttribute CreateFloatWaveformArrayAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, string label, string tag, string grouping, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder,
            FetchWaveformArrayDelegate fetch, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
        {
            return new TraceAttribute<AnalogWaveform<float>[]>(access, selector, label, tag, grouping, stateChecker, unitsChecker, plotLegendLabels,
                (IDriverOperations driverOperations, string[] selectorStrings, double timeout, out AnalogWaveform<float>[] waveforms) =>
                    fetch(driverOperations, selectorStringsBuilder.GetSelectorStrings(), timeout, out waveforms));
        }

        public static IDriverAttribute CreatePointWaveformAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, string label, string tag, string grouping, IStateChecker stateChecker, FetchPointTraceDelegate fetch, Units xUnits, IUnitsChecker unitsChecker)
        {
            return new TraceAttribute<PointWaveform>(access, selector, label, tag, grouping, stateChecker, unitsChecker, null,
                (IDriverOperations driverOperations, string[] selectorStrings, double timeout, out PointWaveform waveform) =>
                {
                    waveform = null;
                    return fetch(driverOperations, selectorStrings[0], timeout, ref waveform);
                });
        }

        public static IDriverAttribute CreatePointWaveformArrayAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, string label, string tag, string grouping, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, Units xUnits,
            FetchPointArrayDelegate fetch, IUnitsChecker unitsChecker)
        {
            return new TraceAttribute<IEnumerable<PointWaveform>>(access, selector, label, tag, grouping, stateChecker, unitsChecker, null,
                (IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<PointWaveform> waveforms) =>
                    fetch(driverOperations, selectorStringsBuilder.GetSelectorStrings(), timeout, out waveforms));
        }

        public static IDriverAttribute CreateComplexSingleArrayAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, string label, string tag, string grouping, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder,
            FetchComplexTraceArrayDelegate fetch, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
        {
            return new TraceAttribute<IEnumerable<GenericWaveform<ComplexSingle>>>(access, selector, label, tag, grouping, stateChecker, unitsChecker, plotLegendLabels,
                (IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> waveforms) =>
                    fetch(driverOperations, selectorStringsBuilder.GetSelectorStrings(), timeout, out waveforms));
        }

        public static IDriverAttribute CreateSpectrumAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            bool repeatedCapability, string label, string tag, string grouping, IStateChecker stateChecker, FetchSpectrumDelegate fetch, IUnitsChecker unitsChecker)
        {
            return new TraceAttribute<Spectrum<float>>(access, selector, label, tag, grouping, stateChecker, unitsChecker, null,
                (IDriverOperations driverOperations, string[] selectorStrings, double timeout, out Spectrum<float> spectrum) =>
                {
                    spectrum = null;
                    return fetch(driverOperations, selectorStrings[0], timeout, ref spectrum);
                });
        }
    }

    /// <summary>A trace attribute as the host fetches it.</summary>
    public interface ITraceAttribute : IDriverAttribute
    {
        /// <summary>The data of the last successful fetch.</summary>
        object Data { get; }

        IEnumerable<string> PlotLegendLabels { get; }

        /// <summary>Fetches through the plug-in's delegate and returns its status.</summary>
        int Fetch(IDriverOperations driverOperations, double timeout);
    }

    public sealed class TraceAttribute<T> : Attribute<T>, ITraceAttribute
    {
        public delegate int FetchDelegate(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out T data);

        private readonly FetchDelegate _fetch;

        public TraceAttribute(AttributeAccessBehavior access, IDictionary<string, int> selector, string label, string tag, string grouping, IStateChecker stateChecker,
            IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels, FetchDelegate fetch)
            : base(access, UpdateBehavior.IgnoreWhenCommitted, 0, new DefaultSelectorStringBuilder(selector), label, tag, grouping, stateChecker, default(T), unitsChecker)
        {
            PlotLegendLabels = plotLegendLabels ?? Enumerable.Empty<string>();
            _fetch = fetch;
        }

        public object Data => CurrentValue;

        public IEnumerable<string> PlotLegendLabels { get; }

        public int Fetch(IDriverOperations driverOperations, double timeout)
        {
            int status = _fetch(driverOperations, new[] { SelectorStringUtility.Format(Selector) }, timeout, out T data);
            if (status == 0)
            {
                CurrentValue = data;
                MarkClean();
            }
            return status;
        }

        public override void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
        }

        public override void Query(IDriverOperations driverOperations, IChannelParameters channelParameter)
        {
        }
    }
}
