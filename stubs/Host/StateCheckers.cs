// Stand-in for the host program's state checkers, units checkers, range checkers and value
// formatters: each computes from the attributes what its name says, no more.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public interface IStateChecker
    {
        void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled);

        IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes);

        /// <summary>True when the attribute must be configured again after the changed attributes.</summary>
        bool CheckForConfigure(IDriverAttribute currentAttribute, IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities);
    }

    /// <summary>Visible and enabled, and never asks for a configuration.</summary>
    public class BaseEnabledStateChecker : IStateChecker
    {
        public virtual void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = true;
        }

        public virtual IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            return new List<IDriverAttribute>();
        }

        public virtual bool CheckForConfigure(IDriverAttribute currentAttribute, IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities)
        {
            return false;
        }
    }

    public class DefaultStateChecker : BaseEnabledStateChecker
    {
    }

    /// <summary>Base of the checkers that read one attribute by tag.</summary>
    public abstract class AttributeValueStateChecker<T> : BaseEnabledStateChecker
    {
        private readonly string _tag;

        protected AttributeValueStateChecker(string tag)
        {
            _tag = tag;
        }

        protected T GetValue(IEnumerable<IDriverAttribute> attributes) => ((Attribute<T>)AttributeUtility.GetAttributeFromTag(attributes, _tag)).CurrentValue;

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            return new List<IDriverAttribute> { AttributeUtility.GetAttributeFromTag(attributes, _tag) };
        }
    }

    /// <summary>Visible while the boolean attribute equals the given value.</summary>
    public class AutoAttributeBasedVisibilityStateChecker : AttributeValueStateChecker<bool>
    {
        private readonly bool _visibleValue;

        public AutoAttributeBasedVisibilityStateChecker(string autoAttributeTag, bool visibleValue = false)
            : base(autoAttributeTag)
        {
            _visibleValue = visibleValue;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = GetValue(attributes) == _visibleValue;
            enabled = true;
        }
    }

    /// <summary>Enabled while the boolean attribute equals the given value.</summary>
    public class AutoAttributeStateChecker : AttributeValueStateChecker<bool>
    {
        private readonly bool _enabledValue;

        public AutoAttributeStateChecker(string autoAttributeTag, bool enabledValue)
            : base(autoAttributeTag)
        {
            _enabledValue = enabledValue;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = GetValue(attributes) == _enabledValue;
        }
    }

    /// <summary>Results show while their measurement is enabled.</summary>
    public class MeasurementResultStateChecker : AutoAttributeBasedVisibilityStateChecker
    {
        public MeasurementResultStateChecker(string measurementEnabledTag)
            : base(measurementEnabledTag, true)
        {
        }
    }

    /// <summary>Traces show while their measurement and its all-traces switch are both on.</summary>
    public class MeasurementTraceStateChecker : VisibilityStateChecker
    {
        public MeasurementTraceStateChecker(string measurementEnabledTag, string allTracesEnabledTag)
            : base(new IStateChecker[] { new MeasurementResultStateChecker(measurementEnabledTag), new AutoAttributeBasedVisibilityStateChecker(allTracesEnabledTag, true) })
        {
        }
    }

    /// <summary>Visible and enabled while every inner checker says so.</summary>
    public class VisibilityStateChecker : BaseEnabledStateChecker
    {
        private readonly IStateChecker[] _stateCheckers;

        public VisibilityStateChecker(IEnumerable<IStateChecker> stateCheckers)
        {
            _stateCheckers = stateCheckers.ToArray();
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = true;
            foreach (IStateChecker stateChecker in _stateCheckers)
            {
                stateChecker.CheckState(attributes, deviceCapabilities, out bool innerVisible, out bool innerEnabled);
                visible &= innerVisible;
                enabled &= innerEnabled;
            }
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            return _stateCheckers.SelectMany(stateChecker => stateChecker.GetAttributesCausingVisibilityChange(attributes)).ToList();
        }
    }

    public class CompositeStateChecker : VisibilityStateChecker
    {
        public CompositeStateChecker(params IStateChecker[] stateCheckers)
            : base(stateCheckers)
        {
        }
    }

    /// <summary>Visible while the attribute's value is one of the given values.</summary>
    public class EnumValueBasedVisibilityStateChecker<T> : AttributeValueStateChecker<T>
    {
        private readonly T[] _values;

        public EnumValueBasedVisibilityStateChecker(string tag, T[] values)
            : base(tag)
        {
            _values = values;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = _values.Contains(GetValue(attributes));
            enabled = true;
        }
    }

    /// <summary>Enabled while the attribute holds the given value.</summary>
    public class EnumValueBasedEnabledStateChecker<T> : AttributeValueStateChecker<T>
    {
        private readonly T _value;

        public EnumValueBasedEnabledStateChecker(string tag, T value)
            : base(tag)
        {
            _value = value;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = EqualityComparer<T>.Default.Equals(GetValue(attributes), _value);
        }
    }

    public interface IUnitsChecker
    {
        Units GetUnits(IEnumerable<IDriverAttribute> attributes);
    }

    public class DefaultMetricUnitsChecker : IUnitsChecker
    {
        private readonly Units _units;

        public DefaultMetricUnitsChecker(Units units)
        {
            _units = units;
        }

        /// <summary>A unit per unit of another, such as dBc/Hz; shown as the first.</summary>
        public DefaultMetricUnitsChecker(Units units, Units perUnits)
            : this(units)
        {
        }

        public Units GetUnits(IEnumerable<IDriverAttribute> attributes) => _units;
    }

    public class DefaultIntegerUnitsChecker : DefaultMetricUnitsChecker
    {
        public DefaultIntegerUnitsChecker(Units units)
            : base(units)
        {
        }
    }

    /// <summary>EVM results follow the EVM Unit attribute: 0 is percent, otherwise dB.</summary>
    public class EVMUnitsChecker : IUnitsChecker
    {
        private readonly string _evmUnitTag;

        public EVMUnitsChecker(string evmUnitTag)
        {
            _evmUnitTag = evmUnitTag;
        }

        public Units GetUnits(IEnumerable<IDriverAttribute> attributes)
        {
            return ((Attribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _evmUnitTag)).CurrentValue == 0 ? Units.Percentage : Units.Decibels;
        }
    }

    public class DefaultDoubleRangeChecker
    {
        public DefaultDoubleRangeChecker(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; }

        public double Maximum { get; }

        public double Coerce(double value) => Math.Min(Math.Max(value, Minimum), Maximum);
    }

    public class DefaultIntegerRangeChecker
    {
        public DefaultIntegerRangeChecker(long minimum, long maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public long Minimum { get; }

        public long Maximum { get; }

        public long Coerce(long value) => Math.Min(Math.Max(value, Minimum), Maximum);
    }

    /// <summary>The range of a count attribute.</summary>
    public class Range : DefaultIntegerRangeChecker
    {
        public Range(long minimum, long maximum)
            : base(minimum, maximum)
        {
        }
    }

    /// <summary>Array elements are coerced one by one into the attribute's range.</summary>
    public class DoubleArrayCoerceIntoRangeStrategy
    {
    }

    public interface INumericValueFormatter
    {
    }

    public class NumericValueFormatter : INumericValueFormatter
    {
    }

    public class SecondsFormatter : NumericValueFormatter
    {
    }

    public class FrequencyFormatter : NumericValueFormatter
    {
    }

    public class LogUnitsFormatter : NumericValueFormatter
    {
    }

    public class PercentageFormatter : NumericValueFormatter
    {
    }

    public static class NumericValueFormatterFactory
    {
        public static INumericValueFormatter CreateFrequencyValueFormatter() => new FrequencyFormatter();

        public static INumericValueFormatter CreateFixedPrecisionSIValueFormatter(int digits) => new NumericValueFormatter();
    }

    public static class AttributeUtility
    {
        public static IDriverAttribute GetAttributeFromTag(this IEnumerable<IDriverAttribute> attributes, string tag)
        {
            return attributes.FirstOrDefault(attribute => attribute.Tag == tag);
        }

        public static IRepeatedAttributesCollection GetRepeatedAttributesCollectionFromIndexTag(this IEnumerable<IRepeatedAttributesCollection> collections, string indexTag)
        {
            return collections.FirstOrDefault(collection => collection.IndexAttribute.Tag == indexTag);
        }

        /// <summary>The parent's selector with one more key.</summary>
        public static IDictionary<string, int> AppendSelectorString(IDriverAttribute parentIndexAttribute, string key, int index)
        {
            return new Dictionary<string, int>(parentIndexAttribute.Selector) { [key] = index };
        }

        public static AttributeAccessBehavior GetAttributeAccessBehavior(AttributeAccess controllerAccess, AttributeAccess monitorModeAccess)
        {
            return new AttributeAccessBehavior(controllerAccess, monitorModeAccess);
        }
    }
}
