// Stand-in for the host program's core contracts: attributes, measurements, traces, collections,
// panels and the mode operations, as the plug-in and the host stand-in use them.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.InstrMX.Fx45;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public interface IDriverAttribute
    {
        string Tag { get; }

        string Label { get; }

        /// <summary>The driver's identifier of the attribute; 0 when the driver has none.</summary>
        int Identifier { get; }

        IDictionary<string, int> Selector { get; }

        IStateChecker StateChecker { get; }

        bool Visible { get; }

        bool Enabled { get; }

        Units Units { get; }

        /// <summary>True once the value has been set since it was last configured, queried or marked clean.</summary>
        bool IsDirty { get; }

        void MarkClean();

        /// <summary>The current value as the host shows it.</summary>
        string FormattedValue { get; }

        /// <summary>Reads a value typed by the user, without setting it.</summary>
        object ParseValue(string text);

        /// <summary>Sets a value typed by the user, kept inside the attribute's range.</summary>
        void SetValue(string text);

        void Configure(IDriverOperations driverOperations, IChannelParameters channelParameters = null);

        void Query(IDriverOperations driverOperations, IChannelParameters channelParameters);

        void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities);

        void CheckForConfigure(IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities, IDriverOperations driverOperations);
    }

    /// <summary>Passed through to the measurements; the host describes external attributes with it.</summary>
    public class AttributeCreationInfo
    {
    }

    public interface IMarkerCollection
    {
    }

    public static class MarkerCollectionFactory
    {
        private sealed class MarkerCollection : IMarkerCollection
        {
        }

        public static IMarkerCollection CreateDefaultMarkerCollection() => new MarkerCollection();
    }

    public interface IModeOperations
    {
        /// <summary>The host hands the driver session to the mode operations through this.</summary>
        void SetSession(RFmxInstrMX session);
    }

    public interface IModeSettingsPanel
    {
        IEnumerable<IViewModelAttribute> CreateViewModelAttributes(ITierTwoSettingsPanelBuilder settingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    public interface IMeasurementSettingsPanel
    {
    }

    public interface IResultsTablesGrouping
    {
        string Label { get; }

        /// <summary>The results of the table, each with its instance label (empty unless repeated).</summary>
        IEnumerable<(IDriverAttribute result, string instance)> Results { get; }
    }

    public interface IRepeatedAttributeSourceManager
    {
    }

    public interface IRepeatedAttributesCollection
    {
        IDriverAttribute CountAttribute { get; }

        IDriverAttribute IndexAttribute { get; }

        /// <summary>One group per index, as many as the count attribute holds.</summary>
        IReadOnlyList<IRepeatedAttributeGroup> Groups { get; }

        void QueryCountAttributes(IDriverOperations driverOperations, IRepeatedAttributeSourceManager collectionManager);

        void CheckState(IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager, IDeviceCapabilities deviceCapabilities);
    }

    public interface IRepeatedAttributeGroup
    {
        IEnumerable<IDriverAttribute> Attributes { get; }

        IEnumerable<IRepeatedAttributesCollection> Collections { get; }
    }

    public interface ITrace
    {
        string Label { get; }

        string ConfigurationKey { get; }

        bool Available { get; }

        /// <summary>The collection holding one waveform attribute a group, or null.</summary>
        IRepeatedAttributesCollection Collection { get; }

        /// <summary>The waveform attributes the trace fetches: its own, or one per group of its collection.</summary>
        IEnumerable<IDriverAttribute> TraceAttributes { get; }

        void CheckState(IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager, IDeviceCapabilities deviceCapabilities);
    }

    public interface IMeasurement
    {
        string Name { get; }

        string ShortName { get; }

        IDriverAttribute MeasurementEnabledAttribute { get; }

        IMeasurementSettingsPanel SettingsPanel { get; }

        IEnumerable<IDriverAttribute> CreateAttributes();

        IEnumerable<IDriverAttribute> CreateResults();

        IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo);

        IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

        IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);

        /// <summary>Reads the results of the last measurement from the driver and updates what is available.</summary>
        void UpdateResults(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager);

        IEnumerable<IResultsTablesGrouping> ResultsTablesGroupings { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    public interface IDriverOperations
    {
        IModeOperations ModeOperations { get; }

        RFmxInstrMX Session { get; }

        void ShowNotification(string message);
    }

    /// <summary>The host's link between a driver session and the mode operations.</summary>
    public sealed class DriverOperations : IDriverOperations
    {
        public DriverOperations(RFmxInstrMX session, IModeOperations modeOperations)
        {
            Session = session;
            ModeOperations = modeOperations;
            modeOperations.SetSession(session);
        }

        public IModeOperations ModeOperations { get; }

        public RFmxInstrMX Session { get; }

        /// <summary>Messages the host showed the user, in order.</summary>
        public List<string> Notifications { get; } = new List<string>();

        public void ShowNotification(string message)
        {
            Notifications.Add(message);
        }
    }

    public interface IDeviceCapabilities
    {
    }

    public interface IChannelParameters
    {
    }
}
