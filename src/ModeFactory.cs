/*
 * Registers the WLAN personality as a mode factory through MEF export metadata and builds the
 * parts of that mode: operations, attributes, repeated-attribute collections, settings panel,
 * markers and measurements. Most members delegate to static helpers or construct a new object on
 * each call. Measurement support comes from the imported measurement factories, filtered to those
 * whose metadata mode name is exactly "Wlan". The measurement list, the names list and the
 * name-to-enabled-attribute map are all drawn from that one filter.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
  /// <summary>
  /// The mode name "Wlan" given here is the same string that GetSupportedMeasurementFactories
  /// compares against the measurement factories' metadata.
  /// </summary>
  [ExportModeFactory("Wlan", RFmxInstrMXPersonalities.Wlan, "WLAN", "WLAN",
  PackageNameForWlan,
  RegistryLocationForWLANCRuntime,
    "NationalInstruments.InstrumentFramework.RFSigAn", Weight, true)]
  public sealed class ModeFactory : IModeFactory
  {
    private const string RegistryLocationForWLANCRuntime = "RFmx\\WLAN\\C Runtime Support";
    private const string PackageNameForWlan = "ni-rfmx-wlan-c-runtime";
    private const double Weight = 101d;

    /// <summary>
    /// Built on the first read of MeasurementEnabledAttributeIdentifiersByName and then reused;
    /// later changes to MeasurementFactories do not rebuild it.
    /// </summary>
    private Dictionary<string, int> _measurementEnabledAttributeIdentifiersByName;

    /// <summary>
    /// Filled by MEF composition; the Lazy wrappers let metadata be read for filtering before any
    /// factory instance is created.
    /// </summary>
    [ImportMany]
    public IEnumerable<Lazy<IMeasurementFactory, IMeasurementFactoryInformation>> MeasurementFactories { get; set; }

    public IDictionary<string, int> MeasurementEnabledAttributeIdentifiersByName
    {
      get
      {
        if (_measurementEnabledAttributeIdentifiersByName == null)
        {
          _measurementEnabledAttributeIdentifiersByName = new Dictionary<string, int>();
          // Reading factory.Value creates each matching factory. Dictionary.Add throws
          // ArgumentException if two factories share a MeasurementName.
          GetSupportedMeasurementFactories().
            ForEach(factory => _measurementEnabledAttributeIdentifiersByName.Add(factory.Value.MeasurementName, factory.Value.MeasurementEnabledAttributeIdentifier));
        }
        return _measurementEnabledAttributeIdentifiersByName;
      }
    }

    public bool IsCaptureRawIQDataSupported
    {
      get { return true; }
    }

    public bool IsImportGenerationConfigurationFileSupported
    {
      get { return false; }
    }

    public bool IsForceAllTracesEnabledSupported
    {
      get { return true; }
    }

    public IModeOperations CreateModeOperations()
    {
      return new ModeOperations(LimitedConfigurationChangeAttributeInfo);
    }

    public IEnumerable<IDriverAttribute> CreateModeAttributes(AttributeCreationInfo attributeCreationInfo)
    {
      return ModeAttributes.CreateModeAttributes(attributeCreationInfo);
    }

    /// <summary>
    /// The modeAttributes argument is not used; the collections are built without it.
    /// </summary>
    public IEnumerable<IRepeatedAttributesCollection> CreateModeRepeatedAttributesCollections(IEnumerable<IDriverAttribute> modeAttributes)
    {
      return ModeRepeatedAttributesCollections.CreateModeRepeatedAttributesCollections();
    }

    public IModeSettingsPanel CreateSettingsPanel()
    {
      return new ModeSettingsPanel(SelectedPortAttributeInfo, DeembeddingFilePathAttributeInfo);
    }

    /// <summary>
    /// A new info object is built on every read, as are the two info objects below.
    /// </summary>
    public RFmxAttributeInfo SelectedPortAttributeInfo
    {
      get { return new RFmxAttributeInfo(10489853, "WLANSignal", AttributeTag.SelectedPort.ToString()); }
    }

    public RFmxAttributeInfo DeembeddingFilePathAttributeInfo
    {
      get { return new RFmxAttributeInfo("WLANSignal", AttributeTag.DeembeddingFilePath.ToString()); }
    }

    public RFmxEnumAttributeInfo LimitedConfigurationChangeAttributeInfo
    {
      get { return new RFmxEnumAttributeInfo(10485797, "WLANSignal", LimitedConfigurationChangeAttribute.LimitedConfigurationChangeAttributeTag, NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Constants.DefaultLimitedConfigurationChangeAttributeSupportedEnumValuePairs); }
    }

    /// <summary>
    /// Only the attribute map is passed on; the repeated-collections argument is ignored.
    /// </summary>
    public IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(IDictionary<string, IDriverAttribute> modeAttributesByTag, IDictionary<string, IRepeatedAttributesCollection> modeRepeatedAttributesCollectionsByIndexTag)
    {
      return ModeAttributes.GetAttributesThatOverrideDriverDefault(modeAttributesByTag);
    }

    public IEnumerable<IDriverAttribute> GetAttributesThatNeedToBeQueriedInErroredState(IDictionary<string, IDriverAttribute> modeAttributesByTag, IEnumerable<IDriverAttribute> attributes)
    {
      return ModeAttributes.GetAttributesThatNeedToBeQueriedInErroredState(modeAttributesByTag, attributes);
    }

    public IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
    {
      return ModeAttributes.GetDataCaptureConfigurationAttributesTag();
    }

    public IMarkerCollection CreateModeMarkerCollection()
    {
      return ModeMarkerCollection.CreateModeMarkerCollection();
    }

    public IEnumerable<IMeasurement> CreateMeasurements(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
    {
      var measurements = new List<IMeasurement>();
      // One measurement is created per supported factory, in the order the filter yields them.
      foreach (var factory in GetSupportedMeasurementFactories())
      {
        measurements.Add(factory.Value.CreateMeasurement(modeAttributes, modeMarkerCollection, attributeCreationInfo));
      }
      return measurements;
    }

    public IEnumerable<string> GetSupportedMeasurements()
    {
      List<string> measurements = new List<string>();
      GetSupportedMeasurementFactories().ForEach(factory => measurements.Add(factory.Value.MeasurementName));
      return measurements;
    }

    private IEnumerable<Lazy<IMeasurementFactory, IMeasurementFactoryInformation>> GetSupportedMeasurementFactories()
    {
      // string.Equals here is ordinal and case-sensitive, so a factory whose metadata says "WLAN"
      // or "wlan" is left out.
      return MeasurementFactories.Where(factory => factory.Metadata.ModeName.Equals("Wlan"));
    }
  }
}
