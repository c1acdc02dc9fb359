// The host's part, as the host stand-in does it: it finds the Wlan mode with MEF, builds the mode
// and its measurements, configures attributes as the user changes them, presses buttons, and reads
// results and traces after a measurement. It hands the plug-in a stand-in driver session.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX.Fx45;

namespace Example
{
    /// <summary>
    /// Holds one measurement with everything the host made from it. The WlanHost constructor fills
    /// these lists, Traces only after all attributes exist. Tier1 and Tier2 stay null unless the
    /// settings panel supports multiple measurements.
    /// </summary>
    public sealed class MeasurementParts
    {
        public IMeasurement Measurement { get; set; }
        public List<IDriverAttribute> Attributes { get; set; }
        public List<IRepeatedAttributesCollection> AttributeCollections { get; set; }
        public List<IDriverAttribute> Results { get; set; }
        public List<IRepeatedAttributesCollection> ResultCollections { get; set; }
        public List<ITrace> Traces { get; set; }
        public List<IViewModelAttribute> Tier1 { get; set; }
        /// <summary>The advanced panels by name, built when the host shows them.</summary>
        public List<(string name, List<IViewModelAttribute> viewModels)> Tier2 { get; set; }
    }

    /// <summary>
    /// The constructor builds everything in a fixed order: mode, mode attributes, collections,
    /// measurements and their parts, the combined attribute list, traces, the driver session, then
    /// the panels. Set, Press, LoadMeasured and ReadResults all act on these same attribute
    /// objects, so state checks, panels and driver calls see one shared state.
    /// </summary>
    public sealed class WlanHost
    {
        /// <summary>
        /// Timeout handed to every trace Fetch.
        /// </summary>
        private const double FetchTimeout = 10;

        public WlanHost(ComposablePartCatalog catalog = null)
        {
            // With no catalog, MEF searches the assembly that defines ModeFactory. First throws
            // InvalidOperationException when no export has the mode name Wlan.
            var container = new CompositionContainer(catalog ?? new AssemblyCatalog(typeof(ModeFactory).Assembly));
            Mode = container.GetExports<IModeFactory, IModeFactoryInformation>().First(export => export.Metadata.ModeName == "Wlan").Value;

            var attributeCreationInfo = new AttributeCreationInfo();
            // One AttributeCreationInfo is shared by the mode attributes and the measurements.
            ModeAttributes = Mode.CreateModeAttributes(attributeCreationInfo).ToList();
            // The host makes the port and de-embedding attributes that the mode describes.
            foreach (RFmxAttributeInfo info in new[] { Mode.SelectedPortAttributeInfo, Mode.DeembeddingFilePathAttributeInfo })
            {
                // Each is a read-write string committed on change, and its selector holds the
                // info's channel at index 0.
                ModeAttributes.Add(new StringAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, info.Identifier, new DefaultSelectorStringBuilder(new Dictionary<string, int> { { info.Channel, 0 } }),
                    true, false, info.Tag, info.Tag, string.Empty, new DefaultStateChecker(), string.Empty, true));
            }
            // The collections receive the whole mode attribute list, the two host-made attributes
            // included.
            ModeCollections = Mode.CreateModeRepeatedAttributesCollections(ModeAttributes).ToList();
            IMarkerCollection markers = Mode.CreateModeMarkerCollection();
            // Every measurement gets the same mode attributes and one shared marker collection,
            // which the traces receive again later.
            foreach (IMeasurement measurement in Mode.CreateMeasurements(ModeAttributes, markers, attributeCreationInfo))
            {
                Measurements.Add(new MeasurementParts
                {
                    Measurement = measurement,
                    Attributes = measurement.CreateAttributes().ToList(),
                    AttributeCollections = measurement.CreateAttributeCollections(attributeCreationInfo).ToList(),
                    Results = measurement.CreateResults().ToList(),
                    ResultCollections = measurement.CreateResultCollections().ToList(),
                });
            }
            // AllAttributes holds the count and index attributes of the collections but not the
            // attributes inside their groups; EveryAttribute adds those.
            AllAttributes = ModeAttributes.Concat(CountAndIndexAttributes(ModeCollections))
                .Concat(Measurements.SelectMany(parts => parts.Attributes.Concat(CountAndIndexAttributes(parts.AttributeCollections)).Concat(parts.Results).Concat(CountAndIndexAttributes(parts.ResultCollections))))
                .ToList();
            foreach (MeasurementParts parts in Measurements)
            {
                // Traces are built only at this point because they take AllAttributes, which needs
                // every measurement's attributes and results first.
                parts.Traces = parts.Measurement.CreateTraces(AllAttributes, parts.ResultCollections, markers).ToList();
            }

            Session = new RFmxInstrMX();
            Driver = new DriverOperations(Session, Mode.CreateModeOperations());
            CheckAllStates();

            // Panels look attributes up by tag and collections by the tag of their index
            // attribute.
            ModePanel = Mode.CreateSettingsPanel().CreateViewModelAttributes(PanelBuilder, ByTag(ModeAttributes), ByIndexTag(ModeCollections)).ToList();
            foreach (MeasurementParts parts in Measurements)
            {
                if (parts.Measurement.SettingsPanel is IMeasurementSettingsPanelMultipleMeasurements panel)
                {
                    parts.Tier1 = panel.CreateTier1ViewModelAttributes(PanelBuilder, ByTag(parts.Attributes), ByIndexTag(parts.AttributeCollections)).ToList();
                    parts.Tier2 = panel.CreateTierTwoListItems(PanelBuilder, ByTag(parts.Attributes), ByIndexTag(parts.AttributeCollections))
                        .Select(item => (item.Name, item.CreateViewModelAttributes().ToList())).ToList();
                }
            }
        }

        public IModeFactory Mode { get; }
        public List<IDriverAttribute> ModeAttributes { get; }
        public List<IRepeatedAttributesCollection> ModeCollections { get; }
        public List<MeasurementParts> Measurements { get; } = new List<MeasurementParts>();

        /// <summary>Mode and measurement attributes, results, and the count and index attributes of the collections.</summary>
        public List<IDriverAttribute> AllAttributes { get; }

        public RFmxInstrMX Session { get; }
        public DriverOperations Driver { get; }
        public SettingsPanelBuilder PanelBuilder { get; } = new SettingsPanelBuilder();
        public List<IViewModelAttribute> ModePanel { get; }

        /// <summary>
        /// Mode collections plus each measurement's attribute and result collections; trace
        /// collections are not included.
        /// </summary>
        private IEnumerable<IRepeatedAttributesCollection> AllCollections =>
            ModeCollections.Concat(Measurements.SelectMany(parts => parts.AttributeCollections.Concat(parts.ResultCollections)));

        /// <summary>
        /// Collections whose counts come from a measurement: each result collection and the
        /// non-null collection of each trace.
        /// </summary>
        private IEnumerable<IRepeatedAttributesCollection> MeasuredCollections =>
            Measurements.SelectMany(parts => parts.ResultCollections.Concat(parts.Traces.Select(trace => trace.Collection).Where(collection => collection != null)));

        /// <summary>Every attribute, those in the collections' groups and the traces included.</summary>
        public IEnumerable<IDriverAttribute> EveryAttribute =>
            AllAttributes.Concat(AllCollections.GetGroupAttributes().Select(pair => pair.attribute))
                .Concat(Measurements.SelectMany(parts => parts.Traces.SelectMany(trace => trace.TraceAttributes)));

        /// <summary>The attributes (trace attributes included) with the tag; "Tag#i" names the i-th of them only.</summary>
        public List<IDriverAttribute> Find(string name)
        {
            string[] parts = name.Split('#');
            // Distinct drops an attribute that is reached twice. The order of the remaining
            // matches (AllAttributes, then group members, then trace attributes) is what the
            // zero-based i in "Tag#i" counts. A non-numeric i throws FormatException and an
            // out-of-range one ArgumentOutOfRangeException.
            var found = EveryAttribute.Where(attribute => attribute.Tag == parts[0]).Distinct().ToList();
            if (found.Count == 0)
            {
                throw new ArgumentException($"No attribute has the tag {parts[0]}.");
            }
            return parts.Length > 1 ? new List<IDriverAttribute> { found[int.Parse(parts[1], CultureInfo.InvariantCulture)] } : found;
        }

        /// <summary>The user sets an attribute: every attribute checks whether it must follow, then the attribute is configured.</summary>
        public void Set(string name, string value)
        {
            // Only the first match is set, so a bare tag changes its first instance.
            IDriverAttribute attribute = Find(name).First();
            attribute.SetValue(value);
            ConfigureChanges(new[] { attribute });
        }

        /// <summary>The user presses a button. A button that only changes settings is followed by their configuration.</summary>
        public void Press(string tag)
        {
            // The cast throws InvalidCastException when the first match is not a button.
            var button = (ActionAttribute)Find(tag).First();
            if (!button.Visible || !button.Enabled)
            {
                throw new ArgumentException($"{tag} can't be pressed now.");
            }
            button.Press(Driver);
            // After a DriverActionAttribute nothing is configured. After any other button, every
            // attribute it left dirty is configured, and when none is dirty, only the states are
            // rechecked.
            List<IDriverAttribute> changed = button is DriverActionAttribute ? new List<IDriverAttribute>() : EveryAttribute.Where(attribute => attribute.IsDirty).ToList();
            if (changed.Count > 0)
            {
                ConfigureChanges(changed);
            }
            else
            {
                CheckAllStates();
            }
        }

        /// <summary>
        /// First lets every attribute react to the changes, configuring those whose state checker
        /// asks for it. Then it configures the changed attributes themselves and marks them clean.
        /// Last, it rechecks all states.
        /// </summary>
        private void ConfigureChanges(IList<IDriverAttribute> changed)
        {
            foreach (IDriverAttribute attribute in EveryAttribute.ToList())
            {
                attribute.CheckForConfigure(AllAttributes, changed, null, Driver);
                // Changed attributes are skipped here because the second loop configures them;
                // without this check they would be configured twice.
                if (attribute.StateChecker != null && !changed.Contains(attribute) && attribute.StateChecker.CheckForConfigure(attribute, AllAttributes, changed, null))
                {
                    attribute.Configure(Driver);
                }
            }
            foreach (IDriverAttribute attribute in changed)
            {
                // Configure comes before MarkClean, so an attribute whose Configure throws stays
                // dirty.
                attribute.Configure(Driver);
                attribute.MarkClean();
            }
            CheckAllStates();
        }

        /// <summary>
        /// Keeps what the instrument "measured" in the driver session: "Tag = value" for a result,
        /// "Tag = v1, v2, ..." for a trace, with "; " between the plots of a trace.
        /// </summary>
        public void LoadMeasured(string filePath)
        {
            // Lines are trimmed, and blank ones and those starting with # are skipped. A line
            // without '=' makes IndexOf return -1, and Substring then throws
            // ArgumentOutOfRangeException.
            foreach (string line in File.ReadLines(filePath).Select(line => line.Trim()).Where(line => line.Length > 0 && !line.StartsWith("#")))
            {
                int equals = line.IndexOf('=');
                string name = line.Substring(0, equals).Trim();
                string value = line.Substring(equals + 1).Trim();
                // Counts are queried again before each line's Find, so a count stored by an
                // earlier line already shows up as group instances that this line can name.
                QueryMeasuredCounts();
                foreach (IDriverAttribute attribute in Find(name))
                {
                    // The selector string keeps instances apart, so results of different gates or
                    // users that share an identifier are stored separately.
                    string selectorString = SelectorStringUtility.Format(attribute.Selector);
                    if (attribute is ITraceAttribute)
                    {
                        // "1, 2; 3" gives two plots, {1, 2} and {3}. float.Parse accepts the
                        // spaces around each sample.
                        float[][] plots = value.Split(';').Select(plot => plot.Split(',').Select(sample => float.Parse(sample, CultureInfo.InvariantCulture)).ToArray()).ToArray();
                        Session.SetMeasuredTrace(attribute.Tag, selectorString, plots);
                    }
                    else
                    {
                        // Other attributes parse the text by their own type's rules before it is
                        // stored under their identifier and selector.
                        Session.SetAttribute(selectorString, attribute.Identifier, attribute.ParseValue(value));
                    }
                }
            }
        }

        /// <summary>
        /// Each measurement's enabled attribute is cast to a boolean attribute. Its current value
        /// is read on every enumeration, so the set follows the settings.
        /// </summary>
        public IEnumerable<MeasurementParts> EnabledMeasurements =>
            Measurements.Where(parts => ((IBooleanAttribute)parts.Measurement.MeasurementEnabledAttribute).CurrentValue);

        /// <summary>After a measurement: every enabled measurement reads its results.</summary>
        public void ReadResults()
        {
            // Counts are queried first so that UpdateResults reads into the right number of result
            // instances.
            QueryMeasuredCounts();
            foreach (MeasurementParts parts in EnabledMeasurements)
            {
                parts.Measurement.UpdateResults(Driver, null, AllAttributes, null);
            }
            CheckAllStates();
        }

        /// <summary>The measured counts decide how many result and trace instances there are.</summary>
        private void QueryMeasuredCounts()
        {
            foreach (IRepeatedAttributesCollection collection in MeasuredCollections)
            {
                collection.QueryCountAttributes(Driver, null);
            }
        }

        /// <summary>
        /// Re-evaluates state against AllAttributes in this order: every attribute, then every
        /// collection, then every trace.
        /// </summary>
        public void CheckAllStates()
        {
            foreach (IDriverAttribute attribute in AllAttributes)
            {
                attribute.CheckState(AllAttributes, null);
            }
            foreach (IRepeatedAttributesCollection collection in AllCollections)
            {
                collection.CheckState(AllAttributes, null, null);
            }
            foreach (ITrace trace in Measurements.SelectMany(parts => parts.Traces))
            {
                trace.CheckState(AllAttributes, null, null);
            }
        }

        /// <summary>Fetches every visible attribute of an available trace; returns each with its status.</summary>
        public List<(ITraceAttribute attribute, int status)> FetchTrace(ITrace trace)
        {
            // Hidden trace attributes are not fetched. Each visible one is fetched once, in order,
            // and its status is kept beside it; Program treats 0 as success.
            return trace.TraceAttributes.Where(attribute => attribute.Visible).Cast<ITraceAttribute>()
                .Select(attribute => (attribute, attribute.Fetch(Driver, FetchTimeout))).ToList();
        }

        private static IEnumerable<IDriverAttribute> CountAndIndexAttributes(IEnumerable<IRepeatedAttributesCollection> collections)
        {
            // Each collection contributes two entries: its count attribute, then its index
            // attribute.
            return collections.SelectMany(collection => new[] { collection.CountAttribute, collection.IndexAttribute });
        }

        private static Dictionary<string, IDriverAttribute> ByTag(IEnumerable<IDriverAttribute> attributes)
        {
            var dictionary = new Dictionary<string, IDriverAttribute>();
            // The Where runs lazily inside the loop, so it sees keys already added. The first
            // attribute with a tag wins, and later ones with the same tag are left out instead of
            // throwing.
            foreach (IDriverAttribute attribute in attributes.Where(attribute => !dictionary.ContainsKey(attribute.Tag)))
            {
                dictionary.Add(attribute.Tag, attribute);
            }
            return dictionary;
        }

        private static Dictionary<string, IRepeatedAttributesCollection> ByIndexTag(IEnumerable<IRepeatedAttributesCollection> collections)
        {
            // ToDictionary throws ArgumentException when two collections share an index tag.
            return collections.ToDictionary(collection => collection.IndexAttribute.Tag);
        }
    }
}
