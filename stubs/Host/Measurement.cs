// Stand-in for the host program's measurement base: it keeps what the plug-in's Create* methods
// return, reads the results from the driver, and builds the results tables from the formatter's
// groupings, looking the results up by tag.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public abstract class BaseMeasurement : IMeasurement
    {
        private List<IDriverAttribute> _results = new List<IDriverAttribute>();
        private List<IRepeatedAttributesCollection> _resultCollections = new List<IRepeatedAttributesCollection>();
        private List<ITrace> _traces = new List<ITrace>();

        protected BaseMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
        }

        public abstract string Name { get; }

        public abstract string ShortName { get; }

        public abstract bool SupportsCompositeMeasurement { get; }

        public abstract IDriverAttribute MeasurementEnabledAttribute { get; }

        public abstract IMeasurementSettingsPanel SettingsPanel { get; }

        public abstract IEnumerable<ITrace> DefaultVisibleTraces { get; }

        public abstract IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }

        public IEnumerable<IResultsTablesGrouping> ResultsTablesGroupings => CreateResultsTablesGroupings();

        protected IEnumerable<ITrace> Traces => _traces;

        public abstract IEnumerable<IDriverAttribute> CreateAttributes();

        public abstract IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

        public abstract IEnumerable<IDriverAttribute> CreateResults();

        public abstract IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo);

        public abstract IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

        public abstract IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);

        IEnumerable<IDriverAttribute> IMeasurement.CreateResults() => _results = CreateResults().ToList();

        IEnumerable<IRepeatedAttributesCollection> IMeasurement.CreateResultCollections() => _resultCollections = CreateResultCollections().ToList();

        IEnumerable<ITrace> IMeasurement.CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            return _traces = CreateTraces(modeAttributes, measurementResultCollections, markerCollection).ToList();
        }

        public void UpdateResults(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager)
        {
            foreach (IRepeatedAttributesCollection collection in _resultCollections)
            {
                collection.QueryCountAttributes(driverOperations, collectionManager);
            }
            foreach (IDriverAttribute result in _results.Concat(_resultCollections.GetGroupAttributes().Select(pair => pair.attribute)))
            {
                result.Query(driverOperations, null);
            }
            UpdateResultsAvailability(driverOperations, deviceCapabilities, modeAttributes, collectionManager);
        }

        protected virtual void UpdateResultsAvailability(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager)
        {
            foreach (IDriverAttribute result in _results)
            {
                result.CheckState(modeAttributes, deviceCapabilities);
            }
            foreach (IRepeatedAttributesCollection collection in _resultCollections)
            {
                collection.CheckState(modeAttributes, collectionManager, deviceCapabilities);
            }
            foreach (ITrace trace in _traces)
            {
                trace.CheckState(modeAttributes, collectionManager, deviceCapabilities);
            }
        }

        protected abstract IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings();

        /// <summary>
        /// One table a grouping of the formatter (without groupings, one table of all results),
        /// then one table a result collection for the results of its groups that no grouping lists.
        /// </summary>
        protected IEnumerable<IResultsTablesGrouping> CreateDefaultResultsTablesGroupings(BaseMeasurementResultsFormatter formatter)
        {
            IReadOnlyDictionary<string, IEnumerable<string>> groupings = formatter.GetResultGroupings();
            if (groupings.Count == 0)
            {
                groupings = new Dictionary<string, IEnumerable<string>> { { ShortName, _results.Select(result => result.Tag).Distinct().ToList() } };
            }
            var results = _results.Select(result => (result, instance: string.Empty)).Concat(_resultCollections.GetGroupAttributes()).ToList();
            var tables = groupings.Select(grouping => new ResultsTablesGrouping(grouping.Key, grouping.Value.SelectMany(tag => results.Where(entry => entry.Item1.Tag == tag)).ToList())).ToList();
            var listed = new HashSet<string>(groupings.SelectMany(grouping => grouping.Value));
            foreach (IRepeatedAttributesCollection collection in _resultCollections)
            {
                tables.Add(new ResultsTablesGrouping(collection.IndexAttribute.Label, new[] { collection }.GetGroupAttributes().Where(result => !listed.Contains(result.attribute.Tag)).ToList()));
            }
            return tables;
        }

        private sealed class ResultsTablesGrouping : IResultsTablesGrouping
        {
            public ResultsTablesGrouping(string label, IEnumerable<(IDriverAttribute result, string instance)> results)
            {
                Label = label;
                Results = results;
            }

            public string Label { get; }

            public IEnumerable<(IDriverAttribute result, string instance)> Results { get; }
        }
    }

    public class BaseMeasurementResultsFormatter
    {
        /// <summary>Result tags by table label; none means one table of all results.</summary>
        public virtual IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings()
        {
            return new Dictionary<string, IEnumerable<string>>();
        }
    }
}
