// Stand-in for the host program's attribute classes: each attribute keeps its tag, label,
// identifier, selector, state checker and current value; Configure writes the value to the driver
// session under (selector string, identifier) and Query reads it back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public enum AttributeAccess
    {
        ReadWrite,
        Output,
        ReadOnly,
        Read,
        ReadWriteOnReset,
        Unsupported,
        StateChecked
    }

    /// <summary>Access of an attribute for a controller and in monitor mode.</summary>
    public struct AttributeAccessBehavior
    {
        public AttributeAccessBehavior(AttributeAccess controllerAccess, AttributeAccess monitorModeAccess)
        {
            ControllerAccess = controllerAccess;
            MonitorModeAccess = monitorModeAccess;
        }

        public AttributeAccess ControllerAccess { get; }

        public AttributeAccess MonitorModeAccess { get; }

        public static AttributeAccessBehavior ReadWrite => AttributeAccess.ReadWrite;

        public static AttributeAccessBehavior ReadOnly => AttributeAccess.ReadOnly;

        public static AttributeAccessBehavior MonitorModeReadOnly => new AttributeAccessBehavior(AttributeAccess.ReadWrite, AttributeAccess.ReadOnly);

        public static implicit operator AttributeAccessBehavior(AttributeAccess access) => new AttributeAccessBehavior(access, access);
    }

    [Flags]
    public enum UpdateBehavior
    {
        None = 0,
        AllSignalsAndResults = 1 << 0,
        Custom = 1 << 1,
        AfterMeasurement = 1 << 2,
        UserProperty = 1 << 3,
        CommitRequired = 1 << 4,
        Conditional = 1 << 5,
        UpdateSignal = 1 << 6,
        Commit = 1 << 7,
        IgnoreWhenCommitted = 1 << 8,
        ChangeAffectsCapabilityTable = 1 << 9,
        CustomOrSingleRepeat = 1 << 10,
        Required = 1 << 11,
        StopCommitCancelWrite = 1 << 12,
        StopFetchResult = 1 << 13,
        AffectsBehaviorOnly = 1 << 14,
        CapabilityInvariant = 1 << 15,
        CoerceValues = 1 << 16,
        Immediate = 1 << 17,
        KeepExistingSchema = 1 << 18,
        MeasurementResult = 1 << 19,
        OnCollectionChange = 1 << 20
    }

    public enum Units
    {
        None,
        Unitless,
        Unknown,
        Decibels,
        Db,
        Dbm,
        DecibelMilliwatts,
        DecibelRelativeFullScale,
        DecibelRelativeToACarrier,
        Degrees,
        Hertz,
        LogarithmicRatio,
        PartsPerMillion,
        Percentage,
        Radian,
        Samples,
        Second,
        Seconds,
        WattsPerHertz
    }

    public enum DoubleFormattingMode
    {
        Automatic,
        SmartEngineeringUpToNano,
        ScientificNotation
    }

    public enum Visibility
    {
        Visible,
        Hidden,
        Enabled,
        Disabled
    }

    public enum ActionBehavior
    {
        Custom
    }

    public enum SelectorStringAction
    {
        Configure
    }

    public static class SelectorStringUtility
    {
        public static SelectorStringAction ConfigureActions => SelectorStringAction.Configure;

        /// <summary>The driver selector string of a selector, such as "WLANSignal::0/WLANResult::0".</summary>
        public static string Format(IDictionary<string, int> selector) => string.Join("/", selector.Select(pair => $"{pair.Key}::{pair.Value}"));
    }

    public interface ISelectorStringBuilder
    {
        IDictionary<string, int> Selector { get; }

        string GetSelectorString(IDriverOperations driverOperations, SelectorStringAction action);
    }

    public sealed class DefaultSelectorStringBuilder : ISelectorStringBuilder
    {
        public DefaultSelectorStringBuilder(IDictionary<string, int> selector)
        {
            Selector = selector;
        }

        public IDictionary<string, int> Selector { get; }

        public string GetSelectorString(IDriverOperations driverOperations, SelectorStringAction action) => SelectorStringUtility.Format(Selector);
    }

    public interface ISelectorStringsBuilder
    {
        string[] GetSelectorStrings();
    }

    public sealed class SingleElementSelectorStringsBuilder : ISelectorStringsBuilder
    {
        private readonly IDictionary<string, int> _selector;

        public SingleElementSelectorStringsBuilder(IDictionary<string, int> selector)
        {
            _selector = selector;
        }

        public string[] GetSelectorStrings() => new[] { SelectorStringUtility.Format(_selector) };
    }

    public interface IRFmxAttribute : IDriverAttribute
    {
    }

    public interface IBooleanAttribute
    {
        bool CurrentValue { get; set; }
    }

    public interface IEnumAttribute<T> : IDriverAttribute
    {
        T CurrentValue { get; }
    }

    public abstract class Attribute<T> : IRFmxAttribute
    {
        private T _currentValue;

        protected Attribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            string label, string tag, string grouping, IStateChecker stateChecker, T defaultValue, IUnitsChecker unitsChecker = null)
        {
            Identifier = identifier;
            SelectorStringBuilder = selectorStringBuilder;
            Label = label;
            Tag = tag;
            StateChecker = stateChecker;
            UnitsChecker = unitsChecker;
            _currentValue = defaultValue;
        }

        public int Identifier { get; }

        public ISelectorStringBuilder SelectorStringBuilder { get; }

        public IDictionary<string, int> Selector => SelectorStringBuilder.Selector;

        public string Label { get; }

        public string Tag { get; }

        public IStateChecker StateChecker { get; }

        public IUnitsChecker UnitsChecker { get; }

        public bool Visible { get; private set; } = true;

        public bool Enabled { get; private set; } = true;

        public Units Units { get; private set; }

        /// <summary>True once the value has been set since it was last configured, queried or marked clean.</summary>
        public bool IsDirty { get; private set; }

        public virtual T CurrentValue
        {
            get => _currentValue;
            set
            {
                _currentValue = value;
                IsDirty = true;
            }
        }

        public virtual string FormattedValue => Convert.ToString(CurrentValue, CultureInfo.InvariantCulture);

        public void MarkClean()
        {
            IsDirty = false;
        }

        public object ParseValue(string text) => Parse(text.Trim());

        public void SetValue(string text)
        {
            CurrentValue = Coerce(Parse(text.Trim()));
        }

        public virtual void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            driverOperations.Session.SetAttribute(SelectorStringBuilder.GetSelectorString(driverOperations, SelectorStringUtility.ConfigureActions), Identifier, CurrentValue);
            MarkClean();
        }

        public virtual void Query(IDriverOperations driverOperations, IChannelParameters channelParameter)
        {
            if (driverOperations.Session.TryGetAttribute(SelectorStringBuilder.GetSelectorString(driverOperations, SelectorStringUtility.ConfigureActions), Identifier, out object value))
            {
                CurrentValue = value is T typed ? typed : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
                MarkClean();
            }
        }

        public void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities)
        {
            bool visible = true, enabled = true;
            StateChecker?.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            Visible = visible;
            Enabled = enabled;
            if (UnitsChecker != null)
            {
                Units = UnitsChecker.GetUnits(attributes);
            }
        }

        public virtual void CheckForConfigure(IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities, IDriverOperations driverOperations)
        {
        }

        protected virtual T Parse(string text) => (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);

        protected virtual T Coerce(T value) => value;

        public override string ToString() => $"{Tag} = {FormattedValue}";
    }

    public sealed class EnumValueInformation
    {
        public EnumValueInformation(string label)
        {
            Label = label;
        }

        public string Label { get; }
    }

    public class EnumAttribute<T> : Attribute<T>, IEnumAttribute<T>
    {
        public EnumAttribute(AttributeAccessBehavior attributeAccessBehavior, UpdateBehavior updateBehavior, int standardId, ISelectorStringBuilder selectorString,
            bool repeatedCapability, bool applicableToMultiCarrierSignal, string displayName, string tag, string description, IStateChecker stateChecker,
            IDictionary<T, EnumValueInformation> enumValues, T defaultValue, bool isReadWhileRunning, bool isReadOnly)
            : base(attributeAccessBehavior, updateBehavior, standardId, selectorString, displayName, tag, description, stateChecker, defaultValue)
        {
            EnumValues = enumValues;
        }

        public IDictionary<T, EnumValueInformation> EnumValues { get; set; }

        public override string FormattedValue => EnumValues.TryGetValue(CurrentValue, out EnumValueInformation information) ? information.Label : base.FormattedValue;

        /// <summary>Accepts a value's label as well as the value itself.</summary>
        protected override T Parse(string text)
        {
            foreach (KeyValuePair<T, EnumValueInformation> pair in EnumValues)
            {
                if (pair.Value.Label == text)
                {
                    return pair.Key;
                }
            }
            return base.Parse(text);
        }

        protected static IDictionary<T, EnumValueInformation> ConvertEnumStringPairsToInformationPairs(IDictionary<T, string> enumStringPairs)
        {
            return enumStringPairs.ToDictionary(pair => pair.Key, pair => new EnumValueInformation(pair.Value));
        }

        internal static EnumAttribute<T> Create(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            string label, string tag, string grouping, IStateChecker stateChecker, IDictionary<T, string> enumValues, T defaultValue)
        {
            return new EnumAttribute<T>(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selector), true, false, label, tag, grouping, stateChecker,
                ConvertEnumStringPairsToInformationPairs(enumValues), defaultValue, true, false);
        }
    }

    public class BooleanAttribute : Attribute<bool>, IBooleanAttribute
    {
        public BooleanAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            string label, string tag, string grouping, IStateChecker stateChecker, bool defaultValue)
            : base(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selector), label, tag, grouping, stateChecker, defaultValue)
        {
        }

        protected override bool Parse(string text) => text == "1" || bool.Parse(text);
    }

    public class BooleanEnumAttribute : BooleanAttribute
    {
        public BooleanEnumAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            string label, string tag, string grouping, IStateChecker stateChecker, bool defaultValue)
            : base(access, updateBehavior, identifier, selector, label, tag, grouping, stateChecker, defaultValue)
        {
        }
    }

    public class MeasurementEnabledAttribute : BooleanAttribute
    {
        public MeasurementEnabledAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            string label, string tag, string grouping, IStateChecker stateChecker, bool defaultValue)
            : base(access, updateBehavior, identifier, selector, label, tag, grouping, stateChecker, defaultValue)
        {
        }
    }

    public class DoubleAttribute : Attribute<double>
    {
        private readonly DefaultDoubleRangeChecker _rangeChecker;

        public DoubleAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            string label, string tag, string grouping, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker)
            : base(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selector), label, tag, grouping, stateChecker, defaultValue, unitsChecker)
        {
            _rangeChecker = rangeChecker;
        }

        public override string FormattedValue => CurrentValue.ToString("G6", CultureInfo.InvariantCulture);

        protected override double Coerce(double value) => _rangeChecker.Coerce(value);
    }

    public class IntegerAttribute : Attribute<long>
    {
        private readonly Func<long, long> _coerce;

        public IntegerAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            string label, string tag, string grouping, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, Func<long, long> coerce)
            : base(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selector), label, tag, grouping, stateChecker, defaultValue, unitsChecker)
        {
            _coerce = coerce;
        }

        protected override long Coerce(long value) => _coerce(value);
    }

    public class DoubleArrayAttribute : Attribute<double[]>
    {
        private readonly DefaultDoubleRangeChecker _rangeChecker;

        public DoubleArrayAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selector,
            string label, string tag, string grouping, IStateChecker stateChecker, double[] defaultValue, IUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker)
            : base(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selector), label, tag, grouping, stateChecker, defaultValue, unitsChecker)
        {
            _rangeChecker = rangeChecker;
        }

        public override string FormattedValue => string.Join(", ", CurrentValue.Select(value => value.ToString("G6", CultureInfo.InvariantCulture)));

        protected override double[] Parse(string text) => text.Split(',').Select(value => double.Parse(value, CultureInfo.InvariantCulture)).ToArray();

        protected override double[] Coerce(double[] value) => value.Select(_rangeChecker.Coerce).ToArray();
    }

    public class StringAttribute : Attribute<string>
    {
        public StringAttribute(AttributeAccessBehavior access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorString,
            bool repeatedCapability, bool applicableToMultiCarrierSignal, string label, string tag, string grouping, IStateChecker stateChecker,
            string defaultValue, bool availableInMonitorMode)
            : base(access, updateBehavior, identifier, selectorString, label, tag, grouping, stateChecker, defaultValue)
        {
        }

        protected override string Parse(string text) => text;
    }

    /// <summary>What a custom control does when the user presses it.</summary>
    public interface ICustomVisualStrategy
    {
        void OnPressed(IDriverOperations driverOperations);
    }

    /// <summary>A button; it has no driver value of its own.</summary>
    public class ActionAttribute : Attribute<bool>
    {
        private readonly Action _action;

        public ActionAttribute(AttributeAccessBehavior access, string label, string tag, string grouping, IStateChecker stateChecker,
            Action action, ICustomVisualStrategy customVisualStrategy)
            : base(access, UpdateBehavior.Custom, 0, new DefaultSelectorStringBuilder(new Dictionary<string, int>()), label, tag, grouping, stateChecker, false)
        {
            _action = action;
            CustomVisualStrategy = customVisualStrategy;
        }

        public ICustomVisualStrategy CustomVisualStrategy { get; }

        public virtual void Press(IDriverOperations driverOperations)
        {
            _action?.Invoke();
            CustomVisualStrategy?.OnPressed(driverOperations);
        }

        public override void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
        }

        public override void Query(IDriverOperations driverOperations, IChannelParameters channelParameter)
        {
        }
    }

    /// <summary>A button whose action works on the driver.</summary>
    public class DriverActionAttribute : ActionAttribute
    {
        private readonly Action<IDriverOperations> _driverAction;

        public DriverActionAttribute(AttributeAccessBehavior access, string label, string tag, string grouping, IStateChecker stateChecker,
            Action<IDriverOperations> driverAction, string progressMessage)
            : base(access, label, tag, grouping, stateChecker, null, null)
        {
            _driverAction = driverAction;
        }

        public override void Press(IDriverOperations driverOperations)
        {
            _driverAction(driverOperations);
        }
    }

    public sealed class RFmxAttributeInfo
    {
        public RFmxAttributeInfo(int identifier, string channel, string tag)
        {
            Identifier = identifier;
            Channel = channel;
            Tag = tag;
        }

        public RFmxAttributeInfo(string channel, string tag)
            : this(0, channel, tag)
        {
        }

        public int Identifier { get; }

        public string Channel { get; }

        public string Tag { get; }
    }

    public sealed class RFmxEnumAttributeInfo
    {
        public RFmxEnumAttributeInfo(int identifier, string channel, string tag, IDictionary<long, string> enumValues)
        {
        }
    }

    public static class LimitedConfigurationChangeAttribute
    {
        public static string LimitedConfigurationChangeAttributeTag => "LimitedConfigurationChange";
    }

    public static class Constants
    {
        public static IDictionary<long, string> DefaultLimitedConfigurationChangeAttributeSupportedEnumValuePairs { get; } = new Dictionary<long, string>
        {
            { 0L, "Disabled" },
            { 1L, "Enabled" }
        };
    }
}
